/*
 * Typed list of RecipientMailbox objects that forwards each operation to a private ArrayList.
 * Contains, IndexOf and Remove compare by reference, since RecipientMailbox does not override
 * Equals. The collection reports itself as unsynchronized and returns itself as SyncRoot, so
 * callers that share it must lock on the instance.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange
{
    internal class RecipientMailboxCollection : System.Collections.ICollection
	{
		private System.Collections.ArrayList list = new System.Collections.ArrayList();

		public RecipientMailboxCollection()
		{	
		}

		public int Add(RecipientMailbox mailbox)
		{
			return(list.Add(mailbox));
		}

		public void AddRange(RecipientMailbox[] array)
		{
			for(int i = 0; i < array.Length; i++)
			{
				list.Add(array[i]);
			}
		}

		/// <summary>
		/// Count is captured before the loop, so appending a collection to itself doubles it rather
		/// than running forever.
		/// </summary>
		public void AddRange(RecipientMailboxCollection collection)
		{
			int count = collection.Count;
			for(int i = 0; i < count; i++)
			{
				list.Add(collection[i]);
			}
		}

		public void Insert(int index, RecipientMailbox mailbox)
		{
			list.Insert(index, mailbox);
		}

		public void Remove(RecipientMailbox mailbox)
		{
			list.Remove(mailbox);
		}
	
		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public void RemoveRange(int index, int count)
		{
			list.RemoveRange(index, count);
		}

		public void Clear()
		{
			list.Clear();
		}

		public bool Contains(RecipientMailbox mailbox)
		{
			return(list.Contains(mailbox));
		}

		public int IndexOf(RecipientMailbox mailbox)
		{
			return(list.IndexOf(mailbox));
		}

		/// <summary>
		/// Changing the list while enumerating makes the ArrayList enumerator throw
		/// InvalidOperationException.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return(list.GetEnumerator());
		}

		/// <summary>
		/// Shrinks Capacity to the current Count.
		/// </summary>
		public void TrimToSize()
		{
			list.TrimToSize();
		}

		public void CopyTo(System.Array array, int index)
		{
			list.CopyTo(array, index);
		}

		/// <summary>
		/// Delegates to the System.Array overload.
		/// </summary>
		public void CopyTo(RecipientMailbox[] array, int index)
		{
			this.CopyTo((System.Array) array, index);
		}

		/// <summary>
		/// Copies the items into a new RecipientMailbox[] whose length is Count.
		/// </summary>
		public RecipientMailbox[] ToArray()
		{
			return (RecipientMailbox[])list.ToArray(typeof(RecipientMailbox));
		}

		/// <summary>
		/// Returns an empty string whatever the contents.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		public RecipientMailbox this[int index]
		{
			get
			{
				return (RecipientMailbox) list[index]; 
			}
			set
			{
				list[index] = value;
			}
		}

		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		/// <summary>
		/// Setting Capacity below Count makes ArrayList throw ArgumentOutOfRangeException.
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

		public bool IsSynchronized
		{
			get 
			{
				return false;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}
	}
}
