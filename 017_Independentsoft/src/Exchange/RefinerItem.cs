/*
 * Holds one refiner entry (name, value, count and token) read from a RefinerItem XML element.
 * Parse walks the reader through the children until that element closes. After that the values can
 * only be read, because the properties have no setters.
 */
using System.Xml;
using System.Runtime.CompilerServices;

namespace Independentsoft.Exchange
{
	public class RefinerItem 
	{
		private string name;
		private string val;
		/// <summary>
		/// Stays 0 when Count is missing or empty, so a zero here does not show whether the element
		/// was present.
		/// </summary>
		private int count;
		private string token;
		
		public RefinerItem()
		{
			
		}
		
		internal RefinerItem(XmlTextReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// The reader must sit on the RefinerItem start tag. Children are matched in any order, and
		/// a repeated child overwrites the earlier value.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement("Name", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					name = reader.ReadString();
				}
				else if (reader.IsStartElement("Value", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					val = reader.ReadString();
				}
				else if (reader.IsStartElement("Count", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value = reader.ReadString();
					
					if (value != null && value.Length > 0)
					{
						this.count = int.Parse(value);
					}
				}
				else if (reader.IsStartElement("Token", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					token = reader.ReadString();
				}
				
				if (reader.LocalName == "RefinerItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}
		}
		
		/// <summary>
		/// Falls back to the base text when no Name element was read.
		/// </summary>
		public override string ToString()
		{
			if (name != null)
			{
				return name;
			}
			
			return base.ToString();
		}
		
		public string Name
		{
			get{return name;}
		}
		
		public string Value
		{
			get{return val;}
		}
		
		public int Count
		{
			get{return count;}
		}
		
		public string Token
		{
			get{return token;}
		}
	}
}
