namespace LanbeRel
{
	/// <summary>
	/// Data image type information.
	/// </summary>
	public class Bi2 : GCFile
	{
		/// <summary>
		/// Constructs object from a GCM.
		/// </summary>
		/// <param name="gcm">GCM file to read from.</param>
		public Bi2(GCM gcm)
		{
			init(gcm);
		}

		private void init(GCM gcm)
		{
			// Fixed span right after Boot's 0x440-byte header, 0x2000 bytes long.
			ptr = 0x440;
			len = 0x2000;
		}
	}
}
