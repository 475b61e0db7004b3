/*
 * Models a named configuration map, written as config:config-item-map-named, whose children are
 * map entries only. Read builds each entry from the shared reader, Clone copies the entries deeply
 * through their own Clone, and ToString writes the map with its entries in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ConfigurationItemMapNamed : IConfigurationItem
	{
		private string name;

		/// <summary>
		/// Holds ConfigurationItemMapEntry objects only. Any other child element is skipped while
		/// reading.
		/// </summary>
		private IList<ConfigurationItemMapEntry> items = new List<ConfigurationItemMapEntry>();

		public ConfigurationItemMapNamed()
		{
		}

		internal ConfigurationItemMapNamed(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		/// <summary>
		/// The loop ends at the first config-item-map-named end tag or empty element it stands on.
		/// Named maps nested inside entries have already been consumed by the entry constructors,
		/// so that tag belongs to this map.
		/// </summary>
		private void Read(XmlReaderWrapper reader)
		{
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				// The entry constructor reads up to the entry's end tag, and the following Read
				// moves past it.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item-map-entry" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapEntry item = new ConfigurationItemMapEntry(reader);
					items.Add(item);
				}

				// An empty map element stops the loop at once, and Items stays empty.
				if (reader.Reader.LocalName == "config-item-map-named" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Entries are copied one by one, so the copy shares no entry objects with the original.
		/// </summary>
		public ConfigurationItemMapNamed Clone()
		{
			ConfigurationItemMapNamed configurationItemMapNamed = new ConfigurationItemMapNamed();
			using (IEnumerator<ConfigurationItemMapEntry> enumerator = items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ConfigurationItemMapEntry current = enumerator.Current;
					configurationItemMapNamed.items.Add(current.Clone());
				}
			}

			configurationItemMapNamed.name = name;
			return configurationItemMapNamed;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// A null name omits config:name. An empty map is still written with separate start and end
		/// tags.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (name != null)
			{
				text = text + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			text = "<config:config-item-map-named" + text + ">";
			for (int i = 0; i < items.Count; i++)
			{
				text += items[i].ToString();
			}

			return text + "</config:config-item-map-named>";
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

		public IList<ConfigurationItemMapEntry> Items
		{
			get
			{
				return items;
			}
		}
	}
}
