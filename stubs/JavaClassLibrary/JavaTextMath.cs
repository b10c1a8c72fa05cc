// Stand-in for java.text SimpleDateFormat / DecimalFormat / ParseException and java.math
// BigDecimal / RoundingMode as 007 calls them. SimpleDateFormat.parse follows Java's default
// lenient parsing of numeric patterns (y M d H m s and literals): it reads a prefix of the
// text, out-of-range fields roll over, and text that does not fit throws ParseException.
// BigDecimal is an exact decimal over System.Numerics.BigInteger; new BigDecimal(double) takes
// the double's exact binary value, as in Java.
using System;
using System.Globalization;
using System.Numerics;

namespace java.text
{
    [Serializable]
    public class ParseException : java.lang.Exception
    {
        /// <summary>
        /// The error offset is dropped here, whereas Java's ParseException keeps it for
        /// getErrorOffset.
        /// </summary>
        public ParseException(string message, int errorOffset) : base(message) { }
    }

    public class SimpleDateFormat
    {
        private readonly string pattern;

        public SimpleDateFormat(string pattern) { this.pattern = pattern; }

        public java.util.Date parse(string text)
        {
            if (text == null) throw new java.lang.NullPointerException();
            long year = 1970, month = 1, day = 1, hour = 0, minute = 0, second = 0;
            int pos = 0, i = 0;
            while (i < pattern.Length)
            {
                char letter = pattern[i];
                int count = 1;
                while (i + count < pattern.Length && pattern[i + count] == letter) count++;
                // A quote in the pattern is matched as a literal character of the text, while
                // Java's quotes only delimit literal text.
                if (!char.IsLetter(letter) || letter == '\'')
                {
                    for (int k = 0; k < count; k++, pos++)
                        if (pos >= text.Length || text[pos] != letter) throw unparseable(text, pos);
                    i += count;
                    continue;
                }
                bool abutting = i + count < pattern.Length && char.IsLetter(pattern[i + count]);
                int start = pos;
                bool negative = false;
                if (!abutting && pos < text.Length && text[pos] == '-' && letter == 'y') { negative = true; pos++; }
                int digitsStart = pos;
                while (pos < text.Length && char.IsDigit(text[pos]) && (!abutting || pos - digitsStart < count)) pos++;
                if (pos == digitsStart) throw unparseable(text, start);
                long value = long.Parse(text.Substring(digitsStart, pos - digitsStart), CultureInfo.InvariantCulture);
                if (negative) value = -value;
                switch (letter)
                {
                    // A two-digit year always becomes 2000 to 2099 here; Java places it within 80
                    // years before and 20 years after the format's creation.
                    case 'y': year = (count <= 2 && pos - digitsStart == 2) ? 2000 + value : value; break;
                    case 'M': month = value; break;
                    case 'd': day = value; break;
                    case 'H': hour = value; break;
                    case 'm': minute = value; break;
                    case 's': second = value; break;
                    // Other pattern letters throw only when parse meets them; Java accepts its
                    // other pattern letters and rejects unknown ones in the constructor.
                    default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + letter + "'");
                }
                i += count;
            }
            // lenient: fields out of range roll over into the next
            DateTime date = new DateTime((int)Math.Max(1, Math.Min(9999, year)), 1, 1, 0, 0, 0, DateTimeKind.Utc);
            try
            {
                date = date.AddMonths((int)(month - 1)).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw unparseable(text, 0);
            }
            // The fields are taken as UTC, whereas Java's SimpleDateFormat reads them in the
            // default time zone.
            return new java.util.Date((date.Ticks - 621355968000000000L) / 10000);
        }

        private static ParseException unparseable(string text, int pos)
        {
            return new ParseException("Unparseable date: \"" + text + "\"", pos);
        }
    }

    /// <summary>Formats with a pattern of '#'/'0' digits and an optional fraction, rounding
    /// half-even as Java does.</summary>
    public class DecimalFormat
    {
        private readonly int minInteger, minFraction, maxFraction;

        /// <summary>
        /// Only '0', '#' and one '.' are read; grouping separators, prefixes and suffixes in the
        /// pattern are not applied as Java's DecimalFormat applies them.
        /// </summary>
        public DecimalFormat(string pattern)
        {
            int dot = pattern.IndexOf('.');
            string integer = dot < 0 ? pattern : pattern.Substring(0, dot);
            string fraction = dot < 0 ? "" : pattern.Substring(dot + 1);
            minInteger = integer.Split('0').Length - 1;
            minFraction = fraction.Split('0').Length - 1;
            maxFraction = fraction.Length;
        }

        public string format(double number)
        {
            if (double.IsNaN(number)) return "\uFFFD";
            if (double.IsInfinity(number)) return number > 0 ? "\u221E" : "-\u221E";
            java.math.BigDecimal value = new java.math.BigDecimal(java.lang.Double.toString(number)).setScale(maxFraction, java.math.RoundingMode.HALF_EVEN);
            string plain = value.toPlainString();
            bool negative = plain.StartsWith("-");
            if (negative) plain = plain.Substring(1);
            int dot = plain.IndexOf('.');
            string integer = dot < 0 ? plain : plain.Substring(0, dot);
            string fraction = dot < 0 ? "" : plain.Substring(dot + 1);
            fraction = fraction.TrimEnd('0');
            if (fraction.Length < minFraction) fraction = fraction.PadRight(minFraction, '0');
            integer = integer.TrimStart('0');
            if (integer.Length < minInteger) integer = integer.PadLeft(minInteger, '0');
            if (integer.Length == 0 && fraction.Length == 0) integer = "0";
            string result = integer + (fraction.Length > 0 ? "." + fraction : "");
            // A negative number that rounds to zero loses its sign here; Java's DecimalFormat
            // prints it with the minus, for example -0.
            return negative && result.Trim('0', '.').Length > 0 ? "-" + result : result;
        }
    }
}

namespace java.math
{
    public enum RoundingMode { UP, DOWN, CEILING, FLOOR, HALF_UP, HALF_DOWN, HALF_EVEN, UNNECESSARY }

    [Serializable]
    public class BigDecimal : java.lang.Object
    {
        private readonly BigInteger unscaled;
        private readonly int scale;

        private BigDecimal(BigInteger unscaled, int scale) { this.unscaled = unscaled; this.scale = scale; }

        public BigDecimal(string value)
        {
            if (value == null) throw new java.lang.NullPointerException();
            string s = value;
            int exponent = 0;
            int e = s.IndexOfAny(new[] { 'e', 'E' });
            if (e >= 0)
            {
                if (!int.TryParse(s.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out exponent)) throw new java.lang.NumberFormatException();
                s = s.Substring(0, e);
            }
            int dot = s.IndexOf('.');
            string digits = dot < 0 ? s : s.Remove(dot, 1);
            if (digits.Length == 0 || digits == "-" || digits == "+" || !BigInteger.TryParse(digits, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out unscaled))
                throw new java.lang.NumberFormatException();
            scale = (dot < 0 ? 0 : s.Length - dot - 1) - exponent;
        }

        /// <summary>The exact value of the double's binary representation.</summary>
        public BigDecimal(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) throw new java.lang.NumberFormatException("Infinite or NaN");
            long bits = BitConverter.DoubleToInt64Bits(value);
            int exponent = (int)((bits >> 52) & 0x7FF);
            long mantissa = bits & 0xFFFFFFFFFFFFFL;
            if (exponent == 0) exponent = 1; else mantissa |= 1L << 52;
            exponent -= 1075;
            while (mantissa != 0 && (mantissa & 1) == 0 && exponent < 0) { mantissa >>= 1; exponent++; }
            BigInteger m = mantissa;
            if (bits < 0) m = -m;
            if (exponent >= 0) { unscaled = m * BigInteger.Pow(2, exponent); scale = 0; }
            else { unscaled = m * BigInteger.Pow(5, -exponent); scale = -exponent; }
        }

        public BigDecimal add(BigDecimal other)
        {
            int s = Math.Max(scale, other.scale);
            return new BigDecimal(rescaled(s) + other.rescaled(s), s);
        }

        private BigInteger rescaled(int newScale)
        {
            return newScale >= scale ? unscaled * BigInteger.Pow(10, newScale - scale) : unscaled / BigInteger.Pow(10, scale - newScale);
        }

        public BigDecimal setScale(int newScale, RoundingMode mode)
        {
            if (newScale >= scale) return new BigDecimal(rescaled(newScale), newScale);
            BigInteger divisor = BigInteger.Pow(10, scale - newScale);
            BigInteger remainder;
            BigInteger quotient = BigInteger.DivRem(unscaled, divisor, out remainder);
            if (!remainder.IsZero)
            {
                int sign = unscaled.Sign;
                int half = (BigInteger.Abs(remainder) * 2).CompareTo(divisor);
                bool up;
                switch (mode)
                {
                    case RoundingMode.UP: up = true; break;
                    case RoundingMode.DOWN: up = false; break;
                    case RoundingMode.CEILING: up = sign > 0; break;
                    case RoundingMode.FLOOR: up = sign < 0; break;
                    case RoundingMode.HALF_UP: up = half >= 0; break;
                    case RoundingMode.HALF_DOWN: up = half > 0; break;
                    case RoundingMode.HALF_EVEN: up = half > 0 || (half == 0 && !quotient.IsEven); break;
                    default: throw new java.lang.ArithmeticException("Rounding necessary");
                }
                if (up) quotient += sign;
            }
            return new BigDecimal(quotient, newScale);
        }

        public string toPlainString()
        {
            string digits = BigInteger.Abs(unscaled).ToString(CultureInfo.InvariantCulture);
            string sign = unscaled.Sign < 0 ? "-" : "";
            if (scale <= 0) return sign + digits + (unscaled.IsZero ? "" : new string('0', -scale));
            if (digits.Length <= scale) digits = digits.PadLeft(scale + 1, '0');
            return sign + digits.Substring(0, digits.Length - scale) + "." + digits.Substring(digits.Length - scale);
        }

        public override bool equals(object o) { return o is BigDecimal && ((BigDecimal)o).scale == scale && ((BigDecimal)o).unscaled == unscaled; }
        public override int hashCode() { return 31 * unscaled.GetHashCode() + scale; }
        /// <summary>
        /// Always plain notation here; Java's toString switches to exponent notation for negative
        /// scales or very small values.
        /// </summary>
        public override string toString() { return toPlainString(); }
    }
}
