/*
 * Holds a config:config-item-map-entry: an optional name plus a list of children of the same four
 * kinds a configuration set can hold. Parse reads the name attribute, then walks the reader node
 * by node, building each recognized child with its own constructor on the shared reader, until it
 * sits on a config-item-map-entry end tag or an empty one. Clone deep-copies the children, and
 * ToString writes the entry with its children in stored order whether or not it has a name.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents configuration item map entry.
	/// </summary>
	public class ConfigurationItemMapEntry : IConfigurationItem
	{
		private string name;
		private IList<IConfigurationItem> items = new List<IConfigurationItem>();

		/// <summary> 
		/// Creates an empty ConfigurationItemMapEntry.
		/// </summary>
		public ConfigurationItemMapEntry()
		{
		}

		internal ConfigurationItemMapEntry(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "config-item-map-entry";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";

			// A missing name stays null and is simply left off the output tag.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				// Each recognized child is appended in document order; other nodes fall through to
				// Read and are skipped.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-set" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					Configuration mapEntry = new Configuration(reader);
					items.Add(mapEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItem configurationItem = new ConfigurationItem(reader);
					items.Add(configurationItem);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-named" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapNamed itemMapNamed = new ConfigurationItemMapNamed(reader);
					items.Add(itemMapNamed);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-indexed" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapIndexed itemMapIndexed = new ConfigurationItemMapIndexed(reader);
					items.Add(itemMapIndexed);
				}

				// No depth is tracked here, unlike Configuration: the loop stops at the first
				// config-item-map-entry end tag or empty tag that it checks.
				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Create a copy of the ConfigurationItemMapEntry.
		/// </summary>
		/// <returns>A copy of the ConfigurationItemMapEntry.</returns>
		public ConfigurationItemMapEntry Clone()
		{
			// Children are copied through IConfigurationItem.Clone, so nested sets and maps are
			// copied in full.
			ConfigurationItemMapEntry mapEntry = new ConfigurationItemMapEntry();

			foreach (IConfigurationItem item in items)
			{
				mapEntry.items.Add(item.Clone());
			}

			mapEntry.name = name;

			return mapEntry;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributeString = "";

			// Unlike the set and map classes, the entry element is written even when name is null
			// or empty.
			if (name != null)
			{
				attributeString = attributeString + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			string tagString = "<config:config-item-map-entry" + attributeString + ">";

			for (int i = 0; i < items.Count; i++)
			{
				tagString += items[i].ToString();
			}

			tagString += "</config:config-item-map-entry>";

			return tagString;
		}

		/// <summary> 
		/// Gets or sets name.
		/// </summary>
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
		/// Gets collection of configuration items.
		/// </summary>
		public IList<IConfigurationItem> Items
		{
			get
			{
				// Live list; changes made through it show up in the next ToString.
				return items;
			}
		}
	}
}
