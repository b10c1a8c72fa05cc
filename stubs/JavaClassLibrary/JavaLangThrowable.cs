// Stand-in for java.lang.Throwable and the java.lang exceptions and errors that 007 throws,
// catches or maps (see ikvm.runtime.Util.mapException in Ikvm.cs). As in IKVM, Throwable is a
// System.Exception, so .NET code can throw and catch it.
using System;
using System.Runtime.Serialization;

namespace java.lang
{
    /// <summary>
    /// Every constructor funnels into Throwable, which keeps the message and cause itself and also
    /// hands them to System.Exception, so Message, getCause and toString agree whichever side reads
    /// them; printStackTrace walks the cause chain recursively.
    /// </summary>
    [Serializable]
    public class Throwable : global::System.Exception
    {
        private readonly string detailMessage;
        private global::System.Exception cause;

        public Throwable() { }
        public Throwable(string message) : base(message) { detailMessage = message; }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { detailMessage = message; this.cause = cause; }
        public Throwable(global::System.Exception cause) : base(cause == null ? null : cause.ToString(), cause) { detailMessage = cause == null ? null : cause.ToString(); this.cause = cause; }
        protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { detailMessage = info.GetString("Message"); }

        public override string Message { get { return getMessage(); } }
        public virtual string getMessage() { return detailMessage; }
        public virtual string getLocalizedMessage() { return getMessage(); }
        public virtual global::System.Exception getCause() { return cause ?? InnerException; }

        /// <summary>
        /// Java's initCause also throws IllegalStateException when a cause was already given to a
        /// constructor or by an earlier call; this stub only rejects self-causation and otherwise
        /// overwrites the cause.
        /// </summary>
        public virtual Throwable initCause(global::System.Exception cause)
        {
            if (cause == this) throw new IllegalArgumentException("Self-causation not permitted");
            this.cause = cause;
            return this;
        }

        public virtual string toString()
        {
            string message = getLocalizedMessage();
            return GetType().FullName + (message != null ? ": " + message : "");
        }

        public override string ToString() { return toString(); }

        public virtual void printStackTrace() { printStackTrace(System.err); }

        public virtual void printStackTrace(java.io.PrintStream s)
        {
            s.println(stackTraceText(this));
        }

        /// <summary>
        /// Unlike Java, which prints indented "at" frames and shortens cause traces with "... n
        /// more", this stub appends the .NET StackTrace text under each toString line.
        /// </summary>
        private static string stackTraceText(global::System.Exception e)
        {
            string text = e.ToString();
            if (e is Throwable)
            {
                if (e.StackTrace != null) text += Environment.NewLine + e.StackTrace;
                global::System.Exception cause = ((Throwable)e).getCause();
                if (cause != null && cause != e) text += Environment.NewLine + "Caused by: " + stackTraceText(cause);
            }
            return text;
        }

        public static void instancehelper_printStackTrace(global::System.Exception e)
        {
            if (e is Throwable) ((Throwable)e).printStackTrace();
            else System.err.println(stackTraceText(e));
        }

        /// <summary>IKVM's catch-filter helper (`__&lt;map&gt;` in IKVM): the exception as Java sees it (mapped when
        /// remap is set) if it is an instance of the caught type, else null.</summary>
        public static global::System.Exception __map(global::System.Exception x, Type type, bool remap)
        {
            global::System.Exception mapped = remap ? ikvm.runtime.Util.mapException(x) : x;
            return type.IsInstanceOfType(mapped) ? mapped : null;
        }

        public static string instancehelper_toString(global::System.Exception e)
        {
            return e.ToString();
        }
    }

    [Serializable]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        public Exception(global::System.Exception cause) : base(cause) { }
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
        public RuntimeException(global::System.Exception cause) : base(cause) { }
    }

    [Serializable]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    [Serializable]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    [Serializable]
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string message) : base(message) { }
        internal static NumberFormatException forInputString(string s)
        {
            return new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
        }
    }

    [Serializable]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    [Serializable]
    public class ClassCastException : RuntimeException
    {
        public ClassCastException(string message) : base(message) { }
    }

    [Serializable]
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    [Serializable]
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
    }

    [Serializable]
    public class ArithmeticException : RuntimeException
    {
        public ArithmeticException(string message) : base(message) { }
    }

    [Serializable]
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }

    [Serializable]
    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    [Serializable]
    public class InterruptedException : Exception
    {
        public InterruptedException(string message) : base(message) { }
    }

    [Serializable]
    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    [Serializable]
    public class OutOfMemoryError : Error
    {
        public OutOfMemoryError(string message) : base(message) { }
    }

    [Serializable]
    public class StackOverflowError : Error
    {
        public StackOverflowError(string message) : base(message) { }
    }
}
