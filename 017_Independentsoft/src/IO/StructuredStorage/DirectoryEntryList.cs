/*
 * Generic list of directory entries with a name indexer that returns the first exact match, or
 * null.
 */
using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
	public class DirectoryEntryList : List<DirectoryEntry>
	{
		public DirectoryEntry this[string name]
		{
			get
			{
				for (int index = 0; index < Count; index++)
				{
					DirectoryEntry directoryEntry = base[index];

					if (directoryEntry.Name == name) return directoryEntry;
				}

				return null;
			}
		}
	}
}
