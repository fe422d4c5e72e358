/*
 * Static helpers that turn raw bytes into strings, compare names, format hex and pad text; TOC
 * uses them to name, sort and list entries.
 */
using System;

namespace LanbeRel
{
	public class Help
	{
		/// <summary>
		/// Returns the text from start up to the first zero byte before stop, or null if that range
		/// has no zero byte.
		/// </summary>
		public static string getNullTerminatedString(byte[] b, int start, int stop)
		{
			for(int i = start; i < stop; i++)
			{
				if(b[i] == 0)
				{
					return NewString(b, start, i - start);
				}
			}
			return null;
		}

		public static string NewString(Byte[] b, int start, int length)
		{
			// Each byte becomes one char with the same value, so bytes above 0x7F are not decoded
			// as a multi-byte encoding.
			Char[] cBytes = new Char[length];
			Array.Copy(b, start, cBytes, 0, length);
			return new string(cBytes);
		}

		/* char by char */		
		public static int CompareStringIgnoreCase(string a, string b)
		{
			// Only ASCII A to Z are folded to lowercase. The result is the gap between the first
			// differing chars, so "abc" against "ABD" gives -1; if one string is a prefix of the
			// other, the shorter one sorts first.
			int lenA = a.Length;
			int lenB = b.Length;
			int len = 0;

			if (lenA > lenB)
			{
				len = lenB;
			} else
			{
				len = lenA;
			}
			char[] aa = a.ToCharArray();
			char[] bb = b.ToCharArray();
			char ca;
			char cb;
			for (int i = 0; i < len; i++)
			{
				ca = aa[i];
				cb = bb[i];
				if (ca != cb)
				{
					ca = Help.ToLowerCase(ca);
					cb = Help.ToLowerCase(cb);
					if (ca != cb)
						return ca - cb;
				}
			}
			if (lenA == lenB) return 0;
			else if (lenA == len) return -1;
			return 1;
		}

		public static char ToLowerCase(char a)
		{
			if (a >= 0x41 && a <= 0x5A)
				return (char)(a + 0x20);
			return a;
		}

		public static string GetHexChar(byte b)
		{
			if (b >= 0x00 && b <= 0x09)
			{
				return b.ToString();
			}
			// Values 10 to 15 map to lowercase 'a' to 'f'.
			return ((char)(b + 0x61 - 0x0a)).ToString();
		}

		public static string ToHex(byte b)
		{
			return Help.GetHexChar((byte)((b >> 4) & 0xF)) + Help.GetHexChar((byte)(b & 0xF));
		}

		public static string ToHex(byte[] b)
		{
			string o = "";
			for(int i = 0; i < b.Length; i++)
			{
				o += ToHex(b[i]);
			}
			return o;
		}

		public static string ToHex(int i)
		{
			// The result is always eight digits, high byte first, so 0x1234 gives "00001234".
			return (Help.ToHex((byte)((i >> 24) & 0xFF)) +
				Help.ToHex((byte)((i >> 16) & 0xFF)) +
				Help.ToHex((byte)((i >> 8) & 0xFF)) +
				Help.ToHex((byte)(i & 0xFF)));
		}

		public static string ToHex(long l)
		{
			return ToHex((int)((l >> 32) & 0xFFFFFFFF)) + ToHex((int)(l & 0xFFFFFFFF));
		}

		public static byte[] ToByteArray(char[] c)
		{
			byte[] b = new byte[c.Length];
			for(int i = 0; i < b.Length; i++)
			{
				// Only the low 8 bits of each char are kept.
				b[i] = (byte)c[i];
			}
			return b;
		}

		public static string LPad(int a, char c, int l)
		{
			// The text is padded to at least l chars; longer text comes back unchanged.
			return (a.ToString().PadLeft(l, c));
		}

		public static string LPad(long a, char c, int l)
		{ 
			return (a.ToString().PadLeft(l, c));
		}

		public static string LPad(string a, char c, int l)
		{
			return (a.PadLeft(l, c));
		}
	}
}
