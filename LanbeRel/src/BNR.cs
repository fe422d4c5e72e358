/*
 * Decodes a banner blob into five Shift-JIS text fields and a 96x32 image. The bytes can come from
 * a disc entry (by default the one named opening.bnr), a file path or an array. A disc entry's
 * position, size and names are also copied onto this object. Close releases the image.
 */
using System;

namespace LanbeRel
{
	public class BNR : GCFile
	{
		private string short_title;
		private string short_maker;
		private string long_title;
		private string long_maker;
		private string comments;
		private System.Drawing.Image bnrImage;

		public string ShortTitle
		{
			get
			{
				return short_title;
			}
		}

		public string ShortMaker
		{
			get
			{
				return short_maker;
			}
		}

		public string LongTitle
		{
			get
			{
				return long_title;
			}
		}

		public string LongMaker
		{
			get
			{
				return long_maker;
			}
		}

		public string Comments
		{
			get
			{
				return comments;
			}
		}

		public System.Drawing.Image BNRImage
		{
			get
			{
				return bnrImage;
			}
		}

		public BNR(GCM gcm)
		{
			// If no entry has that name, init gets null and every field stays null.
			this.init(gcm, gcm.TOC.GetFileByName("opening.bnr"));
		}

		public BNR(GCM gcm, GCFile gcf)
		{
			this.init(gcm,gcf);
		}

		public BNR(String file)
		{
			byte[] b = System.IO.File.ReadAllBytes(file);

			this.readBNR(b);
			bnrImage = this.GetBNRImage(b);
		}

		public BNR(Byte[] b)
		{
			this.readBNR(b);
			bnrImage = this.GetBNRImage(b);
		}

		private void init(GCM gcm, GCFile gcf)
		{
			if(gcf == null)
				return;
			this.len = gcf.Length;
			this.ptr = gcf.Pointer;
			this.name = gcf.Name;
			this.name_off = gcf.NameOffset;
			this.id = gcf.ID;
			this.full_name = gcf.FullName;

			// The whole entry is read, so it must be at least 0x1960 bytes long to reach the end
			// of the comments field.
			byte[] b = new byte[gcf.Length];
			gcm.readBytes(b, gcf.Pointer);

			this.readBNR(b);
			bnrImage = this.GetBNRImage(b);
		}

		private void readBNR(byte[] b)
		{
			System.Text.Encoding shiftJIS = System.Text.Encoding.GetEncoding("shift-jis");
			// Each field has a fixed width and is not cut at a zero byte, so any padding stays in
			// the string.
			short_title = shiftJIS.GetString(b, 0x1820, 32);
			short_maker = shiftJIS.GetString(b, 0x1840, 32);
			long_title = shiftJIS.GetString(b, 0x1860, 64);
			long_maker = shiftJIS.GetString(b, 0x18A0, 64);
			comments = shiftJIS.GetString(b, 0x18E0, 128);
		}

		private System.Drawing.Image GetBNRImage(byte[] b)
		{
			System.Drawing.Bitmap bnrImage = new System.Drawing.Bitmap(96, 32);
			int pixel = 0;

			// Pixel data starts at byte 32. At 96x32 pixels and 2 bytes each, it takes 6144 bytes
			// and ends at 0x1820, where the short title begins.
			int ptr = 32;

			// Pixels are stored in 4x4 tiles, 24 tiles across and 8 down, and each tile is stored
			// row by row.
			for(int y = 0; y < 8; y++)
			{
				for(int x = 0; x < 24; x++)
				{
					for(int yb = 0;  yb < 4; yb++)
					{
						for(int xb = 0;  xb < 4; xb++)
						{
							// When the top bit is set, the pixel is opaque with 5 bits each of
							// red, green and blue widened to 8; the bytes 0xFC 0x00 give
							// 0xFFF80000.
							if((b[ptr] & 0x80) > 0)
							{
								pixel = (unchecked((int)0xFF000000));
								pixel |= ((b[ptr]   & 0x7C) << 1) << 16;
								pixel |= (((b[ptr]  & 0x03) << 6) | ((b[++ptr] & 0xE0) >> 2)) << 8;
								pixel |= ((b[ptr]   & 0x1F) << 3);
							} else
							{
								// When the top bit is clear, the pixel has 3 bits of alpha and 4
								// bits each of red, green and blue, each moved to the top of its
								// byte.
								pixel = ((b[ptr]  & 0x70) << 1) << 24;
								pixel |= ((b[ptr] & 0x0F) << 4) << 16;
								pixel |= ((b[++ptr] & 0xF0)) << 8;
								pixel |= ((b[ptr] & 0x0F) << 4);
							}
							bnrImage.SetPixel((x*4) + xb, (y*4) + yb, System.Drawing.Color.FromArgb(pixel));
							// This increment and the ++ptr inside the branch together move ptr on
							// two bytes per pixel.
							ptr++;
						}
					}
				}
			}
			return bnrImage;
		}

		public void Close()
		{
			if (bnrImage != null)
				bnrImage.Dispose();
			bnrImage = null;
		}
	}
}
