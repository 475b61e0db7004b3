namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents the storage directory entry of the compound file. 
	/// </summary>
	public class RootDirectoryEntry : DirectoryEntry
	{
		/// <summary>
		/// The root entry gets its fixed name and the root-storage type here, and Name has no
		/// setter, so both stay as set.
		/// </summary>
		internal RootDirectoryEntry()
		{
			name = Reference.GetXmlName(120,35);
			type = DirectoryEntryType.RootDirectoryEntry;
		}
		
		/// <summary>
		/// Gets the name. 
		/// </summary>
		public string Name
		{
			get 
			{ 
				return name; 
			}
		}
		
		/// <summary>
		/// Gets the directory entries. 
		/// </summary>
		public DirectoryEntryList DirectoryEntries
		{
			get
			{
				return children;
			}
		}
	}
}
