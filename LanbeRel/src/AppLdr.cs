using System;

namespace LanbeRel
{
	public class AppLdr : GCFile
	{
		private string date;

		public string Date { get { return date; } }

		/// <summary>
		/// Constructs AppLdr class from a GCM input.
		/// </summary>
		/// <param name="gcm">The file to read from.</param>
		public AppLdr(GCM gcm)
		{
			// init must come first: the image read uses its pointer 0x2440 and the upper bound
			// 0x1e000, and read then replaces len with the real size.
			init();
			byte[] b = new byte[len];
			gcm.readBytes(b, ptr);
			read(b);
		}

		/// <summary>
		/// Constructs AppLdr class from a byte array.
		/// </summary>
		/// <param name="b">Byte-array to read from.</param>
		public AppLdr(byte[] b)
		{
			init();
			read(b);
		}

		private void init()
		{
			ptr = 0x2440;
			len = 0x1e000;
		}

		private void read(byte[] b)
		{
			// The sizes are big-endian. For example, 0x1000 at 0x14 and 0x200 at 0x18 give a len
			// of 0x1220.
			date	= Help.NewString(b, 0x00, 0x0a);
			// The 0x20-byte header, the code and the trailer.
			len		= 0x20 + (b[0x14]<<24 | b[0x15]<<16 | b[0x16]<<8 | b[0x17]) + (b[0x18]<<24 | b[0x19]<<16 | b[0x1a]<<8 | b[0x1b]);
		}
	}
}
