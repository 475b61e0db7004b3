/*
 * Holds a config:config-item-map-indexed: a named list whose only children are map entries. Parse
 * collects each config-item-map-entry child in document order, letting that entry's constructor
 * consume it from the shared reader, and ends on the closing indexed-map tag or an empty one. The
 * entries keep the order they were read in, and ToString writes them back in that same order
 * inside the named element.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents configuration item map indexed.
	/// </summary>
	public class ConfigurationItemMapIndexed : IConfigurationItem
	{
		private string name;
		private IList<ConfigurationItemMapEntry> items = new List<ConfigurationItemMapEntry>();

		/// <summary> 
		/// Creates an empty ConfigurationItemMapIndexed.
		/// </summary>
		public ConfigurationItemMapIndexed()
		{
		}

		internal ConfigurationItemMapIndexed(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "config-item-map-indexed";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				// Only map entries are collected; any other node between the tags is stepped over
				// by the Read below.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-entry" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapEntry indexed = new ConfigurationItemMapEntry(reader);
					items.Add(indexed);
				}

				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Create a copy of the ConfigurationItemMapIndexed.
		/// </summary>
		/// <returns>A copy of the ConfigurationItemMapIndexed.</returns>
		public ConfigurationItemMapIndexed Clone()
		{
			ConfigurationItemMapIndexed mapIndexed = new ConfigurationItemMapIndexed();

			foreach (ConfigurationItemMapEntry item in items)
			{
				// Entries are cloned in order, so each keeps the same position in the copy.
				mapIndexed.items.Add(item.Clone());
			}

			mapIndexed.name = name;

			return mapIndexed;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// An unnamed indexed map produces an empty string, dropping all of its entries from
			// the output.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			string attributeString = "";

			if (name != null)
			{
				attributeString = attributeString + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			string tagString = "<config:config-item-map-indexed" + attributeString + ">";

			for (int i = 0; i < items.Count; i++)
			{
				tagString += items[i].ToString();
			}

			tagString += "</config:config-item-map-indexed>";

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
		/// Gets collection of configuration item map entries (items).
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
