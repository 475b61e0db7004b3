namespace Independentsoft.Office.Pdf
{
	/// <summary>
	/// One registered font face: a family name plus its weight/slant bucket, sourced
	/// from a file on disk or from raw bytes in memory.
	/// </summary>
	public class PdfFontSource
	{
		/// <summary>
		/// Values are fixed at construction because the font manager builds cache keys from them.
		/// </summary>
		private string family;
		private bool bold;
		private bool italic;
		private string filePath;
		private byte[] data;

		/// <summary>
		/// Exactly one source is expected. Data is read first and FilePath is used only when Data
		/// is null.
		/// </summary>
		internal PdfFontSource(string family, bool bold, bool italic, string filePath, byte[] data)
		{
			this.family = family;
			this.bold = bold;
			this.italic = italic;
			this.filePath = filePath;
			this.data = data;
		}

		/// <summary>Gets the font family name this face is registered under.</summary>
		public string Family { get { return family; } }

		/// <summary>Gets whether this face is the bold member of its family.</summary>
		public bool Bold { get { return bold; } }

		/// <summary>Gets whether this face is the italic member of its family.</summary>
		public bool Italic { get { return italic; } }

		/// <summary>Gets the source file path, or null when the face was registered from memory.</summary>
		public string FilePath { get { return filePath; } }

		/// <summary>Gets the raw font file bytes for a face registered from memory, or null.</summary>
		public byte[] Data { get { return data; } }
	}
}
