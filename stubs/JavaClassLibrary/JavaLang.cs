// Stand-in for the Java class library's java.lang package as 007's converted code calls it
// (IKVM maps java.lang.String to System.String, so the String members are static
// "instancehelper" methods). Written over the .NET class library with Java's semantics:
// Java regexes for split/matches/replaceFirst, Java's String.hashCode, parse* throwing
// NumberFormatException, Java's text for booleans, doubles and null.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace java.lang
{
    /// <summary>Base of the converted Java classes: Java's equals/hashCode/toString are the
    /// .NET Equals/GetHashCode/ToString, so .NET and the java.util stand-ins use them.</summary>
    [Serializable]
    public class Object
    {
        public virtual bool equals(object o) { return ReferenceEquals(this, o); }
        public virtual int hashCode() { return RuntimeHelpers.GetHashCode(this); }
        public virtual string toString() { return getClass().getName() + "@" + hashCode().ToString("x"); }
        public virtual Class getClass() { return Class.forType(GetType()); }
        public override bool Equals(object o) { return equals(o); }
        public override int GetHashCode() { return hashCode(); }
        public override string ToString() { return toString(); }
    }

    public interface Runnable
    {
        void run();
    }

    /// <summary>java.lang.CharSequence as IKVM's ghost interface: a wrapper cast from a string.</summary>
    public struct CharSequence
    {
        public object __ref;
        public static CharSequence Cast(object o) { CharSequence c; c.__ref = o; return c; }
        public static implicit operator CharSequence(string s) { return Cast(s); }
        public override string ToString() { return __ref == null ? null : __ref.ToString(); }
    }

    public sealed class Class
    {
        private static readonly global::System.Collections.Generic.Dictionary<Type, Class> classes = new global::System.Collections.Generic.Dictionary<Type, Class>();
        private readonly Type type;
        private Class(Type type) { this.type = type; }

        internal static Class forType(Type type)
        {
            lock (classes)
            {
                Class c;
                if (!classes.TryGetValue(type, out c)) classes[type] = c = new Class(type);
                return c;
            }
        }

        public static Class forName(string name)
        {
            foreach (global::System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null) return forType(t);
            }
            throw new ClassNotFoundException(name);
        }

        /// <summary>
        /// Nested types are named with "+" as in .NET's FullName, where Java's getName uses "$".
        /// </summary>
        public string getName() { return type.FullName; }
        public ClassLoader getClassLoader() { return ClassLoader.instance; }
        public ClassLoader getClassLoader(ikvm.@internal.CallerID caller) { return ClassLoader.instance; }
        public override string ToString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
    }

    /// <summary>Resources are files under the program's folders (see java.util.ResourceBundle).</summary>
    public class ClassLoader
    {
        internal static readonly ClassLoader instance = new ClassLoader();

        public virtual java.net.URL getResource(string name)
        {
            string path = java.util.ResourceBundle.findFile(name);
            return path == null ? null : new java.net.URL(new Uri(path).AbsoluteUri);
        }
    }

    public static class String
    {
        public static string newhelper() { return ""; }
        public static string valueOf(object o) { return o == null ? "null" : o is bool ? valueOf((bool)o) : o is double ? valueOf((double)o) : o is float ? valueOf((float)o) : o.ToString(); }
        public static string valueOf(bool b) { return b ? "true" : "false"; }
        public static string valueOf(char c) { return c.ToString(); }
        public static string valueOf(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        public static string valueOf(long l) { return l.ToString(CultureInfo.InvariantCulture); }
        public static string valueOf(double d) { return Double.toString(d); }
        public static string valueOf(float f) { return Float.toString(f); }
        public static string valueOf(char[] chars) { return new string(chars); }

        public static bool instancehelper_equals(string s, object o) { requireNonNull(s); return o is string && string.Equals(s, (string)o); }
        public static bool instancehelper_equalsIgnoreCase(string s, string o) { requireNonNull(s); return o != null && string.Equals(s, o, StringComparison.OrdinalIgnoreCase); }
        public static int instancehelper_compareToIgnoreCase(string s, string o) { requireNonNull(s); return string.Compare(s.ToUpperInvariant().ToLowerInvariant(), o.ToUpperInvariant().ToLowerInvariant(), StringComparison.Ordinal); }
        /// <summary>
        /// Casting ch to char drops code points above U+FFFF, which Java's indexOf(int) finds as
        /// surrogate pairs.
        /// </summary>
        public static int instancehelper_indexOf(string s, int ch) { requireNonNull(s); return s.IndexOf((char)ch); }
        public static int instancehelper_indexOf(string s, string str) { requireNonNull(s); return s.IndexOf(str, StringComparison.Ordinal); }
        public static int instancehelper_indexOf(string s, int ch, int from) { requireNonNull(s); return from >= s.Length ? -1 : s.IndexOf((char)ch, global::System.Math.Max(from, 0)); }
        public static int instancehelper_indexOf(string s, string str, int from) { requireNonNull(s); return from > s.Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(str, global::System.Math.Max(from, 0), StringComparison.Ordinal); }
        public static int instancehelper_lastIndexOf(string s, int ch) { requireNonNull(s); return s.LastIndexOf((char)ch); }
        public static int instancehelper_lastIndexOf(string s, string str) { requireNonNull(s); return str.Length == 0 ? s.Length : s.LastIndexOf(str, StringComparison.Ordinal); }
        public static bool instancehelper_contains(string s, CharSequence cs) { requireNonNull(s); return s.IndexOf(cs.ToString(), StringComparison.Ordinal) >= 0; }
        public static string instancehelper_substring(string s, int begin) { requireNonNull(s); checkRange(s, begin, s.Length); return s.Substring(begin); }
        public static string instancehelper_substring(string s, int begin, int end) { requireNonNull(s); checkRange(s, begin, end); return s.Substring(begin, end - begin); }
        public static string instancehelper_trim(string s)
        {
            requireNonNull(s);
            int start = 0, end = s.Length;
            while (start < end && s[start] <= ' ') start++;
            while (end > start && s[end - 1] <= ' ') end--;
            return s.Substring(start, end - start);
        }
        public static bool instancehelper_endsWith(string s, string suffix) { requireNonNull(s); return s.EndsWith(suffix, StringComparison.Ordinal); }
        public static bool instancehelper_startsWith(string s, string prefix) { requireNonNull(s); return s.StartsWith(prefix, StringComparison.Ordinal); }
        public static int instancehelper_length(string s) { requireNonNull(s); return s.Length; }
        public static bool instancehelper_isEmpty(string s) { requireNonNull(s); return s.Length == 0; }
        public static string instancehelper_toString(string s) { requireNonNull(s); return s; }
        public static char instancehelper_charAt(string s, int index) { requireNonNull(s); if (index < 0 || index >= s.Length) throw new StringIndexOutOfBoundsException(index); return s[index]; }
        public static char[] instancehelper_toCharArray(string s) { requireNonNull(s); return s.ToCharArray(); }
        /// <summary>
        /// The invariant culture is used and "ß" stays as it is, while Java uses the default locale
        /// and maps "ß" to "SS".
        /// </summary>
        public static string instancehelper_toUpperCase(string s) { requireNonNull(s); return s.ToUpperInvariant(); }
        /// <summary>
        /// The result is always UTF-8, whereas Java's no-argument getBytes uses the platform
        /// default charset.
        /// </summary>
        public static byte[] instancehelper_getBytes(string s) { requireNonNull(s); return new global::System.Text.UTF8Encoding(false).GetBytes(s); }
        public static string instancehelper_replace(string s, char oldChar, char newChar) { requireNonNull(s); return s.Replace(oldChar, newChar); }
        public static string instancehelper_replace(string s, CharSequence target, CharSequence replacement)
        {
            requireNonNull(s);
            string t = target.ToString(), r = replacement.ToString();
            if (t.Length == 0) return Regex.Replace(s, "", r.Replace("$", "$$"));
            return s.Replace(t, r);
        }
        /// <summary>
        /// Patterns are compiled by .NET's Regex, so Java-only syntax such as possessive
        /// quantifiers fails here with PatternSyntaxException, and some other constructs may match
        /// differently.
        /// </summary>
        public static string instancehelper_replaceFirst(string s, string regex, string replacement) { requireNonNull(s); return compile(regex, RegexOptions.None).Replace(s, javaReplacement(replacement), 1); }
        public static string instancehelper_replaceAll(string s, string regex, string replacement) { requireNonNull(s); return compile(regex, RegexOptions.None).Replace(s, javaReplacement(replacement)); }
        public static bool instancehelper_matches(string s, string regex) { requireNonNull(s); return compile("\\A(?:" + regex + ")\\z", RegexOptions.None).IsMatch(s); }

        /// <summary>Java's split: regex separators, trailing empty strings removed.</summary>
        public static string[] instancehelper_split(string s, string regex)
        {
            requireNonNull(s);
            // ExplicitCapture keeps unnamed groups out of .NET's split output, but text matched by
            // named groups is still inserted into the result, which Java never does.
            Regex separator = compile(regex, RegexOptions.ExplicitCapture);
            string[] parts = s.Length == 0 ? new[] { "" } : separator.Split(s);
            // a zero-width match at the start gives no leading empty string in Java
            int start = (parts.Length > 1 && parts[0].Length == 0 && separator.Match(s).Length == 0) ? 1 : 0;
            int end = parts.Length;
            while (end > start && parts[end - 1].Length == 0 && s.Length > 0) end--;
            string[] result = new string[end - start];
            Array.Copy(parts, start, result, 0, result.Length);
            return result;
        }

        public static int instancehelper_hashCode(string s)
        {
            requireNonNull(s);
            int h = 0;
            foreach (char c in s) h = unchecked(31 * h + c);
            return h;
        }


        /// <summary>A Java regex; a malformed one is a PatternSyntaxException, as in Java.</summary>
        private static Regex compile(string regex, RegexOptions options)
        {
            try { return new Regex(regex, options); }
            catch (ArgumentException e) { throw new java.util.regex.PatternSyntaxException(e.Message); }
        }

        private static void requireNonNull(string s)
        {
            if (s == null) throw new NullPointerException();
        }

        private static void checkRange(string s, int begin, int end)
        {
            if (begin < 0 || end > s.Length || begin > end) throw new StringIndexOutOfBoundsException(begin < 0 ? begin : end > s.Length ? end : end - begin);
        }

        private static string javaReplacement(string replacement)
        {
            // Java: \x is a literal x and $n a group; .NET: $$ is a literal $
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            for (int i = 0; i < replacement.Length; i++)
            {
                char c = replacement[i];
                if (c == '\\' && i + 1 < replacement.Length) { c = replacement[++i]; sb.Append(c == '$' ? "$$" : c.ToString()); }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }

    [Serializable]
    public sealed class StringBuilder
    {
        private readonly global::System.Text.StringBuilder sb;
        public StringBuilder() { sb = new global::System.Text.StringBuilder(); }
        public StringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
        /// <summary>
        /// A null string gives an empty builder here, where Java throws NullPointerException.
        /// </summary>
        public StringBuilder(string s) { sb = new global::System.Text.StringBuilder(s); }
        public StringBuilder(CharSequence s) { sb = new global::System.Text.StringBuilder(s.ToString()); }
        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuilder append(object o) { sb.Append(String.valueOf(o)); return this; }
        public StringBuilder append(CharSequence s) { sb.Append(s.ToString() ?? "null"); return this; }
        public StringBuilder append(char c) { sb.Append(c); return this; }
        /// <summary>
        /// A null array appends nothing here, where Java throws NullPointerException.
        /// </summary>
        public StringBuilder append(char[] c) { sb.Append(c); return this; }
        public StringBuilder append(bool b) { sb.Append(String.valueOf(b)); return this; }
        public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
        public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
        public StringBuilder append(double d) { sb.Append(String.valueOf(d)); return this; }
        public StringBuilder append(float f) { sb.Append(String.valueOf(f)); return this; }
        public int length() { return sb.Length; }
        public string toString() { return sb.ToString(); }
        public override string ToString() { return sb.ToString(); }
    }

    [Serializable]
    public sealed class StringBuffer
    {
        private global::System.Text.StringBuilder sb;
        public StringBuffer() { sb = new global::System.Text.StringBuilder(); }
        public StringBuffer(string s) { sb = new global::System.Text.StringBuilder(s); }
        public StringBuffer append(string s) { lock (this) sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { lock (this) sb.Append(String.valueOf(o)); return this; }
        public StringBuffer append(char c) { lock (this) sb.Append(c); return this; }
        public StringBuffer append(int i) { lock (this) sb.Append(String.valueOf(i)); return this; }
        public int indexOf(string str, int from) { return String.instancehelper_indexOf(toString(), str, from); }
        public char charAt(int index) { return String.instancehelper_charAt(toString(), index); }
        public int length() { return sb.Length; }
        /// <summary>
        /// A negative length throws .NET's ArgumentOutOfRangeException here instead of Java's
        /// StringIndexOutOfBoundsException.
        /// </summary>
        public void setLength(int newLength) { lock (this) { if (newLength < sb.Length) sb.Length = newLength; else sb.Append('\0', newLength - sb.Length); } }
        public string substring(int begin) { return String.instancehelper_substring(toString(), begin); }
        public string substring(int begin, int end) { return String.instancehelper_substring(toString(), begin, end); }
        public void trimToSize() { }
        public string toString() { lock (this) return sb.ToString(); }
        public override string ToString() { return toString(); }
    }

    [Serializable]
    public sealed class Boolean : Object
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);
        private readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
        public static Boolean valueOf(string s) { return valueOf(parseBoolean(s)); }
        public static bool parseBoolean(string s) { return s != null && s.Equals("true", StringComparison.OrdinalIgnoreCase); }
        public bool booleanValue() { return value; }
        public override bool equals(object o) { return o is Boolean && ((Boolean)o).value == value; }
        public override int hashCode() { return value ? 1231 : 1237; }
        public override string toString() { return String.valueOf(value); }
    }

    [Serializable]
    public sealed class Integer : Object
    {
        private readonly int value;
        public Integer(int value) { this.value = value; }
        /// <summary>
        /// Every call makes a new object, while Java returns cached instances for -128 to 127, so
        /// reference comparisons of small boxed values can differ.
        /// </summary>
        public static Integer valueOf(int i) { return new Integer(i); }
        public static Integer valueOf(string s) { return new Integer(parseInt(s)); }

        public static int parseInt(string s)
        {
            int result;
            // int.TryParse takes only ASCII digits, while Java's parseInt also accepts other
            // Unicode decimal digits.
            if (s == null || s.Length == 0 || char.IsWhiteSpace(s[0]) || char.IsWhiteSpace(s[s.Length - 1])
                || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result))
                throw NumberFormatException.forInputString(s);
            return result;
        }

        public static string toString(int i) { return String.valueOf(i); }
        public int intValue() { return value; }
        public override bool equals(object o) { return o is Integer && ((Integer)o).value == value; }
        public override int hashCode() { return value; }
        public override string toString() { return String.valueOf(value); }
    }

    public static class Long
    {
        public static long parseLong(string s)
        {
            long result;
            if (s == null || s.Length == 0 || char.IsWhiteSpace(s[0]) || char.IsWhiteSpace(s[s.Length - 1])
                || !long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result))
                throw NumberFormatException.forInputString(s);
            return result;
        }
    }

    [Serializable]
    public sealed class Double : Object
    {
        public const double NaN = double.NaN;
        private readonly double value;
        public Double(double value) { this.value = value; }
        public static Double valueOf(double d) { return new Double(d); }
        public static Double valueOf(string s) { return new Double(parseDouble(s)); }

        public static double parseDouble(string s)
        {
            if (s == null) throw new NullPointerException();
            // Only these characters are trimmed, while Java trims every character up to U+0020;
            // hexadecimal forms such as "0x1p3", which Java accepts, fail here.
            string t = s.Trim(new[] { ' ', '\t', '\n', '\r', '\f', '\0' });
            if (t.Length > 1 && "dDfF".IndexOf(t[t.Length - 1]) >= 0) t = t.Substring(0, t.Length - 1);
            if (t == "NaN") return double.NaN;
            if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
            if (t == "-Infinity") return double.NegativeInfinity;
            double result;
            if (t.Length == 0 || !double.TryParse(t, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out result))
                throw NumberFormatException.forInputString(s);
            return result;
        }

        /// <summary>Java's text for a double: "1.0", "0.5", "1.0E10", "NaN".</summary>
        public static string toString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
            if (d == 0) return (1 / d < 0) ? "-0.0" : "0.0";
            double abs = global::System.Math.Abs(d);
            if (abs >= 1e-3 && abs < 1e7)
            {
                string s = d.ToString("R", CultureInfo.InvariantCulture);
                return s.IndexOf('.') < 0 ? s + ".0" : s;
            }
            string r = abs.ToString("R", CultureInfo.InvariantCulture);
            int ePos = r.IndexOf('E');
            int exponent = ePos < 0 ? 0 : int.Parse(r.Substring(ePos + 1), CultureInfo.InvariantCulture);
            string mant = ePos < 0 ? r : r.Substring(0, ePos);
            int dot = mant.IndexOf('.');
            string intPart = dot < 0 ? mant : mant.Substring(0, dot);
            string digits = (intPart + (dot < 0 ? "" : mant.Substring(dot + 1)));
            exponent += intPart.Length - 1;
            while (digits.Length > 1 && digits[0] == '0') { digits = digits.Substring(1); exponent--; }
            digits = digits.TrimEnd('0');
            if (digits.Length == 0) digits = "0";
            return (d < 0 ? "-" : "") + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + exponent;
        }

        /// <summary>
        /// .NET's double.Equals treats 0.0 and -0.0 as equal, while Java's Double.equals compares
        /// bits and holds them unequal; both treat NaN as equal to itself.
        /// </summary>
        public override bool equals(object o) { return o is Double && ((Double)o).value.Equals(value); }
        /// <summary>
        /// NaN bits are not made canonical here, as Java's doubleToLongBits makes them, so NaNs
        /// with other payloads hash differently.
        /// </summary>
        public override int hashCode() { long bits = BitConverter.DoubleToInt64Bits(value); return (int)(bits ^ (bits >> 32)); }
        public override string toString() { return toString(value); }
    }

    public static class Float
    {
        public static float parseFloat(string s) { return (float)Double.parseDouble(s); }
        public static string toString(float f) { return Double.toString(double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)); }
    }

    public static class Character
    {
        public static bool isUpperCase(char c) { return char.IsUpper(c); }
        public static bool isDigit(char c) { return char.IsDigit(c); }
        public static bool isLetter(char c) { return char.IsLetter(c); }
        public static string toString(char c) { return c.ToString(); }
    }

    public static class Math
    {
        /// <summary>
        /// Flooring d + 0.5 gives 1 for 0.49999999999999994, where Java gives 0, and values beyond
        /// the long range are not clamped to Long.MIN_VALUE or MAX_VALUE as Java clamps them.
        /// </summary>
        public static long round(double d) { return double.IsNaN(d) ? 0 : (long)global::System.Math.Floor(d + 0.5); }
        public static int round(float f) { return float.IsNaN(f) ? 0 : (int)global::System.Math.Floor(f + 0.5f); }
        public static int abs(int i) { return i < 0 ? -i : i; }
        public static long abs(long l) { return l < 0 ? -l : l; }
        public static double abs(double d) { return global::System.Math.Abs(d); }
        public static float abs(float f) { return global::System.Math.Abs(f); }
        public static double pow(double a, double b) { return global::System.Math.Pow(a, b); }
    }

    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(() => Console.Out);
        public static readonly java.io.PrintStream err = new java.io.PrintStream(() => Console.Error);
        private static readonly global::System.Collections.Generic.Dictionary<string, string> properties = new global::System.Collections.Generic.Dictionary<string, string>();

        public static long currentTimeMillis() { return (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000; }
        public static void gc() { GC.Collect(); }
        public static void exit(int status) { Environment.Exit(status); }

        public static string getProperty(string key)
        {
            lock (properties)
            {
                string value;
                if (properties.TryGetValue(key, out value)) return value;
            }
            switch (key)
            {
                case "user.dir": return Environment.CurrentDirectory;
                case "user.home": return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                case "java.io.tmpdir": return global::System.IO.Path.GetTempPath();
                case "line.separator": return Environment.NewLine;
                case "file.separator": return global::System.IO.Path.DirectorySeparatorChar.ToString();
                case "path.separator": return global::System.IO.Path.PathSeparator.ToString();
                // This gives the PlatformID name, such as "Win32NT" or "Unix", not an operating
                // system name such as Java's "Linux".
                case "os.name": return Environment.OSVersion.Platform.ToString();
                default: return null;
            }
        }

        public static string setProperty(string key, string value)
        {
            lock (properties)
            {
                string old = getProperty(key);
                // A null value is stored here and returned by later lookups, where Java's
                // setProperty throws NullPointerException.
                properties[key] = value;
                return old;
            }
        }
    }

    public sealed class Runtime
    {
        private static readonly Runtime runtime = new Runtime();
        public static Runtime getRuntime() { return runtime; }
        /// <summary>
        /// This is the process working set, not the heap size Java reports, and freeMemory is
        /// derived from it.
        /// </summary>
        public long totalMemory() { return global::System.Diagnostics.Process.GetCurrentProcess().WorkingSet64; }
        public long freeMemory() { return global::System.Math.Max(0, totalMemory() - GC.GetTotalMemory(false)); }
        public long maxMemory() { return long.MaxValue; }
    }

    public class Thread : Runnable
    {
        private readonly Runnable target;
        private readonly global::System.Threading.Thread thread;

        public Thread() : this(null) { }

        public Thread(Runnable target)
        {
            this.target = target;
            // as in Java, an exception that ends a thread is printed and ends only that thread
            thread = new global::System.Threading.Thread(() =>
            {
                try { run(); }
                catch (global::System.Exception e) { Console.Error.WriteLine("Exception in thread \"" + global::System.Threading.Thread.CurrentThread.ManagedThreadId + "\" "); Throwable.instancehelper_printStackTrace(e); }
            });
        }

        public virtual void run()
        {
            if (target != null) target.run();
        }

        public virtual void start() { thread.Start(); }
        public void join() { thread.Join(); }
    }
}
