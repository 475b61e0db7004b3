/*
 * Reads one PostalAddressAttributedValue element into a parsed address and the attribution strings
 * attached to it. The reader moves forward only. The Value child goes to PersonaPostalAddress,
 * which stops on the Value end tag, and each Attribution text is collected. The loop ends on the
 * PostalAddressAttributedValue end tag, or on an empty element of that name.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class PersonaPostalAddressAttributedValue
	{
		private PersonaPostalAddress value;
		/// <summary>
		/// Starts empty and is returned directly by the property, so callers can change it.
		/// Attributions are added in document order, and duplicates are kept.
		/// </summary>
		private IList<string> attributions = new List<string>();

		
		public PersonaPostalAddressAttributedValue()
		{
		}

		internal PersonaPostalAddressAttributedValue(XmlTextReader reader)
		{
			ParsePostalAddressAttributedValues(reader);
		}

		private void ParsePostalAddressAttributedValues(XmlTextReader reader)
		{			
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					value = new PersonaPostalAddress(reader, "Value");
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Attribution" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string attribution  = reader.ReadString();
							attributions.Add(attribution);
						}

						// An empty <t:Attributions/> matches this at once, so the inner loop ends
						// without reading past it.
						if (reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				if (reader.LocalName == "PostalAddressAttributedValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();			
			}
		}

		/// <summary>
		/// Stays null when the element had no Value child.
		/// </summary>
		public PersonaPostalAddress Value
		{
			get
			{
				return value;
			}
		}

		public IList<string> Attributions
		{
			get
			{
				return attributions;
			}
		}
		
	}
}
