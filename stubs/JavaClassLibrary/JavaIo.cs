// Stand-in for the Java class library's java.io package as 007 calls it, over System.IO:
// File, byte and character streams, object streams (Java serialization through the
// ISerializable bridge of ikvm.internal.Serialization, written with .NET's BinaryFormatter),
// PrintStream, and the Serializable ghost interface IKVM emits. .NET I/O failures are thrown
// as java.io.FileNotFoundException / IOException, as Java would.
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using IO = System.IO;

namespace java.io
{
    /// <summary>java.io.Serializable as IKVM's ghost interface; `__ref` is its `__&lt;ref&gt;` field, the wrapped object.</summary>
    public struct Serializable
    {
        public interface __Interface
        {
        }

        public object __ref;

        public static Serializable Cast(object o) { Serializable s; s.__ref = o; return s; }
    }

    [Serializable]
    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    [Serializable]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    [Serializable]
    public class NotSerializableException : IOException
    {
        public NotSerializableException(string message) : base(message) { }
    }

    internal static class IoErrors
    {
        /// <summary>Runs a .NET I/O action, throwing what Java throws for its failures.</summary>
        public static T run<T>(Func<T> action, string path)
        {
            try { return action(); }
            catch (IO.FileNotFoundException) { throw new FileNotFoundException(path + " (The system cannot find the file specified)"); }
            catch (IO.DirectoryNotFoundException) { throw new FileNotFoundException(path + " (The system cannot find the path specified)"); }
            catch (UnauthorizedAccessException) { throw new FileNotFoundException(path + " (Access is denied)"); }
            catch (IO.IOException e) { throw new IOException(e.Message, e); }
            catch (ArgumentException e) { throw new FileNotFoundException(path + " (" + e.Message + ")"); }
            catch (NotSupportedException e) { throw new FileNotFoundException(path + " (" + e.Message + ")"); }
        }
    }

    [Serializable]
    public class File : java.lang.Object
    {
        public static readonly string separator = IO.Path.DirectorySeparatorChar.ToString();
        public static readonly string pathSeparator = IO.Path.PathSeparator.ToString();
        private readonly string path;

        public File(string pathname)
        {
            if (pathname == null) throw new java.lang.NullPointerException();
            path = normalize(pathname);
        }

        public File(File parent, string child) : this(parent == null ? child : IO.Path.Combine(parent.path, child)) { }
        public File(string parent, string child) : this(parent == null ? child : IO.Path.Combine(parent, child)) { }

        private static string normalize(string p)
        {
            // Backslashes become the separator on every platform, unlike Java on Unix, which keeps
            // a backslash as an ordinary name character.
            p = p.Replace('/', IO.Path.DirectorySeparatorChar).Replace('\\', IO.Path.DirectorySeparatorChar);
            while (p.Length > 1 && p.EndsWith(separator) && !(p.Length == 3 && p[1] == ':')) p = p.Substring(0, p.Length - 1);
            return p;
        }

        public string getPath() { return path; }
        public string getName() { return IO.Path.GetFileName(path); }
        public string getAbsolutePath() { return IO.Path.GetFullPath(path.Length == 0 ? "." : path); }
        public bool exists() { return IO.File.Exists(path) || IO.Directory.Exists(path); }
        public bool isDirectory() { return IO.Directory.Exists(path); }

        public File[] listFiles()
        {
            if (!isDirectory()) return null;
            string[] entries;
            try { entries = IO.Directory.GetFileSystemEntries(path); }
            catch (global::System.Exception) { return null; }
            File[] files = new File[entries.Length];
            for (int i = 0; i < entries.Length; i++) files[i] = new File(entries[i]);
            return files;
        }

        public bool createNewFile()
        {
            return IoErrors.run(() =>
            {
                if (exists()) return false;
                using (new IO.FileStream(path, IO.FileMode.CreateNew)) { }
                return true;
            }, path);
        }

        public bool renameTo(File dest)
        {
            try
            {
                // A null dest ends in a caught exception and false here, where Java's renameTo
                // throws NullPointerException.
                if (IO.File.Exists(path)) IO.File.Move(path, dest.path);
                else IO.Directory.Move(path, dest.path);
                return true;
            }
            catch (global::System.Exception) { return false; }
        }

        /// <summary>
        /// Paths compare ignoring case on every platform, where Java's File does so only on
        /// Windows.
        /// </summary>
        public override bool equals(object o) { return o is File && string.Equals(((File)o).path, path, StringComparison.OrdinalIgnoreCase); }
        /// <summary>
        /// The hash comes from .NET's string hash of the lower-cased path, so its values differ
        /// from Java's, which uses String.hashCode.
        /// </summary>
        public override int hashCode() { return path.ToLowerInvariant().GetHashCode() ^ 1234321; }
        public override string toString() { return path; }
    }

    public abstract class InputStream : java.lang.Object
    {
        public abstract int read();

        public virtual int read(byte[] b) { return read(b, 0, b.Length); }

        public virtual int read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = read();
            if (c == -1) return -1;
            b[off] = (byte)c;
            int i = 1;
            for (; i < len; i++)
            {
                c = read();
                if (c == -1) break;
                b[off + i] = (byte)c;
            }
            return i;
        }

        public virtual void close() { }

        /// <summary>This stream seen as a .NET stream, for the readers and parsers.</summary>
        internal IO.Stream asStream() { return new StreamAdapter(this); }

        private sealed class StreamAdapter : IO.Stream
        {
            private readonly InputStream input;
            public StreamAdapter(InputStream input) { this.input = input; }
            public override int Read(byte[] buffer, int offset, int count) { int n = input.read(buffer, offset, count); return n < 0 ? 0 : n; }
            public override void Close() { input.close(); base.Close(); }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, IO.SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }

    /// <summary>An InputStream over a .NET stream (files, HTTP responses).</summary>
    internal class DotNetInputStream : InputStream
    {
        private readonly IO.Stream stream;
        internal DotNetInputStream(IO.Stream stream) { this.stream = stream; }
        public override int read() { return IoErrors.run(() => stream.ReadByte(), ""); }
        public override int read(byte[] b, int off, int len) { if (len == 0) return 0; int n = IoErrors.run(() => stream.Read(b, off, len), ""); return n == 0 ? -1 : n; }
        public override void close() { stream.Dispose(); }
    }

    public class FileInputStream : InputStream
    {
        private readonly IO.Stream stream;
        public FileInputStream(string name) { stream = IoErrors.run(() => (IO.Stream)new IO.FileStream(name, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.ReadWrite), name); }
        public FileInputStream(File file) : this(file.getPath()) { }
        public override int read() { return IoErrors.run(() => stream.ReadByte(), ""); }
        public override int read(byte[] b, int off, int len) { if (len == 0) return 0; int n = IoErrors.run(() => stream.Read(b, off, len), ""); return n == 0 ? -1 : n; }
        public override void close() { stream.Dispose(); }
    }

    public abstract class OutputStream : java.lang.Object
    {
        public abstract void write(int b);
        public virtual void write(byte[] b) { write(b, 0, b.Length); }
        public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
    }

    /// <summary>Unbuffered, as in Java: what is written is in the file even if the stream is never closed.</summary>
    public class FileOutputStream : OutputStream
    {
        private readonly IO.Stream stream;
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(File file) : this(file.getPath(), false) { }
        public FileOutputStream(File file, bool append) : this(file.getPath(), append) { }
        public FileOutputStream(string name, bool append)
        {
            stream = IoErrors.run(() => (IO.Stream)new IO.FileStream(name, append ? IO.FileMode.Append : IO.FileMode.Create, IO.FileAccess.Write, IO.FileShare.Read, 1), name);
        }
        public override void write(int b) { IoErrors.run(() => { stream.WriteByte((byte)b); return 0; }, ""); }
        public override void write(byte[] b, int off, int len) { IoErrors.run(() => { stream.Write(b, off, len); return 0; }, ""); }
        public override void flush() { stream.Flush(); }
        public override void close() { stream.Dispose(); }
    }

    /// <summary>System.out and System.err: they write to the console's current writer.</summary>
    public class PrintStream : OutputStream
    {
        private readonly Func<IO.TextWriter> target;
        internal PrintStream(Func<IO.TextWriter> target) { this.target = target; }
        private IO.TextWriter writer { get { return target(); } }
        /// <summary>
        /// The int is written as one character through the text writer, while Java's
        /// PrintStream.write(int) writes its low byte as a raw byte.
        /// </summary>
        public override void write(int b) { writer.Write((char)b); }
        public virtual void println() { writer.WriteLine(); }
        public virtual void println(string s) { writer.WriteLine(s ?? "null"); }
        public virtual void println(object o) { writer.WriteLine(java.lang.String.valueOf(o)); }
        public virtual void println(int i) { writer.WriteLine(java.lang.String.valueOf(i)); }
        public virtual void println(long l) { writer.WriteLine(java.lang.String.valueOf(l)); }
        public virtual void println(double d) { writer.WriteLine(java.lang.String.valueOf(d)); }
        public virtual void println(bool b) { writer.WriteLine(java.lang.String.valueOf(b)); }
        public virtual void println(char c) { writer.WriteLine(c); }
        public virtual void print(string s) { writer.Write(s ?? "null"); }
        public virtual void print(object o) { writer.Write(java.lang.String.valueOf(o)); }
        public override void flush() { writer.Flush(); }
    }

    public abstract class Reader : java.lang.Object
    {
        internal abstract IO.TextReader textReader();
        public virtual int read() { return textReader().Read(); }
        public virtual void close() { textReader().Dispose(); }
    }

    public class InputStreamReader : Reader
    {
        private readonly IO.TextReader reader;
        /// <summary>No charset given: the platform's default charset, as in Java.</summary>
        public InputStreamReader(InputStream input) { reader = new IO.StreamReader(input.asStream(), Encoding.Default, false); }
        internal override IO.TextReader textReader() { return reader; }
    }

    public class FileReader : Reader
    {
        private readonly IO.TextReader reader;
        public FileReader(string fileName) { reader = new IO.StreamReader(new FileInputStream(fileName).asStream(), Encoding.Default, false); }
        public FileReader(File file) : this(file.getPath()) { }
        internal override IO.TextReader textReader() { return reader; }
    }

    public class BufferedReader : Reader
    {
        private readonly Reader input;
        public BufferedReader(Reader input) { this.input = input; }
        internal override IO.TextReader textReader() { return input.textReader(); }
        public virtual string readLine() { return IoErrors.run(() => textReader().ReadLine(), ""); }
    }

    public class RandomAccessFile : java.lang.Object
    {
        private readonly IO.FileStream stream;

        public RandomAccessFile(File file, string mode)
        {
            // Only "r" and "rw" are accepted here; Java also accepts "rws" and "rwd".
            if (mode != "r" && mode != "rw") throw new java.lang.IllegalArgumentException("Illegal mode \"" + mode + "\" must be one of \"r\", \"rw\"");
            stream = IoErrors.run(() => new IO.FileStream(file.getPath(), mode == "r" ? IO.FileMode.Open : IO.FileMode.OpenOrCreate, mode == "r" ? IO.FileAccess.Read : IO.FileAccess.ReadWrite, IO.FileShare.ReadWrite), file.getPath());
        }

        public long length() { return stream.Length; }
        public long getFilePointer() { return stream.Position; }
        /// <summary>
        /// A negative position throws .NET's ArgumentOutOfRangeException here, where Java's seek
        /// throws IOException.
        /// </summary>
        public void seek(long pos) { stream.Position = pos; }
        public void close() { stream.Dispose(); }

        /// <summary>Java's readLine: bytes as ISO-8859-1 characters up to \n, \r or \r\n; null at the end.</summary>
        public string readLine()
        {
            StringBuilder line = new StringBuilder();
            int c = -1;
            bool eol = false;
            while (!eol)
            {
                switch (c = stream.ReadByte())
                {
                    case -1:
                    case '\n':
                        eol = true;
                        break;
                    case '\r':
                        eol = true;
                        long cur = stream.Position;
                        if (stream.ReadByte() != '\n') stream.Position = cur;
                        break;
                    default:
                        line.Append((char)c);
                        break;
                }
            }
            return c == -1 && line.Length == 0 ? null : line.ToString();
        }
    }

    /// <summary>Writes objects with .NET's BinaryFormatter; the converted classes take part
    /// through their ISerializable members (ikvm.internal.Serialization).</summary>
    public class ObjectOutputStream : OutputStream
    {
        private readonly OutputStream output;
        /// <summary>
        /// Nothing is written on construction, while Java's ObjectOutputStream writes a stream
        /// header at once; each writeObject writes one whole BinaryFormatter payload, so the bytes
        /// are BinaryFormatter's format, not Java serialization.
        /// </summary>
        public ObjectOutputStream(OutputStream output) { this.output = output; }
        public override void write(int b) { output.write(b); }

        public void writeObject(object obj)
        {
            IO.MemoryStream buffer = new IO.MemoryStream();
            try { new BinaryFormatter().Serialize(buffer, obj); }
            catch (global::System.Runtime.Serialization.SerializationException e) { throw new NotSerializableException(e.Message); }
            byte[] bytes = buffer.ToArray();
            output.write(bytes, 0, bytes.Length);
        }

        public override void flush() { output.flush(); }
        public override void close() { output.close(); }
    }

    public class ObjectInputStream : InputStream
    {
        private readonly InputStream input;
        /// <summary>
        /// No header is read or checked here, unlike Java, which reads it in the constructor and
        /// throws StreamCorruptedException there; a bad stream shows up only at readObject.
        /// </summary>
        public ObjectInputStream(InputStream input) { this.input = input; }
        public override int read() { return input.read(); }
        public override void close() { input.close(); }

        public object readObject()
        {
            try { return new BinaryFormatter().Deserialize(input.asStream()); }
            catch (global::System.Runtime.Serialization.SerializationException e) { throw new StreamCorruptedException(e.Message); }
        }
    }

    [Serializable]
    public class StreamCorruptedException : IOException
    {
        public StreamCorruptedException(string message) : base(message) { }
    }
}
