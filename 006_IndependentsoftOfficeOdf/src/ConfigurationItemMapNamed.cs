/*
 * Holds a named ODF configuration map, made of a config:name and an ordered list of map entries.
 * The internal constructor fills both from an XML reader on the config-item-map-named start
 * element. Clone makes a deep copy through each entry's Clone, and ToString writes the element
 * back with its entries in list order.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ConfigurationItemMapNamed : IConfigurationItem
	{
		private string name;
		private IList<ConfigurationItemMapEntry> items = new List<ConfigurationItemMapEntry>();

		public ConfigurationItemMapNamed()
		{
		}

		internal ConfigurationItemMapNamed(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the name attribute while the reader is still on the start element. It then
		/// advances node by node, building an entry for each config-item-map-entry start element,
		/// until it reaches this element's end tag.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "config-item-map-named";
			string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-entry" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{ 
					ConfigurationItemMapEntry item = new ConfigurationItemMapEntry(reader);
					items.Add(item);	
				}


				// The loop stops on this element's own closing node and leaves the reader there.
				// For an empty element it stops on the first pass, with no Read.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ConfigurationItemMapNamed Clone()
		{ 
			ConfigurationItemMapNamed configurationItemMapNamed = new ConfigurationItemMapNamed();

            foreach (ConfigurationItemMapEntry item in items)
            {
                configurationItemMapNamed.items.Add(item.Clone());
            }

			configurationItemMapNamed.name = name;

			return configurationItemMapNamed;		
		}

		IConfigurationItem IConfigurationItem.Clone()
		{		
			return this.Clone();
		}
	
		public override string ToString()
		{
			// A map without a name writes nothing, even when it has entries.
			if (name == null || name.Length == 0)
			{
				return "";
			}


			string nameString = "";
			if (name != null)
			{
				nameString += " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			string tag = "<config:config-item-map-named" + nameString + ">";

			for(int i = 0; i < items.Count; i++)
			{
				tag += items[i].ToString();
			}

	
			tag += "</config:config-item-map-named>";

			return tag;
		}

		public string Name
		{
			get
			{ 
				return name; 
			} 
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// The live list is returned with no setter, so callers add or remove entries through this
		/// list itself.
		/// </summary>
		public IList<ConfigurationItemMapEntry> Items
		{
			get
			{ 
				return items; 
			} 
		}
	}
}
