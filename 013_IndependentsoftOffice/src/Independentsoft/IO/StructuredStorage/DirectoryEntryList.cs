using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a strongly typed list of DirectoryEntry objects
	/// </summary>
	public class DirectoryEntryList : List<DirectoryEntry>
	{
		#region Public Properties
		/// <summary>
		/// Gets the directory entry with the specified name
		/// </summary>
		///
		/// <param name="name">The name of a directory entry</param>
		public DirectoryEntry this[string name]
		{
			get
			{ 
				// A linear, case-sensitive search returns the first match, or null. List<T> itself
				// accepts duplicate names.
				for (int i = 0; i < this.Count; i++)
				{
					DirectoryEntry directoryEntry = base[i];

					if(directoryEntry.Name == name)
					{
						return directoryEntry;
					}
				}

				return null;
			}
		}
		#endregion
	}
}
