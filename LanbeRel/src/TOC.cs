/*
 * Reads the disc's file table into an array of GCFile entries and builds a backslash-separated
 * full path for each one. init starts at the table offset in the boot data and reads 12-byte
 * records, followed by a table of zero-terminated names. Paths are resolved before the optional
 * sort, because path lookup depends on the table's original order. The array can then be searched,
 * written back at the same offset or listed as text.
 */
using System;
using System.IO;

namespace LanbeRel
{
	public class TOC : GCFile
	{
		/// <summary>
		/// This is the size of the block read after the records for name lookup, so every name must
		/// end inside it.
		/// </summary>
		public const int CACHE_SIZE = 1048576;
		public const int DIR_ID  = 1;
		public const int FILE_ID = 0;

		public GCFile[] files;

		private TOC()
		{
		}

		public TOC(GCM gcm)
		{
			init(gcm, true);
		}

		public TOC(GCM gcm, bool sort)
		{
			init(gcm, sort);
		}

		/* Clone Methods Start*/

		// method: Clone
		// purpose: This sort of method is used to do a total deep-copy of
		//          objects.  Because the classes are a little more
		//			complicated, we have to use CopyObj, a recursive method,
		//			to do the proper deep-copy
		public TOC Clone()
		{
			TOC toc = new TOC();
			CopyObj(toc);
			return toc;
		}

		// method: CopyObj
		// purpose: This is the method used to recursively do the deep
		//			copy on all children objects of the TOC class
		//			First we call the super's copy object method, then
		//			we go through creating copies of the files in the TOC.
		protected void CopyObj(TOC toc)
		{
			base.CopyObj(toc);

			// The copy gets its own array, filled with each entry's Clone.
			toc.files = new GCFile[files.Length];
			for(int i = 0; i < files.Length; i++)
			{
				toc.files[i] = files[i].Clone();
			}
		}

		/* Clone Methods End*/

		public void init(GCM gcm, bool sort)
		{
			ptr = gcm.Boot.TOCPointer;

			byte[] tocFSTPointerBytes = new byte[4];
			// Bytes 8 to 11 of the first record, read big-endian, give the record count. A value
			// of 5 makes length 60 and numFiles 5.
			gcm.readBytes(tocFSTPointerBytes, ptr + 8);
			long pointer = ((tocFSTPointerBytes[0] & 0xFF) << 24) |
				((tocFSTPointerBytes[1] & 0xFF) << 16) |
				((tocFSTPointerBytes[2] & 0xFF) <<  8) |
				((tocFSTPointerBytes[3] & 0xFF) <<  0);
			pointer = pointer * 0xC + ptr;

			int length = (int)(pointer - ptr);

			int numFiles = length / 0xC;

			byte[] fileInfo = new byte[length];
			gcm.readBytes(fileInfo, ptr);

			int curByte = 0;

			byte[] cache = new byte[CACHE_SIZE];
			// Each NameOffset counts from the first byte after the records.
			gcm.readBytes(cache, ptr + length);

			this.files = new GCFile[numFiles];

			for(int i = 0; i < numFiles; i++)
			{
				files[i] = new GCFile();
				// Each record holds a 1-byte ID, a 24-bit name offset, a 32-bit pointer and a
				// 32-bit length, all big-endian.
				files[i].ID = fileInfo[curByte++];
				files[i].NameOffset = ((fileInfo[curByte++] & 0xFF) << 16) |
					((fileInfo[curByte++] & 0xFF) << 8) |
					((fileInfo[curByte++] & 0xFF) << 0);
				files[i].Pointer = ((fileInfo[curByte++] & 0xFF) << 24) |
					((fileInfo[curByte++] & 0xFF) << 16) |
					((fileInfo[curByte++] & 0xFF) << 8) |
					((fileInfo[curByte++] & 0xFF) << 0);
				files[i].Length = ((fileInfo[curByte++] & 0xFF) << 24) |
					((fileInfo[curByte++] & 0xFF) << 16) |
					((fileInfo[curByte++] & 0xFF) << 8) |
					((fileInfo[curByte++] & 0xFF) << 0);
				if (i != 0)
				{
					int j = files[i].NameOffset + 1;
					for (; cache[j] != 0x00; j++);
					files[i].Name = Help.NewString(cache, files[i].NameOffset, j - files[i].NameOffset);
					length = fileInfo.Length + j + 1;
				} else
				{
					// root entry
					files[i].Name = "";
				}
			}
			// Paths are built only after every record is read, because GetDir walks back through
			// earlier entries by index.
			for (int i = 0; i < numFiles; i++)
			{
				if (files[i].ID == DIR_ID)
				{
					files[i].FullName = this.GetDir(i) + "\\";
				} else
				{
					files[i].FullName = this.GetDir(i) + "\\" + files[i].Name;
				}
			}
			// Sorting moves entries away from their table indices, so GetDir gives wrong results
			// if it is run after this.
			if (sort)
			{
				sortFiles();
			}
			len = this.Length;
		}

		public void sortFiles()
		{
			// Insertion sort
			{
				GCFile tmp;
				for(int p = 0; p < files.Length; p++)
				{
					// This is an insertion sort by full path, ignoring ASCII case; entries with
					// equal paths keep their order.
					for (int i = p; i > 0 && Help.CompareStringIgnoreCase(files[i - 1].FullName, files[i].FullName) > 0; i--)
					{
						tmp = files[i];
						files[i] = files[i - 1];
						files[i - 1] = tmp;
					}
				}
			}
		}

		private string GetDir(int i)
		{
			// A directory record's Length acts as the index just past its last child, so the
			// nearest earlier directory whose Length exceeds i is the parent. Entry 0 yields "",
			// so every path starts with a backslash.
			if (i == 0) return "";
			GCFile tmp = files[i];
			if (tmp.ID == FILE_ID)
			{
				// Suppose the root is a directory with Length 3, directory a is at index 1 with
				// Length 3, and file x is at index 2. GetDir(2) finds a, GetDir(1) finds the root,
				// and x gets the full path \a\x.
				for(int j = i-1; j >= 0; j--)
				{
					if (files[j].ID == DIR_ID && files[j].Length > i)
					{
						return GetDir(j);
					}
				}
			} else
			{
				for(int j = i-1; j >= 0; j--)
				{
					if (files[j].ID == DIR_ID && files[j].Length > i)
					{
						return GetDir(j) + "\\" + tmp.Name;
					}
				}
			}
			return null;
		}

		public bool IsFilePresent(GCFile gcf)
		{
			for(int i = 0; i < files.Length; i++)
			{
				// Entries are matched by position and size only, not by name.
				if (gcf.Pointer == files[i].Pointer && gcf.Length == files[i].Length)
					return true;
			}
			return false;
		}

		public int Length
		{
			get
			{
				// This is the table size in bytes: 12 per record plus each name and its zero
				// terminator, with the root's empty name still counting one byte.
				int temp = files.Length * 12;
				for(int i = 0; i < files.Length; i++)
				{
					temp += files[i].Name.Length + 1;
				}
				return temp;
			}
		}

		public int FileCount
		{
			get
			{
				int temp = 0;
				for(int i = 0; i < files.Length; i++)
				{
					if (files[i].ID == FILE_ID)
					{
						temp++;
					}
				}
				return temp;
			}
		}

		public GCFile GetFileByName(string nam)
		{
			for(int i = 0; i < files.Length; i++)
			{
				// Only files are searched, by bare name and ignoring ASCII case, so the first
				// match in array order wins when a name repeats across directories.
				if (files[i].ID == FILE_ID)
				{
					if (Help.CompareStringIgnoreCase(files[i].Name, nam) == 0)
						return files[i];
				}
			}
			return null;
		}

		public GCFile GetFileByFullPath(string path)
		{
			for(int i = 0; i < files.Length; i++)
			{
				if (files[i].ID == FILE_ID)
				{
					// This is an exact, case-sensitive match against the full path, which starts
					// with a backslash.
					if (files[i].FullName.Equals(path))
						return files[i];
				}
			}
			return null;
		}
		
		public void WriteOutTOC(FileStream fout)
		{
			fout.Seek((long)ptr, SeekOrigin.Begin);
			byte[] t = new byte[12];
			// Records are written in the array's current order, so a sorted table is written
			// sorted; names are not written.
			for(int i = 0; i < files.Length; i++)
			{
				t[0] = files[i].ID;
				t[1] = (byte)(files[i].NameOffset >> 16);
				t[2] = (byte)(files[i].NameOffset >>  8);
				t[3] = (byte)(files[i].NameOffset >>  0);
				t[4] = (byte)(files[i].Pointer >> 24);
				t[5] = (byte)(files[i].Pointer >> 16);
				t[6] = (byte)(files[i].Pointer >>  8);
				t[7] = (byte)(files[i].Pointer >>  0);
				t[8] = (byte)(files[i].Length >> 24);
				t[9] = (byte)(files[i].Length >> 16);
				t[10] = (byte)(files[i].Length >>  8);
				t[11] = (byte)(files[i].Length >>  0);
				fout.Write(t, 0, 12);
			}
		}

		public void WriteFSTToFile(StreamWriter fs)
			{
				for(int i = 0; i < files.Length; i++)
				{
					if (files[i].ID == FILE_ID)
					{
						fs.Write("pos:" + Help.LPad(Help.ToHex((int)files[i].Pointer),'0', 8) + " len:");
						fs.Write(Help.LPad(files[i].Length, ' ', 10) + " ");
					} else {
						// Directories leave the position column blank so that the length columns
						// line up.
						fs.Write("             len:");
						fs.Write(Help.LPad(files[i].Length, ' ', 10) + " ");
					}
					fs.WriteLine(files[i].FullName);
				}
				// The writer is closed here, so the caller cannot use it afterwards.
				fs.Close();
			}
	}
}
