namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a directory entry that can have children
	/// </summary>
	/// 
	public class Storage : DirectoryEntry
	{
		/// <summary>
		/// Initializes a new instance of the Storage class
		/// </summary>
		///
		public Storage()
		{
			objectType = ItemKind.Storage;
		}

		/// <summary>
		///  Initializes a new instance of the Storage class with the specified name
		/// </summary>
		///
		/// <param name="name">The name of the storage</param>
		/// 
		public Storage(string name) : this()
		{
			// The constructor chains to this(), so the entry kind is set to Storage before the
			// name is assigned.
			this.name = name;
		}
		#region Public Properties
		/// <summary>
		/// Gets the collection of directory entries
		/// </summary>
		public DirectoryEntryList DirectoryEntries
		{
			// This returns the inherited list itself, so adding to it changes this storage's
			// children.
			get{ return directoryEntries;}
		}
		#endregion
	}
}
