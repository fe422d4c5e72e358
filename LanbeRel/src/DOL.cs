using System;

namespace LanbeRel
{
	/// <summary>
	/// Executable file declarations for the disc, which the BS2 jumps to upon launching the image.
	/// </summary>
	public class DOL : GCFile
	{
		private static int num_text = 7;
		private static int num_data = 11;

		private int[] text_off = new int[num_text];
		private int[] data_off = new int[num_data];
		private int[] text_addr = new int[num_text];
		private int[] data_addr = new int[num_data];
		private int[] text_len = new int[num_text];
		private int[] data_len = new int[num_data];

		/// <summary>
		/// Initializes a new DOL.
		/// </summary>
		public DOL() { }

		/// <summary>
		/// Constructs DOL from a GCM.
		/// </summary>
		/// <param name="gcm">GCM file to read from.</param>
		public DOL(GCM gcm)
		{
			// Needs gcm.Boot to have read the DOL pointer from the header.
			ptr = gcm.Boot.DOLPointer;

			// Header only: 18 sections × 4 bytes × 3 tables (offset, address, length) = 216 bytes.
			byte[] tmp = new byte[(num_text+num_data)*0x4*3];
			gcm.readBytes(tmp, ptr);

			read(tmp);
			// This is DOL's computed Length, which hides GCFile.Length; it is valid only after
			// read.
			len = Length;
		}

		/// <summary>
		/// Constructs DOL from byte-array.
		/// </summary>
		/// <param name="b">Byte-array to read from.</param>
		public DOL(byte[] b)
		{
			// This path leaves ptr and len at 0.
			read(b);
		}

		/// <summary>
		/// Six big-endian tables in this order; b needs at least 216 bytes. C# evaluates left to
		/// right, so each i++ takes the next byte.
		/// </summary>
		private void read(byte[] b)
		{
			int i = 0;

			for (int j = 0; j < num_text; j++)
			{
				text_off[j]		= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
			for (int j = 0; j < num_data; j++)
			{
				data_off[j]		= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
			for (int j = 0; j < num_text; j++)
			{
				text_addr[j]	= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
			for (int j = 0; j < num_data; j++)
			{
				data_addr[j]	= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
			for (int j = 0; j < num_text; j++)
			{
				text_len[j]		= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
			for (int j = 0; j < num_data; j++)
			{
				data_len[j]		= (b[i++]<<24) | (b[i++]<<16) | (b[i++]<<8) | b[i++];
			}
		}

		/// <summary>
		/// Copies only the section tables; dol's GCFile fields stay unchanged.
		/// </summary>
		public void copyObj(DOL dol)
		{
			Array.Copy(text_off, dol.text_off, num_text);
			Array.Copy(data_off, dol.data_off, num_data);
			Array.Copy(text_addr, dol.text_addr, num_text);
			Array.Copy(data_addr, dol.data_addr, num_data);
			Array.Copy(text_len, dol.text_len, num_text);
			Array.Copy(data_len, dol.data_len, num_data);
		}

		/// <summary>
		/// Calculates length based off of declared offsets.
		/// </summary>
		public int Length
		{
			// Offset of the section with the highest offset plus that section's length, e.g. text
			// 0x100+0x2000 and data 0x2100+0x80 give 0x2180. If all offsets are 0, the result is
			// 0.
			get
			{
				int val	= 0x00;
				int len	= 0;

				for (int i = 0; i < num_text; i++)
				{
					if (text_off[i] > val)
					{
						val		= text_off[i];
						len		= text_len[i];
					}
				}
				for (int i = 0; i < num_data; i++)
				{
					if (data_off[i] > val)
					{
						val		= data_off[i];
						len		= data_len[i];
					}
				}

				return val+len;
			}
		}
	}
}
