using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Independentsoft.Sip
{
	/// <summary>
	/// A header is a name-value pair definition that provides message specific information. Request and response use headers to describe resource properties and body information.
	/// </summary>
	public class Header : ICollection
	{
		/// <summary>
		/// Keys are matched with the Hashtable's default comparer, which is case-sensitive, so
		/// names known to SipText are converted to their canonical form before every lookup.
		/// </summary>
		private Hashtable headers = new Hashtable();

		#region constructor

        /// <summary>
        /// Constructs a new Header.
        /// </summary>
		public Header()
		{
			
		}

        /// <summary>
        /// Constructs a new Header.
        /// </summary>
        /// <param name="header">The header as string.</param>
		public Header( string header )
		{
			// Parsing goes through Add, so a name that occurs more than once in the text ends up
			// as one comma-joined value.
			Parse( header );
		}

        #endregion

		#region Public Methods
		public void Add( StandardHeader headerKey, string headerValue )
		{
			string key = SipEnumConverter.FormatStandardHeader( headerKey );
			Add(key, headerValue);
		}
	    
		/// <summary>
		/// Adds a header with the specified name and value to the header collection.
		/// </summary>
		/// <param name="headerKey">The header name.</param>
		/// <param name="headerValue">The header value.</param>
		public void Add( string headerKey, string headerValue )
		{
            // A null key is rejected here; the two-argument Set does not reject it the same way.
            if (headerKey == null)
            {
                throw new ArgumentNullException("headerKey", "The header key cannot be null.");
            }
			
			// Known names are converted to their canonical form so that two different spellings of
			// the same header share one entry.
			if(SipText.ContainsHeaderName(headerKey))
			{
				headerKey =SipText.GetCanonicalName(headerKey);
			}
			
			object key = headers[headerKey];
			
			// A repeated header is merged rather than replaced. For example, adding "Via" with "a"
			// and then "b" stores "a,b".
			if(key == null)
			{
				headers.Add(headerKey, headerValue);
			}
			else
			{
				string previousValue = (string)key;
				
				headerValue = previousValue + "," + headerValue;
				
				// Hashtable.Add throws on a key that already exists, so the old entry is removed
				// before the merged value is stored.
				headers.Remove(headerKey);
				headers.Add(headerKey, headerValue);
			}
		}

	    /// <summary>
	    /// Unfolds continuation lines. A line that starts with a space or tab is appended to the
	    /// value of the header before it.
	    /// </summary>
	    private void Parse(string header)
        {
			String[] aStrings = header.Split(SipText.LineEndChars);
			
			String name = null;	
			String value = null;
			
            foreach (string aString in aStrings)
			{
				// Splitting on each line-end character leaves empty strings between CR and LF, so
				// they are skipped.
				if(aString.Length > 0)
				{
					if(!aString.StartsWith(" ") && !aString.StartsWith("\t"))
					{
						// A new header line begins, so the header collected so far is stored
						// first.
						if(value != null)
						{
                            value = value.TrimStart();
                            Add(name, value);
                        
                            name = null;
                            value = null;
						}

						// Only the first colon separates the name from the value, so colons inside
						// the value are kept. A line with no colon is dropped.
						int index = aString.IndexOf(":");
				
						if( index > -1 )
						{
							name = aString.Substring( 0, index );
							value = aString.Substring( index+1);
						}
					}
					else
					{
						value = value + aString;
					}
				}			
			}
			
			// The last header has no following line to trigger its store, so it is flushed here.
			if(value != null)
			{
				value = value.TrimStart();
                Add(name, value);
			}
        }
		#endregion

		#region Properties		

		#region ICollection Members

		/// <summary>
		/// Gets a value indicating whether access to the header collection is synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return headers.IsSynchronized;
			}
		}

		/// <summary>
		/// Gets the number of headers.
		/// </summary>
		public int Count
		{
			get
			{
				return headers.Count;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the header collection.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return headers.SyncRoot;
			}
		}

		/// <summary>
		/// Copies the headers to an array.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			headers.CopyTo(array, index);
		}

		/// <summary>
		/// Returns an enumerator over the headers.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return headers.GetEnumerator();
		}

		#endregion

		/// <summary>
		///	Gets a value indicating whether the header collection is read-only. 
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return headers.IsReadOnly;
			}
		}	
		
		public string this[StandardHeader headerKey]
		{
			get
			{
				string key = SipEnumConverter.FormatStandardHeader( headerKey );
				return this[key];
			}
			set
			{
				string key = SipEnumConverter.FormatStandardHeader( headerKey );
				Set(key, value);
			}
		}

        /// <summary>
        /// Gets or sets the specified header as string.
        /// </summary>
		public string this[string headerKey]
		{
			get
			{
				if (SipText.ContainsHeaderName(headerKey))
				{
					headerKey = SipText.GetCanonicalName(headerKey); //set full
				} 

				object value = headers[headerKey];
              			
				// Returns null, not an empty string, when the header is absent.
				if(value != null)
				{
					return (string)value;
				}
				
				return null;
			}
			set
			{
				if(SipText.ContainsHeaderName(headerKey))
				{
					headerKey =SipText.GetCanonicalName(headerKey); //set full
				}

                Set(headerKey, value);
			}
		}
		
		public void Remove(StandardHeader headerKey)
		{
			string key = SipEnumConverter.FormatStandardHeader( headerKey );
			Remove(key);
		}

        /// <summary>
        /// Removes a header from the header collection.
        /// </summary>
        /// <param name="headerKey">The header name.</param>
		public void Remove( string headerKey )
		{
			if(SipText.ContainsHeaderName(headerKey))
			{
				headerKey =SipText.GetCanonicalName(headerKey);     //set full
			}

            headers.Remove(headerKey);
		}

		public void Set(StandardHeader headerKey, string value)
		{
			string key = SipEnumConverter.FormatStandardHeader( headerKey );
			Set(key, value);
        }

        /// <summary>
        /// Sets the specified header value.
        /// </summary>
		public void Set( string headerKey, string value )
		{
            if (headerKey == null)
            {
               headers.Remove(headerKey);
            }
			
			if(SipText.ContainsHeaderName(headerKey))
			{
				headerKey =SipText.GetCanonicalName(headerKey);   //set full
			}
			
            headers.Remove(headerKey);
			headers.Add(headerKey, value);
		}

		public bool Contains(StandardHeader headerKey)
		{
			string key = SipEnumConverter.FormatStandardHeader( headerKey );
			return Contains(key);
		}

		public bool Contains(string headerKey)
		{
			if(SipText.ContainsHeaderName(headerKey))
			{
				headerKey =SipText.GetCanonicalName(headerKey);   //set full
			}
			
			return headers.Contains(headerKey);
		}

        /// <summary>
        /// Determines whether the Header contains a specific key.
        /// </summary>
        /// <param name="headerKey">The key name of a header.</param>
        /// <returns>true if the Header contains an element with the specified key; otherwise, false.</returns>
        public bool ContainsKey(StandardHeader headerKey)
        {
            string key = SipEnumConverter.FormatStandardHeader( headerKey );
            return ContainsKey(key);
        }

        /// <summary>
        /// Determines whether the Header contains a specific key.
        /// </summary>
        /// <param name="headerKey">The key name of a header.</param>
        /// <returns>true if the Header contains an element with the specified key; otherwise, false.</returns>
        public bool ContainsKey(string headerKey)
        {
            if (SipText.ContainsHeaderName(headerKey))
            {
                headerKey = SipText.GetCanonicalName(headerKey);   //set full
            }

            return headers.ContainsKey(headerKey);
        }

        /// <summary>
        /// Determines whether the Header contains a value.
        /// </summary>
        /// <param name="headerValue">The value name of a header.</param>
        /// <returns>true if the Header contains a value; otherwise, false.</returns>
        public bool ContainsValue(string headerValue)
        {
            // Compares values only, with no key canonicalization. The value must match exactly,
            // including any comma-joined parts.
            return headers.ContainsValue(headerValue);
        }

        /// <summary>
        /// Removes all headers.
        /// </summary>
        public void Clear()
        {
            headers.Clear();
        }

		/// <summary>
		/// Gets a value indicating whether the header collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return headers.IsFixedSize;
			}
		}

		#endregion

        /// <summary>
        /// Returns a string that represents the header.
        /// </summary>
        /// <returns>A string that represents the header.</returns>
		public override string ToString()
		{
            string returnValue = "";
			
            string[] headerNames = SipText.HeaderNames;
			
			#region Known headers
			
			// Known headers are written first, in the order of SipText.HeaderNames. Headers whose
			// value is null or empty are omitted.
			foreach(string key in headerNames)
			{
                string value = (string)headers[key];

				if( value != null && value.Length > 0 )
				{
                    // For these two headers, each CRLF-separated piece becomes its own trimmed
                    // line. For example, Contact "a\r\nb" gives "Contact:a\r\nContact:b\r\n".
                    // Comma-joined values stay on one line.
                    if (key == "Supported" || key == "Contact")
                    {
                        string[] values = Regex.Split(value, "\r\n");

                        for (int i = 0; i < values.Length; i++)
                        {
                            string key1 = key + ":" + values[i].Trim();
                            returnValue = returnValue + key1 + "\r\n";
                        }
                    }
                    else
                    {
                        string key1 = key + ":" + value;
                        returnValue = returnValue + key1 + "\r\n";
                    }
				}
			}			
			#endregion

			#region Added by user
			
			// Other headers follow in Hashtable order, which is not defined. Each CRLF piece is
			// written untrimmed.
			foreach( string key in headers.Keys )
			{
				bool equal = false;

                string[] knownHeaders = SipText.HeaderNames;

				foreach(string knownHeader in knownHeaders)
				{
					// The comparison is exact and case-sensitive, so a key differing only in case
					// from a known name is written in this section.
					if(key.Equals(knownHeader))
					{
						equal = true;
						break;
					}	
				}
				
				if(!equal)
				{   
					string value = (string)headers[key];

					if( value != null && value.Length > 0 )
				 	{
						string[] values = Regex.Split(value, "\r\n");
                        
                        for(int i = 0; i < values.Length; i++)
	                    {
	                    	string key1 = key + ":" + values[i];
	                        returnValue = returnValue + key1 + "\r\n";
	                    }
	                }
				}
			}

			#endregion

			return returnValue;	
		}
	}
}
