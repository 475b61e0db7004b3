using System;
using System.Collections;

using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a collection of DirectoryEntry objects.
	/// </summary>
	public class DirectoryEntryCollection : ICollection
	{
		private ArrayList list = new ArrayList();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DirectoryEntryCollection()
		{
		}	

		/// <summary>
		/// Adds a DirectoryEntry object to the collection.
		/// </summary>
		/// <param name="directoryEntry">A DirectoryEntry object to add to the collection.</param>
		public int Add(DirectoryEntry directoryEntry)
		{
			if (directoryEntry == null)
			{
				throw new ArgumentNullException("directoryEntry");
			}

			// Names must be unique within the collection; Add throws on a duplicate name.
			string path = directoryEntry.Name;

			if (path == null)
			{
				// The message text is passed as the parameter name of the exception.
				throw new ArgumentNullException("Directory entry path cannot be null");
			}

			DirectoryEntry tempDirectoryEntry;

			// The duplicate check scans every entry, so adding n entries costs O(n²) comparisons.
			for (int i = 0; i < list.Count; i++)
			{
				tempDirectoryEntry = (DirectoryEntry)list[i];

				if ((tempDirectoryEntry.Name == directoryEntry.Name))
				{
					throw new ArgumentException("Directory Entry with same path already exists");
				}
			}

			return list.Add(directoryEntry);
		}

		/// <summary>
		/// Adds an array of directory entries to the collection.
		/// </summary>
		/// <param name="directoryEntry">An array of directory entries to add to the collection.</param>
		public void Add(DirectoryEntry[] directoryEntry)
		{		
			// Unlike Add for a single entry, the array and collection overloads do not check for
			// null or duplicate names.
			for (int i = 0; i < directoryEntry.Length; i++)
			{
				list.Add(directoryEntry[i]);
			}
		}

		/// <summary>
		/// Adds an array of directory entries to the collection.
		/// </summary>
		/// <param name="collection">DirectoryEntryCollection object that will be added to the collection.</param>
		public void Add(DirectoryEntryCollection collection)
		{
			for (int i = 0; i < collection.Count; i++)
			{
				list.Add(collection[i]);
			}
		}

		/// <summary>
		/// Inserts a directory entry into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the entry should be inserted.</param>
		/// <param name="directoryEntry">A DirectoryEntry object to insert in the collection.</param>
		public void Insert(int index, DirectoryEntry directoryEntry)
		{
			// Insert and the index setter also skip the duplicate-name check.
			list.Insert(index, directoryEntry);
		}

		/// <summary>
		/// Removes a directory entry from the collection. 
		/// </summary>
		/// <param name="directoryEntry">A DirectoryEntry object to remove.</param>
		public void Remove(DirectoryEntry directoryEntry)
		{
			list.Remove(directoryEntry);
		}

		/// <summary>
		/// Removes the directory entry at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element entry to remove.</param>
		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of elements from the collection.
		/// </summary>
		/// <param name="index">The zero-based starting index of the range of elements to remove.</param>
		/// <param name="count">The number of elements to remove.</param>
		public void RemoveRange(int index, int count)
		{
			list.RemoveRange(index, count);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		public void Clear()
		{
			list.Clear();
		}
		
		/// <summary>
		/// Determines whether a DirectoryEntry object is in the collection.
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry object to locate in the collection.</param>
		/// <returns>True if item is found in the collection; otherwise, false.</returns>
		public bool Contains(DirectoryEntry directoryEntry)
		{
			return list.Contains(directoryEntry);
		}

		/// <summary>
		/// Searches for the specified DirectoryEntry object and returns the zero-based index in the collection.
		/// </summary>
		/// <param name="directoryEntry">DirectoryEntry object to locate in the collection.</param>
		/// <returns>The zero-based index of value within the collection, if found; otherwise, a negative number.</returns>
		public int IndexOf(DirectoryEntry directoryEntry)
		{
			return list.IndexOf(directoryEntry);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the DirectoryEntryCollection. 
		/// </summary>
		/// <returns>An IEnumerator that iterate through the DirectoryEntryCollection.</returns>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		/// <summary>
		/// Sets the capacity to the actual number of elements in the collection.
		/// </summary>
		public void TrimToSize()
		{
			list.TrimToSize();
		}

		/// <summary>
		/// Copies the entire DirectoryEntryCollection to a compatible one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional array to copy into.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}

		/// <summary>
		/// Copies the entire DirectoryEntryCollection to a compatible one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional array to copy into.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(DirectoryEntry[] array, int index)
		{
			CopyTo((Array)array, index);
		}

		/// <summary>
		/// Copies the elements of the DirectoryEntryCollection to a new DirectoryEntry array.
		/// </summary>
		/// <returns>new DirectoryEntry array.</returns>
		public DirectoryEntry[] ToArray()
		{
			// The element type is looked up by name; every element must be a DirectoryEntry or the
			// copy throws.
			return (DirectoryEntry[])list.ToArray(Type.GetType("Independentsoft.IO.StructuredStorage.DirectoryEntry"));
		}

		/// <summary>
		/// Returns the DirectoryEntry collection as a formatted string.
		/// </summary>
		/// <returns>The string representation of the collection.</returns>
		public override string ToString()
		{
			return "DirectoryEntry collection";
		}

		/// <summary>
		/// Sorts the elements in the DirectoryEntryCollection. 
		/// </summary>
		public void Sort()
		{
			// Sorting uses DirectoryEntry.CompareTo, so entries order by name length first and
			// then by code unit.
			list.Sort();
		}
		
		/// <summary>
		/// Returns a DirectoryEntry object with a specific name.
		/// </summary>
		/// <param name="name">DirectoryEntry object name.</param>
		/// <returns>DirectoryEntry object if exists; otherwise, null.</returns>
		public DirectoryEntry this[string name]
		{
			get
			{
				DirectoryEntry entry;

				for (int i = 0; i < list.Count; i++)
				{
					entry = (DirectoryEntry)list[i];

					// Name lookup is an ordinal, case-sensitive comparison; the first match wins
					// and a missing name gives null.
					if (entry.Name == name)
					{
						return entry;
					}
				}

				return null;
			}
		}
		
		/// <summary>
		/// Returns a DirectoryEntry object at a specific zero based index.
		/// </summary>
		public DirectoryEntry this[int index]
		{
			get
			{
				return (DirectoryEntry)list[index];
			}
			set
			{
				list[index] = value;
			}
		}

		/// <summary>
		/// Returns count of DirectoryEntry object in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		/// <summary>
		/// Gets or sets the number of directory entries the DirectoryEntryCollection can contain.
		/// </summary>
		public int Capacity
		{
			get
			{
				return list.Capacity;
			}
			set
			{
				list.Capacity = value;
			}
		}

		/// <summary>
		/// Returns always false.
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the DirectoryEntryCollection.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				// Returning the collection itself means outside code locking on SyncRoot locks the
				// same object.
				return this;
			}
		}
	}
}
