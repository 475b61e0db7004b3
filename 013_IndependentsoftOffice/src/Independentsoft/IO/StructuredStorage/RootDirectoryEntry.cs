namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a root directory entry of the directory structure
	/// </summary>
	/// 
	public class RootDirectoryEntry : DirectoryEntry
	{		
		/// <summary>
		/// Only this library can create the root entry. Its name is fixed to "Root Entry", and this
		/// class exposes no setter for it.
		/// </summary>
		internal RootDirectoryEntry()
		{
			name = "Root Entry";
			objectType = ItemKind.RootStorage;
		}
		#region Public Properties
		/// <summary>
		/// Gets the name of the root directory entry
		/// </summary>
		public string Name
		{
			get{ return name;}
		}
		
		/// <summary>
		/// Gets the collection of directory entries
		/// </summary>
		public DirectoryEntryList DirectoryEntries
		{
			get{ return directoryEntries;}
		}
		#endregion
	}
}
