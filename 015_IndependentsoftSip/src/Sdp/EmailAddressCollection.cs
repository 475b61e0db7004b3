/*
 * Keeps a set of email address texts as the keys of a NameValueCollection with null values, and
 * writes them out as e= lines. Adding an address already present creates no new entry, and the
 * default NameValueCollection matches keys without regard to case, so addresses that differ only
 * in case collapse into one.
 */
using System;
using System.Collections.Specialized;

namespace Independentsoft.Sip.Sdp
{
	public class EmailAddressCollection : System.Collections.ICollection, System.Collections.IEnumerable
	{
		private NameValueCollection email = new NameValueCollection();


		public EmailAddressCollection()
		{
		}
		

		public void Add(string emailAddress)
		{
			this.email.Set(emailAddress, null);
		}
		
		
		public void Remove(string emailAddress)
		{
			this.email.Remove(emailAddress);
		}
		
		
		public void Clear()
		{
			this.email.Clear();
		}
		

		public string[] EmailAddresses
		{
			get
			{
				return this.email.AllKeys;
			}
		}
		
		
		/// <summary>
		/// Index follows the order in which addresses were first added.
		/// </summary>
		public string this[int index]
		{
			get
			{
				return this.email.AllKeys[index];
			}
		}


		public override string ToString()
		{
			string stringValue = "";

			string[] values = this.email.AllKeys;

			for(int i=0; i<values.Length; i++)
			{
				stringValue = stringValue + "e=" + values[i];
				
				if(i<Count-1)
				{
					stringValue = stringValue + "\r\n";
				}
			}

			return stringValue;
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		
		public int Count
		{
			get
			{
				return this.email.Count;
			}
		}
		
		public void CopyTo(Array array, int index)
		{
		}
		
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Enumerates the addresses, because the underlying collection's enumerator yields its
		/// keys.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.email.GetEnumerator();
		}

		#endregion
	}
}
