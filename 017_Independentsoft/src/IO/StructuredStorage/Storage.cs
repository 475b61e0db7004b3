namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a storage directory entry of the compound file. 
	/// </summary>
	public class Storage : DirectoryEntry
	{
		/// <summary>
		/// Creates a new Storage.
		/// </summary>    
		public Storage()
		{
			// Child entries live in the shared children list, which DirectoryEntries exposes
			// directly for changes.
			type = DirectoryEntryType.Storage;
		}
		
		/// <summary>
		/// Creates a new Storage. 
		/// </summary>
		/// <param name="name">Name.</param>    
		public Storage(string name) : this()
		{
			this.name = name;
		}
		
		/// <summary>
		/// Gets directory entries.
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
