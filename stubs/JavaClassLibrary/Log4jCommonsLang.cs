// Stand-in for Apache log4j 1.x (Logger, Level, Priority) and Apache Commons Lang 2.x
// (StringEscapeUtils) as 007 calls them. log4j: 007 ships no log4j configuration, so, as
// log4j does with no appender, nothing reaches the console; each event is written to
// System.Diagnostics.Trace ("LEVEL logger - message"), where a trace listener configured in
// the program's .config file can collect it. StringEscapeUtils escapes as Commons Lang 2 does:
// escapeHtml with the HTML 4.0 entity names and &#n; for other non-ASCII characters,
// escapeXml with the five XML entities and &#n; above 0x7F.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace org.apache.log4j
{
    public class Priority
    {
        public static readonly Priority INFO = Level.INFO;
        public static readonly Priority ERROR = Level.ERROR;
        private readonly string name;
        internal Priority(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    /// <summary>
    /// Only INFO and ERROR exist here, while log4j's Level also defines levels such as DEBUG, WARN,
    /// FATAL, ALL and OFF.
    /// </summary>
    public class Level : Priority
    {
        public static new readonly Level INFO = new Level("INFO");
        public static new readonly Level ERROR = new Level("ERROR");
        private Level(string name) : base(name) { }
    }

    public class Logger
    {
        /// <summary>
        /// Loggers are kept by exact name in a flat table; unlike log4j's dotted-name hierarchy, no
        /// logger is a parent or child of another here.
        /// </summary>
        private static readonly Dictionary<string, Logger> loggers = new Dictionary<string, Logger>();
        private readonly string name;
        private Logger(string name) { this.name = name; }

        public static Logger getLogger(string name)
        {
            lock (loggers)
            {
                Logger logger;
                if (!loggers.TryGetValue(name, out logger)) loggers[name] = logger = new Logger(name);
                return logger;
            }
        }

        public static Logger getLogger(java.lang.Class clazz) { return getLogger(clazz.getName()); }
        public static Logger getLogger(Type type) { return getLogger(type.FullName); }

        public void log(Priority priority, object message) { log(priority, message, null); }

        public void log(Priority priority, object message, Exception t)
        {
            // No level is checked, so every event is written whatever its priority; log4j drops
            // events below the logger's effective level.
            string text = priority + " " + name + " - " + java.lang.String.valueOf(message);
            if (t != null) text += Environment.NewLine + t;
            Trace.WriteLine(text);
        }

        public void info(object message) { log(Level.INFO, message); }
    }
}

namespace org.apache.commons.lang
{
    public static class StringEscapeUtils
    {
        private const string Latin1Names =
            "nbsp iexcl cent pound curren yen brvbar sect uml copy ordf laquo not shy reg macr deg plusmn sup2 sup3 acute micro para middot " +
            "cedil sup1 ordm raquo frac14 frac12 frac34 iquest Agrave Aacute Acirc Atilde Auml Aring AElig Ccedil Egrave Eacute Ecirc Euml " +
            "Igrave Iacute Icirc Iuml ETH Ntilde Ograve Oacute Ocirc Otilde Ouml times Oslash Ugrave Uacute Ucirc Uuml Yacute THORN szlig " +
            "agrave aacute acirc atilde auml aring aelig ccedil egrave eacute ecirc euml igrave iacute icirc iuml eth ntilde ograve oacute " +
            "ocirc otilde ouml divide oslash ugrave uacute ucirc uuml yacute thorn yuml";

        private const string Html40Names =
            "fnof=402 Alpha=913 Beta=914 Gamma=915 Delta=916 Epsilon=917 Zeta=918 Eta=919 Theta=920 Iota=921 Kappa=922 Lambda=923 Mu=924 " +
            "Nu=925 Xi=926 Omicron=927 Pi=928 Rho=929 Sigma=931 Tau=932 Upsilon=933 Phi=934 Chi=935 Psi=936 Omega=937 alpha=945 beta=946 " +
            "gamma=947 delta=948 epsilon=949 zeta=950 eta=951 theta=952 iota=953 kappa=954 lambda=955 mu=956 nu=957 xi=958 omicron=959 " +
            "pi=960 rho=961 sigmaf=962 sigma=963 tau=964 upsilon=965 phi=966 chi=967 psi=968 omega=969 thetasym=977 upsih=978 piv=982 " +
            "bull=8226 hellip=8230 prime=8242 Prime=8243 oline=8254 frasl=8260 weierp=8472 image=8465 real=8476 trade=8482 alefsym=8501 " +
            "larr=8592 uarr=8593 rarr=8594 darr=8595 harr=8596 crarr=8629 lArr=8656 uArr=8657 rArr=8658 dArr=8659 hArr=8660 forall=8704 " +
            "part=8706 exist=8707 empty=8709 nabla=8711 isin=8712 notin=8713 ni=8715 prod=8719 sum=8721 minus=8722 lowast=8727 radic=8730 " +
            "prop=8733 infin=8734 ang=8736 and=8743 or=8744 cap=8745 cup=8746 int=8747 there4=8756 sim=8764 cong=8773 asymp=8776 ne=8800 " +
            "equiv=8801 le=8804 ge=8805 sub=8834 sup=8835 nsub=8836 sube=8838 supe=8839 oplus=8853 otimes=8855 perp=8869 sdot=8901 " +
            "lceil=8968 rceil=8969 lfloor=8970 rfloor=8971 lang=9001 rang=9002 loz=9674 spades=9824 clubs=9827 hearts=9829 diams=9830 " +
            "OElig=338 oelig=339 Scaron=352 scaron=353 Yuml=376 circ=710 tilde=732 ensp=8194 emsp=8195 thinsp=8201 zwnj=8204 zwj=8205 " +
            "lrm=8206 rlm=8207 ndash=8211 mdash=8212 lsquo=8216 rsquo=8217 sbquo=8218 ldquo=8220 rdquo=8221 bdquo=8222 dagger=8224 " +
            "Dagger=8225 permil=8240 lsaquo=8249 rsaquo=8250 euro=8364";

        private static readonly Dictionary<char, string> htmlEntities = buildHtmlEntities();

        private static Dictionary<char, string> buildHtmlEntities()
        {
            Dictionary<char, string> entities = new Dictionary<char, string>
            {
                { '"', "quot" }, { '&', "amp" }, { '<', "lt" }, { '>', "gt" },
            };
            string[] latin1 = Latin1Names.Split(' ');
            for (int i = 0; i < latin1.Length; i++) entities[(char)(160 + i)] = latin1[i];
            foreach (string pair in Html40Names.Split(' '))
            {
                string[] parts = pair.Split('=');
                entities[(char)int.Parse(parts[1])] = parts[0];
            }
            return entities;
        }

        public static string escapeHtml(string str)
        {
            if (str == null) return null;
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                string name;
                if (htmlEntities.TryGetValue(c, out name)) sb.Append('&').Append(name).Append(';');
                else if (c > 0x7F) sb.Append("&#").Append((int)c).Append(';');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static string escapeXml(string str)
        {
            if (str == null) return null;
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"': sb.Append("&quot;"); break;
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '\'': sb.Append("&apos;"); break;
                    default:
                        if (c > 0x7F) sb.Append("&#").Append((int)c).Append(';');
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        public static string unescapeXml(string str)
        {
            if (str == null) return null;
            StringBuilder sb = new StringBuilder(str.Length);
            for (int i = 0; i < str.Length; i++)
            {
                int semi;
                if (str[i] == '&' && (semi = str.IndexOf(';', i + 1)) > i + 1)
                {
                    string entity = str.Substring(i + 1, semi - i - 1);
                    int code = -1;
                    switch (entity)
                    {
                        case "quot": code = '"'; break;
                        case "amp": code = '&'; break;
                        case "lt": code = '<'; break;
                        case "gt": code = '>'; break;
                        case "apos": code = '\''; break;
                        default:
                            if (entity[0] == '#')
                            {
                                bool hex = entity.Length > 1 && (entity[1] == 'x' || entity[1] == 'X');
                                // NumberStyles.HexNumber allows leading and trailing white space,
                                // so a reference like &#x 41; decodes here. Commons Lang parses
                                // the digits with Integer.parseInt, which rejects white space and
                                // leaves the text as it was.
                                if (!int.TryParse(entity.Substring(hex ? 2 : 1), hex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.None, null, out code)) code = -1;
                            }
                            break;
                    }
                    if (code >= 0 && code <= 0xFFFF) { sb.Append((char)code); i = semi; continue; }
                }
                sb.Append(str[i]);
            }
            return sb.ToString();
        }
    }
}
