using System;
using System.Collections;

namespace Independentsoft.IO.StructuredStorage
{	
	/// <summary>
	/// Represents a strongly typed collection of <see cref="Independentsoft.IO.StructuredStorage.DirectoryEntry">DirectoryEntry</see> objects.
	/// </summary>

	public class DirectoryEntryCollection : ICollection
	{
      	/// <summary>
      	/// Backing list. Only the single-entry Add enforces non-null, unique names.
      	/// </summary>
      	private ArrayList list = new ArrayList();

		/// <summary>
		/// Initializes a new instance of the DirectoryEntryCollection class. 
		/// </summary>
        public DirectoryEntryCollection()
        {
        }
        
        /// <summary>
		/// Adds a directory entry to the DirectoryEntryCollection.
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry to be added to the DirectoryEntryCollection.</param>
		/// <returns>The position at which the new DirectoryEntry was inserted.</returns>
		/// <exception cref="System.ArgumentNullException">If the specified parameter is null.</exception>
		public int Add(DirectoryEntry directoryEntry) 
		{
			DirectoryEntry de;
			
			if (directoryEntry == null) 
			{
          		throw new ArgumentNullException("DirectoryEntry") ;
       		}
       		
       		// Names are compared with == (ordinal, case-sensitive), so entries differing only by
       		// case are both accepted.
       		if(directoryEntry.Name == null)
			{
				throw new ArgumentNullException("Name");
			}
       		
			for(int i = 0; i < list.Count; i++)
			{
				de = (DirectoryEntry)list[i];
				
				if(de.Name == directoryEntry.Name)
				{	
					throw new ArgumentException("DirectoryEntry with the same name already exist in collection.");
       			}
			}
      		
      		return list.Add(directoryEntry);
		}
		
		/// <summary>
		/// Adds the specified array of DirectoryEntry to the DirectoryEntryCollection.
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry array to be added to the DirectoryEntryCollection.</param>
		public void Add(DirectoryEntry[] directoryEntry)
		{
			// Unlike Add(DirectoryEntry), this adds entries without null or duplicate-name checks.
			// Throws if the array is null.
			for(int i = 0; i<directoryEntry.Length;i++)
			{
				list.Add(directoryEntry[i]);
			}
		}	
		
		/// <summary>
		/// Adds the specified collection of DirectoryEntry to the DirectoryEntryCollection.
		/// </summary>
		/// <param name="collection">The DirectoryEntry collection to be added to the DirectoryEntryCollection.</param>
		public void Add(DirectoryEntryCollection collection)
		{
			// No null or duplicate-name checks. Adding a collection to itself never ends, because
			// Count grows with each add.
			for(int i = 0; i<collection.Count;i++)
			{
				list.Add(collection[i]);
			}
		}						
				
		/// <summary>
		/// Inserts a DirectoryEntry object into the DirectoryEntryCollection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the DirectoryEntry should be inserted.</param>
		/// <param name="directoryEntry">The DirectoryEntry to insert into the DirectoryEntryCollection.</param>
		public void Insert(int index, DirectoryEntry directoryEntry)
		{
			// No null or duplicate-name checks are applied here.
			list.Insert(index,directoryEntry);
		}
		
		/// <summary>
		/// Removes a specific DirectoryEntry from the DirectoryEntryCollection. 
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry to remove from the DirectoryEntryCollection.</param>
		public void Remove(DirectoryEntry directoryEntry)
		{
			list.Remove(directoryEntry);
		}
		
		
		/// <summary>
		/// Removes the DirectoryEntry at the specified index. 
		/// </summary>
		/// <param name="index">The zero-based index of the DirectoryEntry to remove.</param>
		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of DirectoryEntry from the DirectoryEntryCollection. 
		/// </summary>
		/// <param name="index">The zero-based starting index of the range of entries to remove.</param>
		/// <param name="count">The number of entries to remove.</param>
		public void RemoveRange(int index, int count)
		{
			list.RemoveRange(index, count);
		}
		
		/// <summary>
		/// Removes all items from the DirectoryEntryCollection.
		/// </summary>	
		public void Clear()
		{
			list.Clear();
		}
		
		/// <summary>
		/// Determines whether a DirectoryEntry is in the DirectoryEntryCollection. 
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry to locate in the DirectoryEntryCollection.</param>
		/// <returns>true if item is found in the DirectoryEntryCollection; otherwise, false.</returns>
		public bool Contains(DirectoryEntry directoryEntry)
		{
			return list.Contains(directoryEntry);
		}
		
		/// <summary>
		/// Searches the DirectoryEntryCollection for a specific DirectoryEntry and returns the zero-based index of the first occurrence within the entire DirectoryEntryCollection.
		/// </summary>
		/// <param name="directoryEntry">The DirectoryEntry to locate in the DirectoryEntryCollection.</param>
		/// <returns>The zero-based index of the first occurrence of item within the entire DirectoryEntryCollection, if found; otherwise, –1.</returns>
		public int IndexOf(DirectoryEntry directoryEntry)
		{
			return list.IndexOf(directoryEntry);
		}
		
		
		/// <summary>
		/// Returns an enumerator that can iterate through the DirectoryEntryCollection.
		/// </summary>
		/// <returns>An IEnumerator for the entire DirectoryEntryCollection.</returns>	
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
		
		/// <summary>
		/// Sets the capacity to the actual number of elements in the DirectoryEntryCollection.
		/// </summary>
		public void TrimToSize()
		{
			list.TrimToSize();
		}
		
		
		/// <summary>
		/// Copies the DirectoryEntryCollection to a compatible one-dimensional Array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from DirectoryEntryCollection.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}
		
		/// <summary>
		/// Copies the DirectoryEntryCollection to a compatible one-dimensional Array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from DirectoryEntryCollection.</param>
		/// <param name="index">Zero-based index in array at which copying begins.</param>
		public void CopyTo(DirectoryEntry[] array, int index)
		{
			((ICollection)this).CopyTo(array, index);
		}
		
						
		/// <summary>
		/// Copies the DirectoryEntryCollection elements to a new DirectoryEntry class array.
		/// </summary>
		/// <returns>An DirectoryEntry class array containing copies of the elements of the DirectoryEntryCollection.</returns>
		public DirectoryEntry[] ToArray()
		{
			return (DirectoryEntry[])list.ToArray(typeof(DirectoryEntry));
		}

		public override string ToString()
		{
			return "DirectoryEntryCollection";
		}	

		/// <summary>
		/// Sorts the DirectoryEntryCollection.
		/// </summary>
		public void Sort()
		{
			// Uses DirectoryEntry.CompareTo, which throws if an element is null or is not a
			// DirectoryEntry.
			list.Sort();
		}
				
		#region Properties
		
		/// <summary>
		/// Gets the DirectoryEntry specified by index.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">If property setted with an invalid value.</exception>
		public DirectoryEntry this [int index] 
     	{
        	get 
        	{
         		return (DirectoryEntry)list[index];
        	}
        	set
        	{
        		// The setter bypasses the null and duplicate-name checks in Add.
        		list[index] = value;
        	}
      	}

      	/// <summary>
      	/// Returns the DirectoryEntry with specified name.
      	/// </summary>
      	/// <param name="name">The name of the DirectoryEntry to return.</param>
      	/// <returns>The DirectoryEntry</returns>
	    public DirectoryEntry this[string name]
	    {
	    	get
	    	{
				// Linear, case-sensitive search. Returns the first match, or null if no entry has
				// that name.
				for(int i = 0; i < list.Count; i++)
				{
					DirectoryEntry de = (DirectoryEntry)list[i];
					if(de.Name == name)
					{
						return de;
					}					
	       		}
	       		
	       		return null;
	    	}

	    }
	    
	    /// <summary>
		/// Gets the number of elements contained in the DirectoryEntryCollection.
		/// </summary>
      	public int Count 
      	{
        	get 
        	{ 
          		return list.Count;
        	}
      	}	      	
      	
      	
		/// <summary>
		/// Gets or sets the number of elements that the DirectoryEntryCollection can contain.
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
		/// Gets a value indicating whether access to the DirectoryEntryCollection is synchronized.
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
          	 	return this;
      		}
   		}			
			
		#endregion						
	}
}
