namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// An entry of a compound file's directory: a storage (with child entries) or a stream (with
	/// data).
	/// </summary>
	public abstract class DirectoryEntry
	{
		internal ItemKind objectType;
		internal string name;
		internal byte[] buffer;
		internal DirectoryEntryList directoryEntries = new DirectoryEntryList();

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
