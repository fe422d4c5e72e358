using System;

namespace LanbeRel
{
	/// <summary>
	/// Disc header at image offset 0, 0x440 bytes, parsed once in the constructor.
	/// </summary>
	public class Boot : GCFile
	{
		// Variables for data-storage.
		private string game_id;		// 3 chars long.
		private string game_region;	// 1 char.
		private string company_code;// 2 chars
		private byte disc_no;		// Normally base 0, but writing to file will need base 1.
		private byte version;		// Revision of the disk.
		private string game_name;	// Almost certain to be an encoding, be weary.

		private int toc_ptr;
		private int dol_ptr;

		// Data access.
		public string GameID { get { return game_id; } }
		public string GameRegion { get { return game_region; } }
		public string CompanyCode { get { return company_code; } }
		public byte DiscNumber { get { return (byte)(disc_no+1); } }
		public byte Version { get { return version; } }
		/// <summary>
		/// Gets the full game name.
		/// </summary>
		public string GameName { get { return game_name; } }

		public int DOLPointer { get { return dol_ptr; } set { dol_ptr = value; } }
		/// <summary>
		/// These offsets must match where the constructor reads dol_ptr and toc_ptr.
		/// </summary>
		public int DOLPointerOffset { get { return 0x420; } }
		public int TOCPointer { get { return toc_ptr; } set { toc_ptr = value; } }
		public int TOCPointerOffset { get { return 0x424; } }

		/// <summary>
		/// Clones the current reference to a new object.
		/// </summary>
		/// <returns>A new Boot created from the current holder.</returns>
		public new Boot Clone()
		{
			// The private constructor skips init, so ptr and len come only from base.CopyObj.
			Boot b = new Boot();
			CopyObj(b);
			return b;
		}

		/// <summary>
		/// Copies the current object into a returning one.
		/// </summary>
		/// <param name="b">Returning object.</param>
		protected void CopyObj(Boot b)
		{
			base.CopyObj(b);

			b.game_id		= game_id;
			b.game_region	= game_region;
			b.company_code	= company_code;
			b.disc_no		= disc_no;
			b.version		= version;
			b.game_name		= game_name;
			b.dol_ptr		= dol_ptr;
			b.toc_ptr		= toc_ptr;
		}

		private void init()
		{
			ptr = 0;
			len = 0x440;
		}

		private Boot() { }

		/// <summary>
		/// Constructs a Boot class from a GCM.
		/// </summary>
		/// <param name="gcm">GCM file to read from.</param>
		public Boot(GCM gcm)
		{
			// init must run first: len is 0 until then, which would size an empty buffer.
			init();
			byte[] b = new byte[len];
			gcm.readBytes(b, ptr);

			game_id			= Help.NewString(b, 0x00, 0x03);
			game_region		= new string((char)b[0x03], 1);
			company_code	= Help.NewString(b, 0x04, 0x02);
			disc_no			= b[0x06];
			version			= b[0x07];
			game_name		= Help.getNullTerminatedString(b, 0x20, 0x3ff);
			// Big-endian 32-bit read; bytes 00 01 E2 40 give 0x1E240 = 123456, and a first byte of
			// 0x80 or more yields a negative int.
			dol_ptr			= ((b[0x420]&0xff) << 24) |
				((b[0x421]&0xff) << 16) |
				((b[0x422]&0xff) << 8) |
				(b[0x423]&0xff);
			toc_ptr			= ((b[0x424]&0xff) << 24) |
				((b[0x425]&0xff) << 16) |
				((b[0x426]&0xff) << 8) |
				(b[0x427]&0xff);
		}
	}
}
