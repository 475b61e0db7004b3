using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents an ordered collection of directory entries
	/// </summary>
	/// 
	public class DirectoryEntryCollection : ICollection
	{
		/// <summary>
		/// Entries keep insertion order. Add(DirectoryEntry) is the only method here that checks
		/// for null, empty or duplicate names.
		/// </summary>
		private ArrayList list = new ArrayList();

		/// <summary>
		///  Initializes a new instance of the DirectoryEntryCollection class
		/// </summary>
		///
		public DirectoryEntryCollection()
		{
		}

		/// <summary>
		///  Adds a new directory entry to the directory entry collection
		/// </summary>
		///
		/// <param name="directoryEntry">The directory entry to add</param>
		/// 
		/// <returns>The zero-based index at which the directoryEntry parameter has been added</returns>
		/// 
        /// <exception cref="System.ArgumentNullException">The directory entry is null</exception>
        /// <exception cref="System.ArgumentNullException">The directory entry name is null or empty</exception>
        /// <exception cref="System.ArgumentException">The directory entry with the same name already exist in the collection</exception>
		public int Add(DirectoryEntry directoryEntry)
		{
			if(directoryEntry == null)
			{
				throw new ArgumentNullException("directoryEntry");
			}

			// A null or empty name is rejected so that every entry added through this overload can
			// be found by this[string].
			if(directoryEntry.Name == null || directoryEntry.Name.Length == 0)
			{
				throw new ArgumentNullException("Directory entry name is null or empty");
			}

			// String == is ordinal and case-sensitive, so names differing only in case are both
			// accepted. The linear scan makes adding n entries O(n²).
			for (int i = 0; i < list.Count; i++)
			{
				if(((DirectoryEntry)list[i]).Name == directoryEntry.Name)
				{
					throw new ArgumentException("Directory entry with the same name already exist in the collection");
				}
			}

			// ArrayList.Add returns the index of the new entry, which is the previous Count.
			return list.Add(directoryEntry);
		}

		/// <summary>
		///  Adds an array of directory entries to the end of the collection
		/// </summary>
		///
		/// <param name="directoryEntry">The array of directory entries that represents the collection to add</param>
		///
		public void Add(DirectoryEntry[] directoryEntry)
		{
			// A null array throws NullReferenceException before anything is added.
			for(int i = 0; i < directoryEntry.Length; i++)
			{
				list.Add(directoryEntry[i]);
			}
		}

		/// <summary>
		///  Adds a collection of directory entries to the end of the collection
		/// </summary>
		///
		/// <param name="collection">The collection of directory entries to add</param>
		///
		public void Add(DirectoryEntryCollection collection)
		{
			// The entries are shared with the source collection, not copied.
			for(int i = 0; i < collection.Count; i++)
			{
				list.Add(collection[i]);
			}
		}

		/// <summary>
		///  Inserts a directory entry into a collection at the specified index
		/// </summary>
		///
		/// <param name="index">The zero-based index at which the directoryEntry parameter should be inserted</param>
		/// <param name="directoryEntry">The directory entry to insert</param>
		///
		public void Insert(int index, DirectoryEntry directoryEntry)
		{
			// The index may equal Count to append; any other out-of-range index throws
			// ArgumentOutOfRangeException.
			list.Insert(index, directoryEntry);
		}
		
		/// <summary>
		/// Removes the first occurrence of the specific directory entry from the collection
		/// </summary>
		///
		/// <param name="directoryEntry">The directory entry to remove</param>
		///
		public void Remove(DirectoryEntry directoryEntry)
		{
			// Remove, Contains and IndexOf match entries by Equals, not by name. Remove does
			// nothing when there is no match.
			list.Remove(directoryEntry);
		}

		/// <summary>
		///  Removes the directory entry at the specified index of the collection
		/// </summary>
		///
		/// <param name="index">The zero-based index of the directory entry to remove</param>
		///
		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}


		/// <summary>
		/// Removes a range of directory entries from the collection
		/// </summary>
		///
		/// <param name="index">The zero-based index from where has to start removing the directory entries</param>
		/// <param name="count">The number of directory entries to remove</param>
		///
		public void RemoveRange(int index, int count)
		{
			list.RemoveRange(index, count);
		}

		/// <summary>
		///  Removes all elements from the collection
		/// </summary>
		///
		public void Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// Indicates whether the specified directory entry is found in the collection
		/// </summary>
		///
		/// <param name="directoryEntry">The directory entry object to locate in the collection</param>
		///
		/// <returns>True if the directory entry object is found in the collection otherwise false</returns>
		/// 
		public bool Contains(DirectoryEntry directoryEntry)
		{
			return list.Contains(directoryEntry);
		}

		/// <summary>
		/// Returns the zero-based index of the first occurrence of a directory entry in the collection
		/// </summary>
		///
		/// <param name="directoryEntry">The directory entry object to locate in the collection</param>
		///
		/// <returns>The zero-based index of the first occurrence of a directory entry in the collection</returns>
		/// 
		public int IndexOf(DirectoryEntry directoryEntry)
		{
			// Returns -1 when the entry is absent.
			return list.IndexOf(directoryEntry);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a collection
		/// </summary>
		///
		/// <returns>An enumerator that can iterate through a collection</returns>
		/// 
		public IEnumerator GetEnumerator()
		{
			// Changing the collection during enumeration makes the enumerator throw
			// InvalidOperationException.
			return list.GetEnumerator();
		}

		/// <summary>
		///  Sets the capacity to the actual number of directory entries in the collection, if that number is less than five percent of current capacity
		/// </summary>
		/// 
		public void TrimToSize()
		{
			list.TrimToSize();
		}

		#region ICollection Members

		/// <summary>
		/// Copies the collection or a portion of it to an one-dimensional array
		/// </summary>
		///
		/// <param name="array">The array that is the destination of the elements copied from collection</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		/// 
		public void CopyTo(Array array, int index)
		{
			// Throws if the array is too small from index onward or cannot hold DirectoryEntry
			// values.
			list.CopyTo(array, index);
		}

		/// <summary>
		/// Copies the collection or a portion of it to an one-dimensional array
		/// </summary>
		///
		/// <param name="array">The array that is the destination of the elements copied from collection</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		/// 
		public void CopyTo(DirectoryEntry[] array, int index)
		{
			// The cast selects the Array overload; without it this call would recurse into itself.
			CopyTo((Array) array, index);
		}

		/// <summary>
		///  Returns a new object that is a copy of the current directory entry collection object
		/// </summary>
		///
		/// <returns>A new object that is a copy of the current collection object</returns>
		/// 
		public DirectoryEntry[] ToArray()
		{
			// The typed array holds the same entry references, so changing an entry through it
			// changes the entry in the collection.
			return (DirectoryEntry[]) list.ToArray(typeof(DirectoryEntry));
		}
		/// <summary>
		///  Returns a string that represents the current object
		/// </summary>
		///
		/// <returns>A string that represents the current object</returns>
		public override String ToString()
		{
			return "DirectoryEntryCollection";
		}
		/// <summary>
		/// Sorts the directory entries in the collection
		/// </summary>
		/// 
		public void Sort()
		{
			// Sorting uses the entries' IComparable implementation. If there is none, Sort throws
			// InvalidOperationException.
			list.Sort();
		}
		#endregion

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
				// Returns the first exact, case-sensitive match, or null when nothing matches, so
				// callers must check for null.
				for (int i = 0; i < list.Count; i++)
				{
					DirectoryEntry directoryEntry = (DirectoryEntry)list[i];

					if(directoryEntry.Name == name)
					{
						return directoryEntry;
					}
				}

				return null;
			}
		}


		/// <summary>
		/// Gets or sets the directory entry at the specified index of the collection
		/// </summary>
		///
		/// <param name="index">The zero-based index of the element</param>
		public DirectoryEntry this[int index]
		{
			get { return (DirectoryEntry)list[index];}
			set{ list[index] = value;}
		}

		/// <summary>
		/// Gets the number of directory entries actually contained in the collection
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Gets or sets the number of elements that the collection can contain
		/// </summary>
		public int Capacity
		{
			get{ return list.Capacity;}
			// Setting a value below Count throws ArgumentOutOfRangeException.
			set{ list.Capacity = value;}
		}

		#endregion

		#region ICollection Members

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread safe)
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection
		/// </summary>
		public object SyncRoot
		{
			// Callers that need thread safety must lock on the collection instance itself.
			get { return this; }
		}

		#endregion
	}
}
