/*
 * Replaces accented Latin letters with plain ASCII letters. Every other character is left
 * unchanged, and null input returns null.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.common
{
	public class AsciiUtils : java.lang.Object
	{
		/// <summary>
		/// Aligned by position with UNICODE: both strings hold 60 characters, and the letter at
		/// index k here replaces the one at index k there.
		/// </summary>
		private const string PLAIN_ASCII = "AaEeIiOoUuAaEeIiOoUuYyAaEeIiOoUuYyAaOoNnAaEeIiOoUuYyAaCcOoUu";

		private const string UNICODE = "ÀàÈèÌìÒòÙùÁáÉéÍíÓóÚúÝýÂâÊêÎîÔôÛûŶŷÃãÕõÑñÄäËëÏïÖöÜüŸÿÅåÇçŐőŰű";

		[LineNumberTable(new byte[]
		{
			159,
			173,
			104,
			102,
			103,
			103,
			104,
			109,
			104,
			184,
			232,
			57,
			232,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string convertNonAscii(string s)
		{
			if (s == null)
			{
				return null;
			}

			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			for (int i = 0, length = s.Length; i < length; i++)
			{
				int charCode = (int)s[i];
				// Example: 'é' is found at index 13 of UNICODE, so PLAIN_ASCII[13], which is 'e',
				// is appended.
				int unicodeIndex = UNICODE.IndexOf((char)charCode);
				if (unicodeIndex > -1)
				{
					stringBuilder.append(PLAIN_ASCII[unicodeIndex]);
				}
				else
				{
					stringBuilder.append((char)charCode);
				}
			}

			return stringBuilder.toString();
		}

		[LineNumberTable(27)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private AsciiUtils()
		{
		}
	}
}
