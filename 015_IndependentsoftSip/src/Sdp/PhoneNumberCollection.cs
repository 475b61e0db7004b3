using System;
using System.Collections.Specialized;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Phone numbers are kept as keys with null values, so adding one twice keeps a single entry; keys
	/// are case-insensitive.
	/// </summary>
	public class PhoneNumberCollection : System.Collections.ICollection, System.Collections.IEnumerable
	{
		private NameValueCollection phone = new NameValueCollection();


		public PhoneNumberCollection()
		{
		}
		

		public void Add(string phoneNumber)
		{
			this.phone.Set(phoneNumber, null);
		}
		
		
		public void Remove(string phoneNumber)
		{
			this.phone.Remove(phoneNumber);
		}
		
		
		public void Clear()
		{
			this.phone.Clear();
		}
		

		public string[] PhoneNumbers
		{
			get
			{
				return this.phone.AllKeys;
			}
		}
		
		
		public string this[int index]
		{
			get
			{
				return this.phone.AllKeys[index];
			}
		}


		/// <summary>
		/// Writes one "p=" line per address, joined by CRLF with none after the last.
		/// </summary>
		public override string ToString()
		{
			string stringValue = "";

			string[] values = this.phone.AllKeys;

			for(int i=0; i<values.Length; i++)
			{
				stringValue = stringValue + "p=" + values[i];
				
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
				return this.phone.Count;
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
		/// Enumerates the numbers themselves.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.phone.GetEnumerator();
		}

		#endregion
	}
}
