namespace LanbeRel
{
	/// <summary>
	/// Represents basic data about a file in the image.
	/// </summary>
	public class GCFile
	{
		// Protected variables, for inheritance.
		protected byte id;
		protected int name_off;
		/// <summary>
		/// ptr is a long, so EndPointer sums ptr + len in 64 bits; len stays an int.
		/// </summary>
		protected long ptr = 0x00;
		protected int len = 0x00;
		protected string name;
		protected string full_name;

		/// <summary>
		/// Gets or sets the file ID. (0 = file, 1 = directory)
		/// </summary>
		public byte ID { get { return id; } set { id = value; } }
		/// <summary>
		/// Gets or sets the offset in the TOC string segment, not actual image.
		/// </summary>
		public int NameOffset { get { return name_off; } set { name_off = value; } }
		/// <summary>
		/// Gets or sets the pointer of the file.
		/// </summary>
		public long Pointer { get { return ptr; } set { ptr = value; } }
		/// <summary>
		/// Gets the end point of the file (Pointer+Length)
		/// </summary>
		public long EndPointer { get { return ptr + len; } }
		/// <summary>
		/// Gets or sets the length of the file.
		/// </summary>
		public int Length { get { return len; } set { len = value; } }
		/// <summary>
		/// Gets or sets the cut name of the file.
		/// </summary>
		public string Name { get { return name; } set { name = value; } }
		/// <summary>
		/// Gets or sets the full path and name of the file.
		/// </summary>
		public string FullName { get { return full_name; } set { full_name = value; } }

		/// <summary>
		/// Clones the current reference to a new object.
		/// </summary>
		/// <returns>A new GCFile created from the current holder.</returns>
		public GCFile Clone()
		{
			// Always a plain GCFile; Boot hides this with its own Clone, so the result depends on
			// the reference's static type.
			GCFile f = new GCFile();
			CopyObj(f);
			return f;
		}

		/// <summary>
		/// Copies the current object into a returning one.
		/// </summary>
		/// <param name="f">Returning object.</param>
		protected void CopyObj(GCFile f)
		{
			// Member-wise copy; strings are immutable, so copies can share them.
			f.id		= id;
			f.name_off	= name_off;
			f.ptr		= ptr;
			f.len		= len;
			f.name		= name;
			f.full_name	= full_name;
		}
	}
}
