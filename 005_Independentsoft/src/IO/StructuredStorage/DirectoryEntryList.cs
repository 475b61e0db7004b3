using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{	
	/// <summary>
	/// List of entries with an added lookup by name.
	/// </summary>
	public class DirectoryEntryList : List<DirectoryEntry>
	{
        #region Properties

        /// <summary>
        /// Returns the DirectoryEntry with the specified name.
        /// </summary>      
        /// <param name="name">The name of the DirectoryEntry to return.</param>
        /// <returns>The DirectoryEntry</returns>
        public DirectoryEntry this[string name]
        {
            get
            {
                // Returns the first entry whose name matches exactly (case-sensitive), or null. A
                // null entry in the list throws here.
                for (int i = 0; i < this.Count; i++)
                {
                    DirectoryEntry directoryEntry = base[i];
                    
                    if (directoryEntry.Name == name)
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
