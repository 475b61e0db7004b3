/*
 * Keeps directory entries in an ArrayList and exposes list operations over it. Only the
 * single-entry Add rejects nulls and duplicate names. Sort delegates to DirectoryEntry.CompareTo,
 * and lookups by name scan in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
	public class DirectoryEntryCollection : ICollection
	{
		ArrayList directoryEntries = new ArrayList();

		public DirectoryEntryCollection()
		{			
		}

		/// <summary>
		/// Returns the new index. Duplicates are found by exact, case-sensitive name match in a
		/// linear scan, so each add costs time proportional to Count.
		/// </summary>
		public int Add(DirectoryEntry directoryEntry)
		{
			if (directoryEntry == null)
			{
				throw new ArgumentNullException("directoryEntry");
			}

			string name = directoryEntry.Name;
		
			if (name == null)
			{
				throw new ArgumentNullException("directoryEntry name");
			}

			for(int i=0; i<directoryEntries.Count; i++)
			{
				DirectoryEntry tempDirectoryEntry = (DirectoryEntry)directoryEntries[i];

				if (tempDirectoryEntry.Name == directoryEntry.Name)
				{
					throw new ArgumentException("Collection already contains directory entry");
				}
			}			

			return directoryEntries.Add(directoryEntry);
		}

		/// <summary>
		/// Appends without the null, name or duplicate checks of the single-entry Add.
		/// </summary>
		public void Add(DirectoryEntry[] directoryEntry)
		{
			for (int i = 0; i < directoryEntry.Length; i++)
			{
				directoryEntries.Add(directoryEntry[i]);
			}
		}

		public void Add(DirectoryEntryCollection collection)
		{
			for (int i = 0; i < collection.Count; i++)
			{
				directoryEntries.Add(collection[i]);
			}
		}

		/// <summary>
		/// Like the indexer setter, this bypasses the duplicate-name check.
		/// </summary>
		public void Insert(int index, DirectoryEntry directoryEntry)
		{
			directoryEntries.Insert(index, directoryEntry);
		}
				
		public void Remove(DirectoryEntry directoryEntry)
		{
			directoryEntries.Remove(directoryEntry);
		}
		
		public void RemoveAt(int index)
		{
			directoryEntries.RemoveAt(index);
		}

		public void RemoveRange(int index, int count)
		{
			directoryEntries.RemoveRange(index, count);
		}

		public void Clear()
		{
			directoryEntries.Clear();
		}

		public bool Contains(DirectoryEntry directoryEntry)
		{
			return directoryEntries.Contains(directoryEntry);
		}

		public int IndexOf(DirectoryEntry directoryEntry)
		{
			return directoryEntries.IndexOf(directoryEntry);
		}
		
		public IEnumerator GetEnumerator()
		{
			return directoryEntries.GetEnumerator();
		}
		
		public void TrimToSize()
		{
			directoryEntries.TrimToSize();
		}

		public void CopyTo(Array array, int index)
		{
			directoryEntries.CopyTo(array, index);
		}

		public void CopyTo(DirectoryEntry[] array, int index)
		{
			CopyTo((Array)array, index);
		}

		public DirectoryEntry[] ToArray()
		{
			// Resolves the element type by its full name to build a typed array; an empty
			// collection yields an empty array.
			return (DirectoryEntry[])directoryEntries.ToArray(Type.GetType("Independentsoft.IO.StructuredStorage.DirectoryEntry"));
		}

		public override System.String ToString()
		{
			return "";
		}

		/// <summary>
		/// Orders by name length, then by character code, using DirectoryEntry.CompareTo.
		/// </summary>
		public void Sort()
		{
			directoryEntries.Sort();
		}

		/// <summary>
		/// Returns the first exact, case-sensitive match, or null when no entry matches.
		/// </summary>
		public DirectoryEntry this[string name]
		{
			get
			{
				for (int index = 0; index < directoryEntries.Count; index++)
				{
					DirectoryEntry directoryEntry = (DirectoryEntry)(directoryEntries[index]);

					if (directoryEntry.Name == name) return directoryEntry;
				}

				return null;
			}
		}
	
		public DirectoryEntry this[int index]
		{
			get
			{
				return (DirectoryEntry)(directoryEntries[index]);
			}
			set
			{
				directoryEntries[index] = value;
			}
		}
		
		public int Count
		{
			get
			{
				return directoryEntries.Count;
			}
		}

		public int Capacity
		{
			get
			{
				return directoryEntries.Capacity;
			}
			set
			{
				directoryEntries.Capacity = value;
			}
		}		

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the collection itself as the lock object; the collection does no locking of its
		/// own.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}
	}
}
