using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GCManager.Tests
{
	/// <summary>
	/// Writes a small disc image in the real layout: boot.bin at 0, bi2.bin at 0x440, the apploader
	/// (0x20 bytes of header, 0x100 of code, 0x20 of trailer) at 0x2440, main.dol at 0x4000,
	/// fst.bin at 0x5000 and from 0x8000 the files opening.bnr, docs\readme.txt, docs\notes.txt and
	/// data.bin, each on a 0x800 boundary with zeros between.
	/// With DolInFst, main.dol is listed as the last of those files and 0x4000 stays zero.
	/// A zero gap of 0x1000 bytes follows the last file; the last 0x800 bytes hold 0x5A.
	/// </summary>
	internal class TestImage
	{
		public string ID = "GTS";
		public char Region = 'E';
		public string Maker = "01";
		/// <summary>
		/// Counts from zero; the reader reports it plus one.
		/// </summary>
		public byte Disc = 0;
		public byte Version = 0;
		public string Name = "Test Game";
		public string Date = "2003/04/05";
		/// <summary>
		/// RGB5A3 with the top bit set: opaque, red 31, green and blue 0.
		/// </summary>
		public int Colour = 0xFC00;
		public bool DolInFst;
		/// <summary>
		/// Held per instance, so a test can change it and call Bytes() again.
		/// </summary>
		public byte[] Readme = Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("Read me first.\n", 20)));

		public static readonly byte[] Notes = Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("Some notes.\n", 7)));

		// Where the files and the gaps between them lie; filled in by Bytes().
		public readonly Dictionary<string, int> FileOffsets = new Dictionary<string, int>();
		/// <summary>
		/// Offset after the last file's 0x800 padding, where the zero gap begins. It is 0xC800 for
		/// the default files.
		/// </summary>
		public int End;

		public static string Hex(byte[] b)
		{
			return BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
		}

		public static byte[] DataBin()
		{
			byte[] b = new byte[256 * 24];
			for (int i = 0; i < b.Length; i++)
				b[i] = (byte)i;
			return b;
		}

		public static byte[] Dol()
		{
			byte[] dol = new byte[0x300];
			BigEndian32(dol, 0, 0x100);
			// The offsets 0, 0x48 and 0x90 hold the first text section's file offset, load address
			// and size. 0x100 plus 0x200 fills the whole 0x300.
			BigEndian32(dol, 0x48, unchecked((int)0x80003100));
			BigEndian32(dol, 0x90, 0x200);
			for (int i = 0; i < 0x200; i++)
				dol[0x100 + i] = (byte)(i * 5 + 2);
			return dol;
		}

		public byte[] Banner()
		{
			byte[] bnr = new byte[0x1960];
			Encoding.ASCII.GetBytes("BNR1").CopyTo(bnr, 0);
			// 96x32 two-byte pixels end at 0x1820, where the text fields begin. The last field
			// ends at 0x1960.
			for (int i = 0; i < 96 * 32; i++)
				BigEndian16(bnr, 0x20 + 2 * i, Colour);
			Text(bnr, 0x1820, 32, Name);
			Text(bnr, 0x1840, 32, "Maker " + Maker);
			Text(bnr, 0x1860, 64, Name + " (long title)");
			Text(bnr, 0x18A0, 64, "Maker " + Maker + " Ltd.");
			Text(bnr, 0x18E0, 128, "A banner made for the tests.");
			return bnr;
		}

		public byte[] Bytes()
		{
			// name, data (null for the directory)
			object[][] files = {
				new object[] { "opening.bnr", Banner() },
				new object[] { "docs", null },
				new object[] { "readme.txt", Readme },
				new object[] { "notes.txt", Notes },
				new object[] { "data.bin", DataBin() },
				new object[] { "main.dol", Dol() } };
			if (!DolInFst)
				Array.Resize(ref files, files.Length - 1);
			MemoryStream names = new MemoryStream();
			MemoryStream fst = new MemoryStream();
			// Root entry: flag 1, and its length is the total entry count.
			WriteEntry(fst, 1, 0, 0, files.Length + 1);
			int pos = 0x8000;
			List<KeyValuePair<int, byte[]>> layout = new List<KeyValuePair<int, byte[]>>();
			foreach (object[] f in files)
			{
				string name = (string)f[0];
				byte[] data = (byte[])f[1];
				int nameOffset = (int)names.Length;
				byte[] n = Encoding.ASCII.GetBytes(name + "\0");
				names.Write(n, 0, n.Length);
				if (data == null)
				{
					// Length 5 is the index past docs and its two children. It holds only for this
					// file order.
					WriteEntry(fst, 1, nameOffset, 0, 5);
					continue;
				}
				WriteEntry(fst, 0, nameOffset, pos, data.Length);
				FileOffsets[name] = pos;
				layout.Add(new KeyValuePair<int, byte[]>(pos, data));
				// Rounds up to the next 0x800: 0x8000 plus 0x1960 gives 0xA000.
				pos = (pos + data.Length + 0x7FF) & ~0x7FF;
			}
			// Names follow all entries, so name offsets count from the start of the string table.
			names.WriteTo(fst);
			byte[] fstBytes = fst.ToArray();

			End = pos;
			// End of the last file, then a 0x1000 zero gap, then 0x800 bytes of 0x5A.
			byte[] img = new byte[pos + 0x1000 + 0x800];
			Encoding.ASCII.GetBytes(ID).CopyTo(img, 0);
			img[3] = (byte)Region;
			Encoding.ASCII.GetBytes(Maker).CopyTo(img, 4);
			img[6] = Disc;
			img[7] = Version;
			BigEndian32(img, 0x1C, unchecked((int)0xC2339F3D));
			Text(img, 0x20, 0x3E0, Name);
			// With DolInFst, the header points at the listed file.
			BigEndian32(img, 0x420, DolInFst ? FileOffsets["main.dol"] : 0x4000);
			BigEndian32(img, 0x424, 0x5000);
			BigEndian32(img, 0x428, fstBytes.Length);
			BigEndian32(img, 0x42C, fstBytes.Length);
			// A nonzero pattern, so a wrong copy or offset shows up.
			for (int i = 0; i < 0x2000; i++)
				img[0x440 + i] = (byte)(i * 7);
			Encoding.ASCII.GetBytes(Date).CopyTo(img, 0x2440);
			BigEndian32(img, 0x2450, unchecked((int)0x81200000));
			BigEndian32(img, 0x2454, 0x100);
			BigEndian32(img, 0x2458, 0x20);
			for (int i = 0; i < 0x120; i++)
				img[0x2460 + i] = (byte)(i * 3 + 1);
			if (!DolInFst)
				Dol().CopyTo(img, 0x4000);
			fstBytes.CopyTo(img, 0x5000);
			foreach (KeyValuePair<int, byte[]> f in layout)
				f.Value.CopyTo(img, f.Key);
			for (int i = pos + 0x1000; i < img.Length; i++)
				img[i] = 0x5A;
			return img;
		}

		public string Write(string dir, string fileName)
		{
			string path = Path.Combine(dir, fileName);
			File.WriteAllBytes(path, Bytes());
			return path;
		}

		private static void WriteEntry(Stream s, byte flag, int nameOffset, int ptr, int len)
		{
			byte[] e = new byte[12];
			e[0] = flag;
			// The name offset is 24 bits big-endian after the flag byte.
			e[1] = (byte)(nameOffset >> 16);
			e[2] = (byte)(nameOffset >> 8);
			e[3] = (byte)nameOffset;
			BigEndian32(e, 4, ptr);
			BigEndian32(e, 8, len);
			s.Write(e, 0, 12);
		}

		private static void Text(byte[] b, int at, int size, string s)
		{
			byte[] t = Encoding.ASCII.GetBytes(s);
			// At most size - 1 bytes are copied into a zeroed buffer, so a zero always ends the
			// field.
			Array.Copy(t, 0, b, at, Math.Min(t.Length, size - 1));
		}

		private static void BigEndian16(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 8);
			b[at + 1] = (byte)v;
		}

		private static void BigEndian32(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}
}
