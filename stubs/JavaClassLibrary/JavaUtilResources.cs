// Stand-in for java.util.ResourceBundle, java.util.Properties and java.util.regex as 007
// calls them. getBundle(name) reads the Java properties file "<name>.properties" from the
// program's folder (AppDomain base directory), then a web application's bin folder
// (RelativeSearchPath), then this assembly's folder; a missing bundle or key throws
// MissingResourceException, as in Java. Java's properties syntax is read: '#'/'!' comments,
// '=', ':' or blank separators, '\' line continuations and \t \n \uXXXX escapes (ISO-8859-1).
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace java.util
{
    public class Properties : Hashtable
    {
        public string getProperty(string key) { return get(key) as string; }

        public void load(TextReader reader)
        {
            string logical = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string trimmed = line.TrimStart(' ', '\t', '\f');
                if (logical == null && (trimmed.Length == 0 || trimmed[0] == '#' || trimmed[0] == '!')) continue;
                logical = (logical ?? "") + trimmed;
                if (endsWithContinuation(logical)) { logical = logical.Substring(0, logical.Length - 1); continue; }
                parse(logical);
                logical = null;
            }
            if (logical != null) parse(logical);
        }

        private static bool endsWithContinuation(string s)
        {
            int slashes = 0;
            for (int i = s.Length - 1; i >= 0 && s[i] == '\\'; i--) slashes++;
            return slashes % 2 == 1;
        }

        private void parse(string line)
        {
            int i = 0;
            StringBuilder key = new StringBuilder();
            while (i < line.Length && "=: \t\f".IndexOf(line[i]) < 0) i = unescape(line, i, key);
            while (i < line.Length && " \t\f".IndexOf(line[i]) >= 0) i++;
            if (i < line.Length && (line[i] == '=' || line[i] == ':')) i++;
            while (i < line.Length && " \t\f".IndexOf(line[i]) >= 0) i++;
            StringBuilder value = new StringBuilder();
            while (i < line.Length) i = unescape(line, i, value);
            put(key.ToString(), value.ToString());
        }

        private static int unescape(string s, int i, StringBuilder into)
        {
            char c = s[i++];
            if (c != '\\' || i >= s.Length) { into.Append(c); return i; }
            c = s[i++];
            switch (c)
            {
                case 't': into.Append('\t'); break;
                case 'n': into.Append('\n'); break;
                case 'r': into.Append('\r'); break;
                case 'f': into.Append('\f'); break;
                case 'u':
                    if (i + 4 > s.Length) throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
                    // A non-hex digit makes Convert throw FormatException, while Java throws
                    // IllegalArgumentException for it.
                    into.Append((char)Convert.ToInt32(s.Substring(i, 4), 16));
                    i += 4;
                    break;
                default: into.Append(c); break;
            }
            return i;
        }
    }

    public class ResourceBundle
    {
        private readonly Properties properties;
        private readonly string name;

        private ResourceBundle(string name, Properties properties) { this.name = name; this.properties = properties; }

        /// <summary>The first of the program's folders that holds the relative path, or null.</summary>
        internal static string findFile(string relativePath)
        {
            string[] folders =
            {
                AppDomain.CurrentDomain.BaseDirectory,
                AppDomain.CurrentDomain.RelativeSearchPath,
                Path.GetDirectoryName(typeof(ResourceBundle).Assembly.Location),
            };
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder)) continue;
                foreach (string dir in folder.Split(';'))
                {
                    if (dir.Length == 0) continue;
                    string path = Path.Combine(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir)), relativePath.Replace('/', Path.DirectorySeparatorChar));
                    if (File.Exists(path)) return path;
                }
            }
            return null;
        }

        public static ResourceBundle getBundle(string baseName)
        {
            // Only the base-name file is sought; Java first tries locale-suffixed files such as
            // name_fr.properties and searches the class path.
            string path = findFile(baseName.Replace('.', '/') + ".properties");
            if (path == null)
                throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + global::System.Globalization.CultureInfo.CurrentCulture.Name, baseName, "");
            Properties properties = new Properties();
            using (StreamReader reader = new StreamReader(path, Encoding.GetEncoding("ISO-8859-1")))
            {
                properties.load(reader);
            }
            return new ResourceBundle(baseName, properties);
        }

        public string getString(string key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            string value = properties.getProperty(key);
            if (value == null)
                throw new MissingResourceException("Can't find resource for bundle java.util.PropertyResourceBundle, key " + key, name, key);
            return value;
        }
    }
}

namespace java.util.regex
{
    public sealed class Pattern
    {
        private readonly Regex regex;
        /// <summary>
        /// The pattern uses .NET regular-expression syntax, so Java-only constructs such as
        /// possessive quantifiers are rejected or read differently.
        /// </summary>
        private Pattern(string pattern) { regex = new Regex(pattern); }

        public static Pattern compile(string pattern)
        {
            try { return new Pattern(pattern); }
            catch (ArgumentException e) { throw new PatternSyntaxException(e.Message); }
        }

        public Matcher matcher(java.lang.CharSequence input) { return new Matcher(regex, input.ToString()); }
        public Matcher matcher(string input) { return new Matcher(regex, input); }
    }

    public sealed class Matcher
    {
        private readonly Regex regex;
        private readonly string input;
        private Match match;

        internal Matcher(Regex regex, string input) { this.regex = regex; this.input = input; }

        public bool find()
        {
            match = match == null ? regex.Match(input) : match.NextMatch();
            return match.Success;
        }
    }

    [Serializable]
    public class PatternSyntaxException : java.lang.IllegalArgumentException
    {
        public PatternSyntaxException(string message) : base(message) { }
    }
}
