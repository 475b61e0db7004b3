/*
 * Stores bandwidth values keyed by type in a NameValueCollection, keeping each number as text and
 * converting it back with Convert.ToInt32 on every read. Adding a type that is already present
 * replaces its value, so each type appears once, and lookups ignore letter case as the default
 * NameValueCollection does. ToString writes one b= line per type.
 */
using System;
using System.Collections.Specialized;

namespace Independentsoft.Sip.Sdp
{
	public class BandwidthCollection : System.Collections.ICollection, System.Collections.IEnumerable
	{
		private NameValueCollection bandwidth = new NameValueCollection();


		public BandwidthCollection()
		{
		}


        /// <summary>
        /// Copies Type and Value out of the given object, so later changes to that object do not
        /// reach the stored entry.
        /// </summary>
        public void Add(Bandwidth bandwidth)
        {
			this.bandwidth.Set(bandwidth.Type, bandwidth.Value.ToString());
		}


		public void Add(string type, int value)
		{
			this.bandwidth.Set(type, value.ToString());
		}


        public void Remove(string type)
        {
			this.bandwidth.Remove(type);
		}


        public void Clear()
        {
			this.bandwidth.Clear();
		}


        public string[] Types
        {
			get
			{
				return this.bandwidth.AllKeys;
			}
		}


        /// <summary>
        /// Positions follow the order in which types were first added; an index out of range
        /// throws.
        /// </summary>
        public int this[int index]
        {
			get
			{
				return Convert.ToInt32(this.bandwidth[index]);
			}
		}


        /// <summary>
        /// A type that is not stored yields null text, which Convert.ToInt32 turns into 0, so a
        /// missing type reads the same as a zero value.
        /// </summary>
        public int this[string type]
        {
			get
			{
				return Convert.ToInt32(this.bandwidth[type]);
			}
		}


        public int Get(int index)
        {
			return Convert.ToInt32(this.bandwidth.Get(index));
		}


        public int Get(string type)
        {
			return Convert.ToInt32(this.bandwidth.Get(type));
		}


        public void Set(string type, int value)
        {
			this.bandwidth.Set(type, value.ToString());
		}


        /// <summary>
        /// Count equals the number of keys, so the CRLF is left out only after the last line; two
        /// entries give b=AS:128, a CRLF, then b=CT:64.
        /// </summary>
        public override string ToString()
        {
			string stringValue = "";

			string[] keys = this.bandwidth.AllKeys;

            for(int i=0; i<keys.Length; i++)
            {
				stringValue = stringValue + "b=" + keys[i] + ":" + this[keys[i]];
				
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
				return this.bandwidth.Count;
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
		/// Enumerates the type keys, not the numeric values.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.bandwidth.GetEnumerator();
		}

	#endregion
	}
}
