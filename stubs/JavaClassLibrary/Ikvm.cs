// Stand-in for the IKVM.NET runtime pieces that the converted Java code of 007 calls:
// the metadata attributes IKVM emits (IKVM.Attributes), its exception mapping
// (IKVM.Runtime.ByteCodeHelper, ikvm.runtime.Util), class literals and the Java
// serialization bridge (ikvm.internal), and the Java string/exception extension methods
// (ikvm.extensions). Written from 007's calls over the .NET class library.
//
// Exception mapping (Util.mapException, ByteCodeHelper.MapException): a Java exception is
// returned as it is; a .NET exception becomes the Java exception Java itself would raise
// there, so that 007's `catch (System.Exception) { mapException(e) as java.lang.Exception }`
// blocks handle it as the Java code did: NullReferenceException -> NullPointerException,
// InvalidCastException -> ClassCastException, IndexOutOfRange/ArgumentOutOfRange ->
// IndexOutOfBoundsException, DivideByZero/Arithmetic -> ArithmeticException,
// Format/Overflow -> NumberFormatException, FileNotFound/DirectoryNotFound ->
// java.io.FileNotFoundException, other IO/Web/UnauthorizedAccess -> java.io.IOException,
// XmlException -> org.xml.sax.SAXParseException, OutOfMemory -> java.lang.OutOfMemoryError
// and StackOverflow -> java.lang.StackOverflowError (Errors, which `as java.lang.Exception`
// lets through), ThreadAbort/ThreadInterrupted -> java.lang.InterruptedException; any other
// .NET exception -> java.lang.RuntimeException carrying it as its cause. MapException<T> maps the
// same way whatever its MapFlags, so a Java catch sees what Java would have thrown.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

// The metadata attributes carry nothing at run time; they may repeat, as they do on the pieces
// of a partial class.
namespace IKVM.Attributes
{
    [Flags]
    public enum Modifiers : ushort
    {
        Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008, Final = 0x0010,
        Synchronized = 0x0020, Volatile = 0x0040, Transient = 0x0080, Native = 0x0100,
        Interface = 0x0200, Abstract = 0x0400, Strictfp = 0x0800, Synthetic = 0x1000,
        Annotation = 0x2000, Enum = 0x4000
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort lineNumber) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class SignatureAttribute : Attribute
    {
        public SignatureAttribute(string signature) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class HideFromJavaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ImplementsAttribute : Attribute
    {
        public ImplementsAttribute(string[] interfaces) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(params string[] classes) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ModifiersAttribute : Attribute
    {
        public ModifiersAttribute(Modifiers modifiers) { }
        public ModifiersAttribute(Modifiers modifiers, bool isInternal) { }
    }
}

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        [Flags]
        public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            return ikvm.runtime.Util.mapException(x) as T;
        }
    }
}

namespace ikvm.runtime
{
    public static class Util
    {
        public static java.lang.Throwable mapException(Exception x)
        {
            if (x == null || x is java.lang.Throwable) return (java.lang.Throwable)x;
            java.lang.Throwable mapped;
            if (x is NullReferenceException) mapped = new java.lang.NullPointerException();
            else if (x is InvalidCastException) mapped = new java.lang.ClassCastException(x.Message);
            else if (x is IndexOutOfRangeException || x is ArgumentOutOfRangeException) mapped = new java.lang.IndexOutOfBoundsException(x.Message);
            else if (x is ArithmeticException && !(x is OverflowException)) mapped = new java.lang.ArithmeticException(x.Message);
            else if (x is FormatException || x is OverflowException) mapped = new java.lang.NumberFormatException(x.Message);
            else if (x is System.IO.FileNotFoundException || x is System.IO.DirectoryNotFoundException) mapped = new java.io.FileNotFoundException(x.Message);
            else if (x is System.IO.IOException || x is System.Net.WebException || x is UnauthorizedAccessException) mapped = new java.io.IOException(x.Message);
            else if (x is System.Xml.XmlException) mapped = new org.xml.sax.SAXParseException(x.Message, ((System.Xml.XmlException)x).LineNumber, ((System.Xml.XmlException)x).LinePosition);
            else if (x is OutOfMemoryException) mapped = new java.lang.OutOfMemoryError(x.Message);
            else if (x is StackOverflowException) mapped = new java.lang.StackOverflowError(x.Message);
            else if (x is System.Threading.ThreadInterruptedException || x is System.Threading.ThreadAbortException) mapped = new java.lang.InterruptedException(x.Message);
            else mapped = new java.lang.RuntimeException(x.Message);
            mapped.initCause(x);
            return mapped;
        }

        public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle)
        {
            return java.lang.Class.forType(Type.GetTypeFromHandle(handle));
        }

        public static java.lang.Class getClassFromType(Type type)
        {
            return java.lang.Class.forType(type);
        }
    }
}

namespace ikvm.@internal
{
    /// <summary>IKVM's token for the class that asks for a class loader.</summary>
    public abstract class CallerID
    {
        protected CallerID() { }
    }

    public static class ClassLiteral<T>
    {
        public static java.lang.Class Value
        {
            get { return java.lang.Class.forType(typeof(T)); }
        }
    }

    /// <summary>Java serialization over ISerializable: every instance field of the object's
    /// classes (static and [NonSerialized] ones aside) is written to / read from the info.</summary>
    public static class Serialization
    {
        private static IEnumerable<FieldInfo> fields(object obj)
        {
            for (Type t = obj.GetType(); t != null && t != typeof(object) && t != typeof(java.lang.Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsNotSerialized) yield return f;
                }
            }
        }

        private static string key(FieldInfo f)
        {
            return f.DeclaringType.FullName + "." + f.Name;
        }

        public static void writeObject(object obj, SerializationInfo info)
        {
            foreach (FieldInfo f in fields(obj))
            {
                info.AddValue(key(f), f.GetValue(obj), f.FieldType);
            }
        }

        public static void readObject(object obj, SerializationInfo info)
        {
            foreach (FieldInfo f in fields(obj))
            {
                try
                {
                    f.SetValue(obj, info.GetValue(key(f), f.FieldType));
                }
                catch (SerializationException)
                {
                    // a field the stream does not hold keeps its default, as in Java
                }
            }
        }
    }
}

namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static bool equals(this string s, object o) { return java.lang.String.instancehelper_equals(s, o); }
        public static int indexOf(this string s, string str) { return java.lang.String.instancehelper_indexOf(s, str); }
        public static string substring(this string s, int begin) { return java.lang.String.instancehelper_substring(s, begin); }
        public static bool equalsIgnoreCase(this string s, string o) { return java.lang.String.instancehelper_equalsIgnoreCase(s, o); }
        public static int hashCode(this string s) { return java.lang.String.instancehelper_hashCode(s); }
        public static bool contains(this string s, java.lang.CharSequence cs) { return java.lang.String.instancehelper_contains(s, cs); }
        public static int indexOf(this string s, int ch) { return java.lang.String.instancehelper_indexOf(s, ch); }
        public static int lastIndexOf(this string s, string str) { return java.lang.String.instancehelper_lastIndexOf(s, str); }
        public static int lastIndexOf(this string s, int ch) { return java.lang.String.instancehelper_lastIndexOf(s, ch); }
        public static string substring(this string s, int begin, int end) { return java.lang.String.instancehelper_substring(s, begin, end); }
        public static bool startsWith(this string s, string prefix) { return java.lang.String.instancehelper_startsWith(s, prefix); }
        public static bool endsWith(this string s, string suffix) { return java.lang.String.instancehelper_endsWith(s, suffix); }
        public static string trim(this string s) { return java.lang.String.instancehelper_trim(s); }
        public static bool isEmpty(this string s) { return java.lang.String.instancehelper_isEmpty(s); }
        public static int length(this string s) { return java.lang.String.instancehelper_length(s); }
        public static string replace(this string s, java.lang.CharSequence target, java.lang.CharSequence replacement) { return java.lang.String.instancehelper_replace(s, target, replacement); }
        public static string replaceAll(this string s, string regex, string replacement) { return java.lang.String.instancehelper_replaceAll(s, regex, replacement); }
        public static void printStackTrace(this Exception e) { java.lang.Throwable.instancehelper_printStackTrace(e); }
    }
}
