using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;

namespace LanbeRel
{
	/// <summary>
	/// Provides a class representation of a disc image file.
	/// </summary>
	public class GCM
	{
		// Constantly declared values.
		public const int CACHE_SIZE = 0x100000;
		public const int MAX_FILE_SIZE = 0x570ae780;
		public const int BYTES_PER_SECTOR = 0x800;

		// Private variables.
		private FileStream input;

		// Class objects for each section of the image.
		private Boot boot;
		private Bi2 bi2;
		private AppLdr appldr;
		private TOC toc;
		private DOL dol;
		private BNR bnr;

		// Data access.
		public Boot Boot { get { return boot; } }
		public Bi2 Bi2 { get { return bi2; } }
		public TOC TOC { get { return toc; } }
		public DOL DOL { get { return dol; } }
		public AppLdr AppLdr { get { return appldr; } }
		public BNR BNR { get { return bnr; } }

		public string FileName { get { return input.Name; } }
		public long FileSize { get { return input.Length; } }

		/// <summary>
		/// Calculates the amount of sectors in the image file.
		/// </summary>
		public int Sectors
		{
			get
			{
				// A partial last sector counts as a whole one, so 0x801 bytes give 2 sectors and
				// 0x800 bytes give 1.
				if ((FileSize % BYTES_PER_SECTOR) != 0)
					return (int)(FileSize / BYTES_PER_SECTOR) + 1;
				return (int)(FileSize / BYTES_PER_SECTOR);
			}
		}

		/// <summary>
		/// Protected class for simple inheritance.
		/// </summary>
		protected GCM() { }

		/// <summary>
		/// Opens and constructs a GCM class based on opening the specified file.
		/// </summary>
		/// <param name="file">The file to read from.</param>
		public GCM(string file)
		{
			// Open the file for read-only access, allow other access to the file for reading.
		    try
		    {
		    	input = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read);
		        // readHeader runs inside the try, so an IOException from it also closes the stream
		        // before the rethrow and no half-built object escapes.
		        readHeader();
		    }
		    catch (IOException e) { MessageBox.Show(e.Message); Close(); throw; }
		}

		public void Close()
		{
			// input is still null when File.Open threw in the constructor, or when the protected
			// constructor was used.
			if (input != null)
				input.Close();
		}

		/// <summary>
		/// Reads the header information from the file, initializing all of the internal objects.
		/// </summary>
		protected void readHeader()
		{
			// toc must be built before the banner lookup below.
			boot = new Boot(this);
			bi2 = new Bi2(this);
			appldr = new AppLdr(this);
			toc = new TOC(this);
			dol = new DOL(this);

			GCFile f = toc.GetFileByName("opening.bnr");
			// An image without opening.bnr leaves BNR null.
			if (f != null)
				bnr = new BNR(this, f);
		}

		/// <summary>
		/// Reads a number of bytes from the input file.
		/// </summary>
		/// <param name="b">The buffer to write bytes into.</param>
		/// <param name="off">The offset in the file to read from.</param>
		/// <returns>The amount of bytes actually read.</returns>
		public int readBytes(byte[] b, long off)
		{
			// Every read seeks first because all sections share this one stream, so calls from
			// different threads must not overlap.
			input.Seek(off, SeekOrigin.Begin);
			// This can return fewer than b.Length bytes near the end of the file.
			return input.Read(b, 0, b.Length);
		}

		public void WriteSingleFile(string source, string dest)
		{
			FileStream dout = new FileStream(dest, FileMode.Create, FileAccess.Write, FileShare.None);
			try
			{
				// Full paths in the TOC are looked up with a leading backslash, so source is given
				// without one.
				GCFile f	= toc.GetFileByFullPath("\\" + source);
				int amt		= f.Length;
				long pos	= f.Pointer;
				byte[] b	= new byte[0x10000];

				// Copies in 64 KiB steps: a file of 0x25000 bytes takes two full steps and then
				// one of 0x5000.
				while (amt >= 0x10000)
				{
					readBytes(b, pos);
					dout.Write(b, 0, b.Length);
					amt -= 0x10000;
					pos += 0x10000;
				}
				if (amt != 0)
				{
					b = new byte[amt];
					readBytes(b, pos);
					dout.Write(b, 0, amt);
				}
			}
			finally
			{
				dout.Close();
			}
		}

		/// <summary>
		/// Writes a copy that holds only the header sections, the TOC, the DOL and the files,
		/// packed back to back, with the pointers to them redirected.
		/// </summary>
		public void WriteCroppedImage(string dest)
		{
			// ReadWrite is needed because the header pointers are patched by seeking back into
			// bytes already written.
			FileStream fgcm = File.Open(dest, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			byte[] b = null;
			Boot lclboot = boot.Clone();

			// Write out all sections that don't need pointer changes.
			b = new byte[boot.Length];
			// boot, bi2 and appldr are copied back to back from offset 0 of the new file.
			readBytes(b, boot.Pointer);
			fgcm.Write(b, 0, b.Length);
			b = new byte[bi2.Length];
			readBytes(b, bi2.Pointer);
			fgcm.Write(b, 0, b.Length);
			b = new byte[appldr.Length];
			readBytes(b, appldr.Pointer);
			fgcm.Write(b, 0, b.Length);

			TOC lcltoc = toc.Clone();

			// Write out the new pointer for the TOC.
			fgcm.Seek(boot.TOCPointerOffset, SeekOrigin.Begin);
			// After the Seek above, Length still gives the end of the data, unlike Position, and
			// the TOC goes at that end.
			int ofs = (int)fgcm.Length;
			lcltoc.Pointer = ofs;
			// Pointers are stored big-endian, so 0x00123456 becomes 00 12 34 56.
			b = new byte[]
				{
					(byte)((ofs >> 24) & 0xff),
					(byte)((ofs >> 16) & 0xff),
					(byte)((ofs >> 8) & 0xff),
					(byte)(ofs & 0xff)
				};
			fgcm.Write(b, 0, b.Length);

			// Move back to were we were and write out the TOC.
			fgcm.Seek(0, SeekOrigin.End);
			// The old TOC bytes reserve toc.Length bytes at the new pointer, so the file data
			// lands after them.
			b = new byte[toc.Length];
			readBytes(b, toc.Pointer);
			fgcm.Write(b, 0, b.Length);

			// A DOL that is not among the TOC's files is placed right after the TOC. One that is
			// among them moves with the files in the loop below.
			if (!toc.IsFilePresent(dol))
			{
				fgcm.Seek(boot.DOLPointerOffset, SeekOrigin.Begin);
				ofs = (int)fgcm.Length;
				b = new byte[]
					{
						(byte)((ofs >> 24) & 0xff),
						(byte)((ofs >> 16) & 0xff),
						(byte)((ofs >> 8) & 0xff),
						(byte)(ofs & 0xff)
					};
				fgcm.Write(b, 0, b.Length);
				fgcm.Seek(0, SeekOrigin.End);
				b = new byte[dol.Length];
				readBytes(b, dol.Pointer);
				fgcm.Write(b, 0, b.Length);
			}

			// Files go out in TOC order, not by old position, and each new pointer is taken from
			// the current end of the output.
			for (int i = 0; i < toc.files.Length; i++)
			{
				if (toc.files[i].ID == TOC.FILE_ID)
				{
					int amt = toc.files[i].Length;
					long lastpos = toc.files[i].Pointer;

					// Writes out the file and stores its new position in the local TOC.
					lcltoc.files[i].Pointer = fgcm.Length;
					// A file is taken for the DOL only when both its pointer and its length match.
					if (toc.files[i].Pointer == dol.Pointer && toc.files[i].Length == dol.Length)
					{
						// The DOL moves with the files: point the boot header at its new place.
						ofs = (int)fgcm.Length;
						fgcm.Seek(boot.DOLPointerOffset, SeekOrigin.Begin);
						fgcm.Write(new byte[] { (byte)((ofs >> 24) & 0xff), (byte)((ofs >> 16) & 0xff), (byte)((ofs >> 8) & 0xff), (byte)(ofs & 0xff) }, 0, 4);
						fgcm.Seek(0, SeekOrigin.End);
					}
					// Full CACHE_SIZE chunks come first, then the rest: 0x250000 bytes are read as
					// two chunks of 0x100000 and one of 0x50000.
					if (amt >= CACHE_SIZE)
					{
						b = new byte[CACHE_SIZE];
						while (amt >= CACHE_SIZE)
						{
							readBytes(b, lastpos);
							fgcm.Write(b, 0, CACHE_SIZE);
							amt -= CACHE_SIZE;
							lastpos += CACHE_SIZE;
						}
					}
					if (amt != 0)
					{
						b = new byte[amt];
						readBytes(b, lastpos);
						fgcm.Write(b, 0, amt);
					}
				}
			}

			// Write out the new, updated TOC to the output file.
			lcltoc.WriteOutTOC(fgcm);

			// Make sure we flush everything to disk and close the file.
			fgcm.Close();
		}

		public void WriteFST(string dest)
		{
			StreamWriter sw = File.CreateText(dest);

			// Each line reads like "pos:00001000 len:      1234 boot.bin", with lower-case hex
			// padded to 8 digits and the decimal length right-aligned in 10.
			sw.WriteLine("pos:" + Help.LPad(Help.ToHex((int)boot.Pointer), '0', 8) + " len:" + Help.LPad(boot.Length, ' ', 10) + " boot.bin");
			sw.WriteLine("pos:" + Help.LPad(Help.ToHex((int)bi2.Pointer), '0', 8) + " len:" + Help.LPad(bi2.Length, ' ', 10) + " bi2.bin");
			sw.WriteLine("pos:" + Help.LPad(Help.ToHex((int)appldr.Pointer), '0', 8) + " len:" + Help.LPad(appldr.Length, ' ', 10) + " appldr.bin");
			sw.WriteLine("pos:" + Help.LPad(Help.ToHex((int)dol.Pointer), '0', 8) + " len:" + Help.LPad(dol.Length, ' ', 10) + " default.dol");
			sw.WriteLine("pos:" + Help.LPad(Help.ToHex((int)toc.Pointer), '0', 8) + " len:" + Help.LPad(toc.Length, ' ', 10) + " fst.bin");

			toc.WriteFSTToFile(sw);
		}

		/// <summary>
		/// Gets next file based of its pointer.
		/// </summary>
		/// <param name="strtpos">Starting position.
		/// <remarks>Cannot be the same as a file pointer, unless that file offset is the desired file.</remarks>
		/// </param>
		/// <returns>A reference to the file found (null if not found).</returns>
		public GCFile GetNextFile(long strtpos)
		{
			return GetNextFile(toc, strtpos);
		}

		/// <summary>
		/// Gets next file based of its pointer.
		/// </summary>
		/// <param name="strtpos">Starting position.
		/// <remarks>Cannot be the same as a file pointer, unless that file offset is the desired file.</remarks>
		/// </param>
		/// <returns>A reference to the file found (null if not found).</returns>
		public GCFile GetNextFile(TOC toc, long strtpos)
		{
			// Picks the FILE_ID entry with the lowest pointer at or above strtpos. When pointers
			// are equal, the first entry in the list wins.
			long ptr = long.MaxValue;
			int curindex = 0;

			for (int i = 0; i < toc.files.Length; i++)
			{
				if (toc.files[i].ID == TOC.FILE_ID && (toc.files[i].Pointer >= strtpos && toc.files[i].Pointer < ptr))
				{
					ptr = toc.files[i].Pointer;
					curindex = i;
				}
			}

			// If ptr is unchanged, no entry qualified.
			if (ptr != long.MaxValue)
				return toc.files[curindex];
			return null;
		}

		public int GetCroppedSize()
		{
			// The DOL is counted once: it is subtracted again when it also appears among the files
			// summed below.
			int sz = boot.Length + bi2.Length + appldr.Length + dol.Length + toc.Length;
			if (toc.IsFilePresent(dol))
				sz -= dol.Length;

			for (int i = 0; i < toc.files.Length; i++)
			{
				if (toc.files[i].ID == TOC.FILE_ID)
					sz += toc.files[i].Length;
			}

			return sz;
		}

		/// <summary>
		/// Counts the bytes in the gaps between sections and files, from the end of the apploader
		/// to the end of the image. tot receives the gap size and the return value is how many of
		/// those bytes are zero.
		/// </summary>
		public int GetWipedByteCount(out int tot)
		{
			int zeroBytes	= 0;
			tot				= 0;
			long lastEndPtr	= 0;
			GCFile curfile	= null;

			if (!toc.IsFilePresent(dol))
			{
				// The gap walk starts after whichever of the DOL and the TOC lies later, and the
				// two gaps before that point are counted here.
				if (dol.Pointer < toc.Pointer)
				{
					// With appldr ending at 0x2000, the DOL at 0x3000 to 0x5000 and the TOC at
					// 0x6000, tot starts at 0x1000 + 0x1000.
					tot = (int)((dol.Pointer - appldr.EndPointer) + (toc.Pointer - dol.EndPointer));
					zeroBytes += CountZeroByte(appldr.EndPointer, (int)(dol.Pointer - appldr.EndPointer));
					zeroBytes += CountZeroByte(dol.EndPointer, (int)(toc.Pointer - dol.EndPointer));

					curfile = toc;
				}
				else
				{
					tot = (int)((toc.Pointer - appldr.EndPointer) + (dol.Pointer - toc.EndPointer));
					zeroBytes += CountZeroByte(appldr.EndPointer, (int)(toc.Pointer - appldr.EndPointer));
					zeroBytes += CountZeroByte(toc.EndPointer, (int)(dol.Pointer - toc.EndPointer));

					curfile = dol;
				}
			}
			else
			{
				// The DOL is one of the files: walk them from the apploader on, and leave out fst.bin.
				curfile = appldr;
				// The walk below passes over the TOC as part of a gap, so its bytes are taken out
				// in advance.
				tot -= toc.Length;
				zeroBytes -= CountZeroByte(toc.Pointer, toc.Length);
			}

			int sz = 0;
			long curpos = 0;

			do
			{
				lastEndPtr = curfile.EndPointer;
				// The +1 keeps the current file from being found again. Once no file follows, the
				// last gap runs to the end of the image.
				curfile = GetNextFile(curfile.Pointer+1);

				if  (curfile == null)
					sz = (int)(FileSize-lastEndPtr);
				else
					sz = (int)(curfile.Pointer-lastEndPtr);

				curpos = lastEndPtr;
				if (sz >= CACHE_SIZE)
				{
					byte[] b = new byte[CACHE_SIZE];
					while (sz >= CACHE_SIZE)
					{
						readBytes(b, curpos);
						zeroBytes	+= CountZeroByte(b);
						tot			+= CACHE_SIZE;
						curpos		+= CACHE_SIZE;
						sz			-= CACHE_SIZE;
					}
				}
				if (sz > 0)
				{
					zeroBytes	+= CountZeroByte(curpos, sz);
					tot			+= sz;
				}
			}
			while (curfile != null);

			return zeroBytes;
		}

		public delegate byte[] dlgGetGameHash();
		public delegate byte[] dlgGetGameHashPrgBar(ProgressBar bar);
		public delegate byte[] dlgGetGameHashPrgBarThrdPri(ProgressBar bar, ThreadPriority pri);
		/// <summary>
		/// Hashes the header sections, then the DOL, then each file's length and name, then each
		/// file's data, always in that order.
		/// </summary>
		public byte[] GetGameHash()
		{
			return GetGameHash(null);
		}

		public byte[] GetGameHash(ProgressBar bar)
		{
			return GetGameHash(bar, ThreadPriority.Normal);
		}

		public byte[] GetGameHash(ProgressBar bar, ThreadPriority pri)
		{
			// Sets the priority of the calling thread and leaves it set after return.
			Thread.CurrentThread.Priority = pri;

			MD5 hash = new MD5CryptoServiceProvider();
			byte[] b = null;

			if (bar != null)
			{
				bar.Value	= 0;
				bar.Minimum	= 0;
				// One step for each of the four sections read below, plus one for each TOC entry,
				// whether it is a file or not.
				bar.Maximum	= toc.files.Length + 4;
			}

			b = new byte[boot.Length];
			readBytes(b, boot.Pointer);
			// The boot block is hashed without the bytes from DOLPointerOffset to four past
			// TOCPointerOffset, the span holding the pointers that WriteCroppedImage rewrites.
			// This needs DOLPointerOffset to lie before TOCPointerOffset.
			hash.TransformBlock(b, 0, boot.DOLPointerOffset, b, 0);
			hash.TransformBlock(b, boot.TOCPointerOffset + 4, boot.Length - (boot.TOCPointerOffset + 4), b, boot.TOCPointerOffset + 4);
			if (bar != null)
				bar.Value++;

			b = new byte[bi2.Length];
			readBytes(b, bi2.Pointer);
			hash.TransformBlock(b, 0, b.Length, b, 0);
			if (bar != null)
				bar.Value++;

			b = new byte[appldr.Length];
			readBytes(b, appldr.Pointer);
			hash.TransformBlock(b, 0, b.Length, b, 0);
			if (bar != null)
				bar.Value++;

			b = new byte[dol.Length];
			readBytes(b, dol.Pointer);
			hash.TransformBlock(b, 0, b.Length, b, 0);
			if (bar != null)
				bar.Value++;

			// Names and lengths are hashed instead of file positions or TOC bytes, so where the
			// files sit does not enter the hash.
			for (int i = 0; i < toc.files.Length; i++)
			{
				if (toc.files[i].ID == TOC.FILE_ID)
				{
					byte[] tmp = new byte[]
						{
							(byte)((toc.files[i].Length >> 24) & 0xff),
							(byte)((toc.files[i].Length >> 16) & 0xff),
							(byte)((toc.files[i].Length >> 8) & 0xff),
							(byte)(toc.files[i].Length & 0xff)
						};
					hash.TransformBlock(tmp, 0, tmp.Length, tmp, 0);

					// Each char is cut to its low byte before hashing.
					tmp = Help.ToByteArray(toc.files[i].FullName.ToCharArray());
					hash.TransformBlock(tmp, 0, tmp.Length, tmp, 0);
				}
			}

			for (int i = 0; i < toc.files.Length; i++)
			{
				if (bar != null)
					bar.Value++;
				if (toc.files[i].ID == TOC.FILE_ID)
				{
					int pos = (int)toc.files[i].EndPointer;
					// Files that end past the end of the image are left out entirely.
					if (pos <= FileSize)
					{
						int sz = toc.files[i].Length;

						b = new byte[CACHE_SIZE];
						while (sz >= CACHE_SIZE)
						{
							// EndPointer - sz walks forward: for a 0x180000-byte file at P, the
							// reads start at P and then at P + 0x100000.
							readBytes(b, toc.files[i].EndPointer - (sz));
							hash.TransformBlock(b, 0, b.Length, b, 0);
							sz -= CACHE_SIZE;
						}

						if (sz != 0)
						{
							b = new byte[sz];
							readBytes(b, toc.files[i].EndPointer - (sz));
							hash.TransformBlock(b, 0, b.Length, b, 0);
						}
					}
				}
			}

			hash.TransformFinalBlock(new byte[0], 0, 0);
			if (bar != null)
				bar.Value = bar.Maximum;

			return hash.Hash;
		}

		public delegate void dlgGetFileHash(out string crc, out string md5, out string sha1);
		public delegate void dlgGetFileHashPrgBar(ProgressBar bar, out string crc, out string md5, out string sha1);
		public delegate void dlgGetFileHashPrgBarThrdPri(ProgressBar bar, ThreadPriority pri, out string crc, out string md5, out string sha1);
		public void GetFileHash(out string crc, out string md5, out string sha1)
		{
			GetFileHash(null, out crc, out md5, out sha1);
		}

		public void GetFileHash(ProgressBar bar, out string crc, out string md5, out string sha1)
		{
			GetFileHash(bar, ThreadPriority.Normal, out crc, out md5, out sha1);
		}

		/// <summary>
		/// Reads the whole image once in CACHE_SIZE chunks and feeds each chunk to all three
		/// hashes.
		/// </summary>
		public void GetFileHash(ProgressBar bar, ThreadPriority pri, out string crc, out string md5, out string sha1)
		{
			Thread.CurrentThread.Priority = pri;

			CRC32 crchash		= new CRC32();
			MD5 md5hash		= new MD5CryptoServiceProvider();
			SHA1 sha1hash	= new SHA1CryptoServiceProvider();

			if (bar != null)
			{
				bar.Value	= 0;
				bar.Minimum	= 0;
				// One step per full chunk plus one, so 0x250000 bytes give a maximum of 3.
				bar.Maximum	= (int)(FileSize / CACHE_SIZE)+1;
			}

			int sz			= (int)FileSize;
			byte[] b		= new byte[CACHE_SIZE];
			long pos		= 0L;

			while (sz >= CACHE_SIZE)
			{
				if (bar != null)
					bar.Value++;
				readBytes(b, pos);
				pos			+= b.Length;
				sz			-= CACHE_SIZE;

				crchash.TransformBlock(b, 0, b.Length, b, 0);
				md5hash.TransformBlock(b, 0, b.Length, b, 0);
				sha1hash.TransformBlock(b, 0, b.Length, b, 0);
			}

			if (sz != 0)
			{
				b = new byte[sz];
				readBytes(b, pos);
				crchash.TransformBlock(b, 0, b.Length, b, 0);
				md5hash.TransformBlock(b, 0, b.Length, b, 0);
				sha1hash.TransformBlock(b, 0, b.Length, b, 0);
			}

			crchash.TransformFinalBlock(new byte[0], 0, 0);
			md5hash.TransformFinalBlock(new byte[0], 0, 0);
			sha1hash.TransformFinalBlock(new byte[0], 0, 0);
			if (bar != null)
				bar.Value = bar.Maximum;

			// CRC32.Hash is an int, so the CRC prints as 8 hex digits.
			crc		= Help.ToHex(crchash.Hash);
			md5		= Help.ToHex(md5hash.Hash);
			sha1	= Help.ToHex(sha1hash.Hash);
		}

		private int CountZeroByte(long ptr, int len)
		{
			// Exactly CACHE_SIZE bytes take the single-read path below, and len 0 reads nothing
			// and counts 0.
			if (len > CACHE_SIZE)
			{
				int res = 0;
				byte[] b = new byte[CACHE_SIZE];
				do
				{
					readBytes(b, ptr);
					res += CountZeroByte(b);
					ptr += CACHE_SIZE;
					len -= CACHE_SIZE;
				} while (len >= CACHE_SIZE);

				if (len > 0)
				{
					b = new byte[len];
					readBytes(b, ptr);
					res += CountZeroByte(b);
				}

				return res;
			}
			else
			{
				byte[] b = new byte[len];
				readBytes(b, ptr);
				return CountZeroByte(b);
			}
		}

		private int CountZeroByte(byte[] b)
		{
			int res = 0;

			for (int i = 0; i < b.Length; i++)
			{
				if (b[i] == 0)
					res++;
			}

			return res;
		}
	}

	public class CGC : GCM
	{
		public CGC() { }
	}

	/// <summary>
	/// Class for computing CRC32 hashes.
	/// </summary>
	public class CRC32
	{
		/// <summary>
		/// Base polynomial of a CRC32 hash.
		/// </summary>
		private const uint CRC32_BASE = 0xedb88320;

		/// <summary>
		/// Entry i holds the CRC remainder of the single byte i, filled in by the constructor.
		/// </summary>
		private uint[] CRC32_TABLE = new uint[256];
		/// <summary>
		/// Starts as all ones and is inverted once in TransformFinalBlock, as standard CRC-32 does.
		/// </summary>
		private uint crc = 0xffffffff;

		/// <summary>
		/// Gets the current hash calculated from all data sent to the class.
		/// </summary>
		public int Hash
		{
			get
			{
				// The cast keeps the bits, so a CRC above 0x7fffffff reads as negative.
				return (int)crc;
			}
		}

		public CRC32()
		{
			for (uint i = 0; i <= 255; i++)
			{
				uint dw = i;
				for (int bit = 8; bit >= 1; --bit)
				{
					if ((dw & 1) == 1)
					{
						// Both masks leave a plain one-bit right shift of the unsigned value.
						dw = ((dw & 0xfffffffe) >>1) & 0x7fffffff;
						dw ^= CRC32_BASE;
					}
					else
					{
						dw = ((dw & 0xfffffffe) >>1) & 0x7fffffff;
					}
				}
				CRC32_TABLE[i] = dw;
			}
		}

		/// <summary>
		/// Transforms the current state by writing new data to the CRC32 processor.
		/// </summary>
		/// <param name="ab">Source bytes.</param>
		/// <param name="of">Source offset.</param>
		/// <param name="cb">Length to transform.</param>
		/// <param name="dest">Destination to write data to.</param>
		/// <param name="destoff">Destination offset.</param>
		public void TransformBlock(byte[] ab, int of, int cb, byte[] dest, int destoff)
		{
			while (cb > 0)
			{
				// dest and destoff are never written; they only give the same call shape as the
				// hash classes.
				crc = (crc >> 8) ^ CRC32_TABLE[(crc ^ ab[of++]) & 0xff];
				cb--;
			}
		}

		/// <summary>
		/// Finalizes current datum into a hash.
		/// </summary>
		/// <param name="ab">Source bytes.</param>
		/// <param name="of">Source offset.</param>
		/// <param name="cb">Amount of bytes to hash.</param>
		public void TransformFinalBlock(byte[] ab, int of, int cb)
		{
			TransformBlock(ab, of, cb, ab, of);
			// A second call inverts the value again, so call this once, after the last block.
			crc = ~crc;
		}
	}
}
