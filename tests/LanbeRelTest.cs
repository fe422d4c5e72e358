/*
 * Tests for the GCM disc-image reader and the Help formatting helpers. Each test writes a
 * TestImage, or a byte-edited copy of one, into its own temporary directory and opens it with GCM.
 * It then checks the parsed headers, the TOC, the banner, extracted files, cropping, hashes and
 * wiped-byte counts against values the test image places at known offsets. Each test closes its
 * GCM objects before Dispose deletes the directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using LanbeRel;
using Xunit;

namespace GCManager.Tests
{
	public class LanbeRelTest : IDisposable
	{
		/// <summary>
		/// Every test instance gets a fresh random directory under the system temp path, so tests
		/// never share image files.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public LanbeRelTest()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// Recursive delete removes the images and every file extracted during the test.
			Directory.Delete(dir, true);
		}

		private GCM Open(TestImage image, string name)
		{
			return new GCM(image.Write(dir, name));
		}

		/// <summary>
		/// Takes raw bytes so a test can alter the image before GCM reads it.
		/// </summary>
		private GCM Open(byte[] bytes, string name)
		{
			File.WriteAllBytes(Path.Combine(dir, name), bytes);
			return new GCM(Path.Combine(dir, name));
		}

		/// <summary>
		/// Reflected CRC-32 with polynomial 0xEDB88320, initial value and final xor 0xFFFFFFFF,
		/// printed as eight lowercase hex digits to match GetFileHash; empty input gives
		/// "00000000".
		/// </summary>
		private static string Crc32(byte[] bytes)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (~crc).ToString("x8");
		}

		[Fact]
		public void OpeningAnImageReadsItsParts()
		{
			TestImage image = new TestImage();
			// The asserts below expect DiscNumber to be this byte plus one (1 gives 2), while
			// Version comes back unchanged.
			image.Disc = 1;
			image.Version = 2;
			byte[] bytes = image.Bytes();
			// One pixel in the other RGB5A3 form: x 5, y 6 is pixel 9 of the 4x4 tile at column 1, row 1.
			int pixel = image.FileOffsets["opening.bnr"] + 0x20 + ((1 * 24 + 1) * 16 + 2 * 4 + 1) * 2;
			// 0x3A5C has its top bit clear, so it is the 4-bit form: alpha 3 gives 0x60, and red
			// A, green 5, blue C give 0xA0, 0x50, 0xC0 (each nibble times 16).
			bytes[pixel] = 0x3A;
			bytes[pixel + 1] = 0x5C;
			GCM gcm = Open(bytes, "game.gcm");

			Assert.Equal("GTS", gcm.Boot.GameID);
			Assert.Equal("E", gcm.Boot.GameRegion);
			Assert.Equal("01", gcm.Boot.CompanyCode);
			Assert.Equal(2, gcm.Boot.DiscNumber);
			Assert.Equal(2, gcm.Boot.Version);
			Assert.Equal("Test Game", gcm.Boot.GameName);
			Assert.Equal("2003/04/05", gcm.AppLdr.Date);
			Assert.Equal(0x140, gcm.AppLdr.Length);
			Assert.Equal(0x4000, gcm.DOL.Pointer);
			Assert.Equal(0x300, gcm.DOL.Length);

			// Entries come back sorted by full name, not in fst.bin order, and include the root
			// and the directory, which end in a backslash.
			Assert.Equal(new[] { "\\", "\\data.bin", "\\docs\\", "\\docs\\notes.txt", "\\docs\\readme.txt", "\\opening.bnr" },
				gcm.TOC.files.Select(f => f.FullName));
			// Only the four real files count, not the root or the docs directory.
			Assert.Equal(4, gcm.TOC.FileCount);
			Assert.Equal("\\docs\\readme.txt", gcm.TOC.GetFileByName("README.TXT").FullName);
			GCFile notes = gcm.TOC.GetFileByFullPath("\\docs\\notes.txt");
			Assert.Equal(image.FileOffsets["notes.txt"], notes.Pointer);
			Assert.Equal(TestImage.Notes.Length, notes.Length);
			// A full-path lookup does not match a bare name that sits in another directory; it
			// gives null.
			Assert.Null(gcm.TOC.GetFileByFullPath("\\notes.txt"));

			// Banner strings are fixed-width fields padded with NULs.
			Assert.Equal("Test Game", gcm.BNR.ShortTitle.TrimEnd('\0'));
			Assert.Equal("Maker 01", gcm.BNR.ShortMaker.TrimEnd('\0'));
			Assert.Equal("Test Game (long title)", gcm.BNR.LongTitle.TrimEnd('\0'));
			Bitmap banner = (Bitmap)gcm.BNR.BNRImage;
			// Every other pixel keeps the default 0xFC00, whose top bit selects the 5-bit form:
			// red 0x1F shifted left by 3 gives 0xF8, fully opaque.
			Assert.Equal(Color.FromArgb(255, 0xF8, 0, 0).ToArgb(), banner.GetPixel(0, 0).ToArgb());
			Assert.Equal(Color.FromArgb(0x60, 0xA0, 0x50, 0xC0).ToArgb(), banner.GetPixel(5, 6).ToArgb());
			// The mirrored coordinate stays default, which shows x and y are not swapped.
			Assert.Equal(Color.FromArgb(255, 0xF8, 0, 0).ToArgb(), banner.GetPixel(6, 5).ToArgb());
			gcm.Close();

			GameListDriver.Answer(System.Windows.Forms.DialogResult.OK);
			Assert.Throws<FileNotFoundException>(() => new GCM(Path.Combine(dir, "missing.gcm")));
		}

		[Fact]
		public void WriteSingleFileWritesExactlyTheFilesBytes()
		{
			TestImage image = new TestImage();
			GCM gcm = Open(image, "game.gcm");
			// Paths are given relative to the root, without a leading backslash.
			gcm.WriteSingleFile("docs\\readme.txt", Path.Combine(dir, "readme.txt"));
			gcm.WriteSingleFile("data.bin", Path.Combine(dir, "data.bin"));
			gcm.Close();
			Assert.Equal(image.Readme, File.ReadAllBytes(Path.Combine(dir, "readme.txt")));
			Assert.Equal(TestImage.DataBin(), File.ReadAllBytes(Path.Combine(dir, "data.bin")));
		}

		[Fact]
		public void WriteFSTListsTheSystemFilesAndEveryEntry()
		{
			GCM gcm = Open(new TestImage(), "game.gcm");
			gcm.WriteFST(Path.Combine(dir, "fst.txt"));
			gcm.Close();
			// Directory lines show no position: the root's length is the entry count (6), and
			// docs's is the index just past its last child (5). File offsets step by 0x800
			// boundaries, for example 0x8000 + 6496 rounds up to 0xA000.
			Assert.Equal(new[] {
				"pos:00000000 len:      1088 boot.bin",
				"pos:00000440 len:      8192 bi2.bin",
				"pos:00002440 len:       320 appldr.bin",
				"pos:00004000 len:       768 default.dol",
				"pos:00005000 len:       120 fst.bin",
				"             len:         6 \\",
				"pos:0000b000 len:      6144 \\data.bin",
				"             len:         5 \\docs\\",
				"pos:0000a800 len:        84 \\docs\\notes.txt",
				"pos:0000a000 len:       300 \\docs\\readme.txt",
				"pos:00008000 len:      6496 \\opening.bnr" },
				File.ReadAllLines(Path.Combine(dir, "fst.txt")));
		}

		[Fact]
		public void TheCroppedImageHoldsTheSameGame()
		{
			// Covers both layouts: the DOL at 0x4000 outside the FST, and the DOL listed as an FST
			// file.
			foreach (bool dolInFst in new[] { false, true })
			{
				TestImage image = new TestImage();
				image.DolInFst = dolInFst;
				GCM gcm = Open(image, dolInFst + ".gcm");
				string cropped = Path.Combine(dir, dolInFst + "-cropped.gcm");
				gcm.WriteCroppedImage(cropped);
				int size = gcm.GetCroppedSize();
				byte[] hash = gcm.GetGameHash();
				gcm.Close();

				Assert.Equal(size, new FileInfo(cropped).Length);
				// The apploader, 0x140 bytes at 0x2440, must sit unchanged at the same offset in
				// the cropped image.
				Assert.Equal(image.Bytes().Skip(0x2440).Take(0x140), File.ReadAllBytes(cropped).Skip(0x2440).Take(0x140));
				GCM small = new GCM(cropped);
				Assert.Equal("GTS", small.Boot.GameID);
				Assert.Equal("2003/04/05", small.AppLdr.Date);
				byte[] dol = new byte[0x300];
				// Reads through the cropped image's own DOL pointer, which the cropping may have
				// moved.
				small.readBytes(dol, small.DOL.Pointer);
				Assert.Equal(TestImage.Dol(), dol);
				// An equal game hash shows the hash covers content, not placement.
				Assert.Equal(hash, small.GetGameHash());
				small.WriteSingleFile("docs\\readme.txt", Path.Combine(dir, "readme.txt"));
				small.WriteSingleFile("opening.bnr", Path.Combine(dir, "opening.bnr"));
				small.Close();
				Assert.Equal(image.Readme, File.ReadAllBytes(Path.Combine(dir, "readme.txt")));
				Assert.Equal(image.Banner(), File.ReadAllBytes(Path.Combine(dir, "opening.bnr")));
			}
		}

		[Fact]
		public void TheGameHashIgnoresTheGapsAndTheFileHashDoesNot()
		{
			TestImage image = new TestImage();
			byte[] bytes = image.Bytes();
			byte[] gapFilled = (byte[])bytes.Clone();
			// This byte lies in the zero padding after the 0x1960-byte banner, before the next
			// file at 0xA000.
			gapFilled[image.FileOffsets["opening.bnr"] + 0x1960 + 5] = 0xFF;
			// Bytes() reads Readme on every call, so this yields an image with one changed file
			// byte.
			image.Readme[0] = (byte)'r';
			byte[] fileChanged = image.Bytes();

			GCM gcm = Open(bytes, "game.gcm");
			GCM gap = Open(gapFilled, "gap.gcm");
			GCM changed = Open(fileChanged, "changed.gcm");
			Assert.Equal(gcm.GetGameHash(), gap.GetGameHash());
			Assert.NotEqual(gcm.GetGameHash(), changed.GetGameHash());

			string crc, md5, sha1;
			gcm.GetFileHash(out crc, out md5, out sha1);
			Assert.Equal(Crc32(bytes), crc);
			Assert.Equal(TestImage.Hex(MD5.Create().ComputeHash(bytes)), md5);
			Assert.Equal(TestImage.Hex(SHA1.Create().ComputeHash(bytes)), sha1);
			gap.GetFileHash(out crc, out md5, out sha1);
			Assert.Equal(Crc32(gapFilled), crc);
			Assert.Equal(TestImage.Hex(MD5.Create().ComputeHash(gapFilled)), md5);
			gcm.Close();
			gap.Close();
			changed.Close();
		}

		[Fact]
		public void GetWipedByteCountCountsTheZerosOutsideTheFiles()
		{
			foreach (bool dolInFst in new[] { false, true })
			{
				TestImage image = new TestImage();
				image.DolInFst = dolInFst;
				byte[] bytes = image.Bytes();
				// A non-zero byte in the gap between the apploader end (0x2580) and the DOL area.
				bytes[0x3000] = 1;
				GCM gcm = Open(bytes, dolInFst + ".gcm");

				// Outside: every byte after the apploader, up to the end of the image, that is not
				// in the DOL, fst.bin or a file.
				bool[] inside = new bool[bytes.Length];
				Action<long, long> mark = (from, length) => { for (long i = from; i < from + length; i++) inside[i] = true; };
				mark(0, 0x2580);
				mark(gcm.DOL.Pointer, 0x300);
				mark(0x5000, gcm.TOC.Length);
				// Only file entries occupy data; directory entries are skipped.
				foreach (GCFile f in gcm.TOC.files.Where(f => f.ID == TOC.FILE_ID))
					mark(f.Pointer, f.Length);
				int outside = inside.Count(b => !b);
				int zeros = Enumerable.Range(0, bytes.Length).Count(i => !inside[i] && bytes[i] == 0);

				int total;
				Assert.Equal(zeros, gcm.GetWipedByteCount(out total));
				Assert.Equal(outside, total);
				// The only non-zero outside bytes are the trailing 0x800 bytes of 0x5A and the
				// byte set at 0x3000.
				Assert.Equal(outside - 0x800 - 1, zeros);
				gcm.Close();
			}
		}

		[Fact]
		public void HelpFormatsAndComparesAsTheListingNeeds()
		{
			// Widths follow the type: byte 2, int 8, long 16 digits, lowercase, with negatives in
			// two's complement.
			Assert.Equal("0a", Help.ToHex((byte)0x0A));
			Assert.Equal("ff", Help.ToHex((byte)0xFF));
			Assert.Equal("1234abcd", Help.ToHex(0x1234ABCD));
			Assert.Equal("ffffffff", Help.ToHex(-1));
			Assert.Equal("00000001000000ff", Help.ToHex(0x1000000FFL));
			Assert.Equal("00ff10", Help.ToHex(new byte[] { 0x00, 0xFF, 0x10 }));

			Assert.Equal(0, Help.CompareStringIgnoreCase("Opening.BNR", "opening.bnr"));
			Assert.True(Help.CompareStringIgnoreCase("abc", "ABD") < 0);
			Assert.True(Help.CompareStringIgnoreCase("Zed", "alpha") > 0);
			// A string that is a prefix of another sorts first, with exactly -1 or 1.
			Assert.Equal(-1, Help.CompareStringIgnoreCase("docs", "docs\\"));
			Assert.Equal(1, Help.CompareStringIgnoreCase("docs\\a", "DOCS"));

			Assert.Equal("00042", Help.LPad(42, '0', 5));
			Assert.Equal("   6144", Help.LPad(6144L, ' ', 7));
			// Longer input is returned unchanged, not truncated.
			Assert.Equal("toolong", Help.LPad("toolong", ' ', 3));
		}
	}
}
