/*
 * Stores SDP attributes in a CollectionBase list, where name-based overloads build an Attribute
 * and route through Add(Attribute) or Insert(int, Attribute). String lookups compare Name, while
 * Attribute overloads use the list's own equality.
 */
using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	public class AttributeCollection : CollectionBase
	{
		public AttributeCollection()
		{
		}


		public int Add(string name)
		{
			Attribute attribute = new Attribute(name);

			return this.Add(attribute);
		}

		
		public int Add(string name, string value)
		{
			Attribute attribute = new Attribute(name, value);
			
			return this.Add(attribute);
		}
		
		
        public int Add(Attribute attribute)
        {
            return List.Add(attribute);
        }
		
		public Attribute this[int index]
		{
			get
			{
				return ((Attribute) List[index]);
			}
			set 
			{
				List[index] = value;
			}
		}


		public void Insert(int index, string attribute)
		{
			Attribute a = new Attribute(attribute);

			this.Insert(index, a);
		}

		
		public void Insert(int index, Attribute attribute)
		{
			List.Insert(index, attribute);
		}

		
		public void Remove(string attribute)
		{
			// Walks backwards so each removal leaves the indices still to be visited unchanged,
			// and every attribute with a matching name is removed, not just the first.
			for(int i=this.Count-1; i>=0; --i)
			{
				Attribute tempAttribute = (Attribute)this[i];

				if(tempAttribute.Name == attribute)
				{
					this.Remove(tempAttribute);
				}
			}			
		}


        public void Remove(Attribute attribute)
        {
             List.Remove(attribute);
        }
		
		
		/// <summary>
		/// Matches by attribute name, as IndexOf(string) does.
		/// </summary>
		public bool Contains(string attribute)
		{
			return this.IndexOf(attribute) >= 0;
		}
		
		
		public bool Contains(Attribute attribute)
		{
			return List.Contains(attribute);
		}
		

		/// <summary>
		/// Returns the first attribute whose Name equals the string exactly (ordinal,
		/// case-sensitive), or -1 if none matches.
		/// </summary>
		public int IndexOf(string attribute)
		{
			for(int i=0; i<this.Count; i++)
			{
				if(this[i].Name == attribute)
				{
					return i;
				}
			}

			return -1;
		}
		
		
		public int IndexOf(Attribute attribute)
		{
			return List.IndexOf(attribute);
		}
		
		
		/// <summary>
		/// Returns the total count after appending, not an index as the other Add overloads do.
		/// </summary>
		public int Add(AttributeCollection collection)
		{
			for(int i=0; i<collection.Count; i++)
			{				
				List.Add(collection[i]);
			}

			return List.Count;
		}
		
		
		public void CopyTo(Attribute[] attribute, int index)
		{
			List.CopyTo(attribute, index);
		}


		public override string ToString()
		{
			string stringValue = "";

			for(int i=0; i<List.Count; i++)
			{
				stringValue = stringValue + ((Attribute)List[i]).ToString();
				// The separator is skipped after the last item, so two attributes give "a\r\nb"
				// with no trailing CRLF.
				if(i<List.Count-1)
				{
					stringValue = stringValue + "\r\n";
				}
			}

			return stringValue;
		}
	}
}	
