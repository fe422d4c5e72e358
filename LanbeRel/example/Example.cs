using System;
using System.IO;

namespace LanbeRel
{
	/// <summary>
	/// Runs the library's jobs on one image: reads its header, writes its file listing,
	/// extracts one file, writes a cropped image and hashes the game and the file.
	/// </summary>
	public class Example
	{
		/// <param name="args">image, output folder, a file as the listing names it (docs\readme.txt)</param>
		public static void Main(string[] args)
		{
			// Three arguments are required; with fewer, this throws before anything is read.
			string image = args[0];
			string output = args[1];
			string file = args[2];
			// Does nothing when the folder already exists.
			Directory.CreateDirectory(output);

			GCM gcm = new GCM(image);

			Console.WriteLine("Game ID:      " + gcm.Boot.GameID);
			Console.WriteLine("Region:       " + gcm.Boot.GameRegion);
			Console.WriteLine("Company:      " + gcm.Boot.CompanyCode);
			Console.WriteLine("Disc:         " + gcm.Boot.DiscNumber);
			Console.WriteLine("Version:      " + gcm.Boot.Version);
			Console.WriteLine("Game name:    " + gcm.Boot.GameName);
			Console.WriteLine("AppLdr date:  " + gcm.AppLdr.Date);
			Console.WriteLine("DOL length:   " + gcm.DOL.Length);
			Console.WriteLine("Files:        " + gcm.TOC.FileCount);
			// Banner texts are fixed-width fields padded with NUL characters, so they are trimmed
			// for printing.
			Console.WriteLine("Banner title: " + gcm.BNR.ShortTitle.TrimEnd('\0'));
			Console.WriteLine("Banner maker: " + gcm.BNR.ShortMaker.TrimEnd('\0'));

			gcm.WriteFST(Path.Combine(output, "fst.txt"));
			gcm.WriteSingleFile(file, Path.Combine(output, file.Substring(file.LastIndexOf('\\') + 1)));

			gcm.WriteCroppedImage(Path.Combine(output, "cropped.gcm"));
			int total;
			int wiped = gcm.GetWipedByteCount(out total);
			Console.WriteLine("Cropped size: " + gcm.GetCroppedSize());
			Console.WriteLine("Zero bytes:   " + wiped + " of " + total + " outside the files");

			string crc, md5, sha1;
			gcm.GetFileHash(out crc, out md5, out sha1);
			Console.WriteLine("Game hash:    " + Help.ToHex(gcm.GetGameHash()));
			Console.WriteLine("File CRC32:   " + crc);
			Console.WriteLine("File MD5:     " + md5);
			Console.WriteLine("File SHA1:    " + sha1);

			gcm.Close();
		}
	}
}
