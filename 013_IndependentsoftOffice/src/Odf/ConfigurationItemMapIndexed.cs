/*
 * Models an indexed configuration map, written as config:config-item-map-indexed, that holds only
 * map entries, kept in the order read. Read builds each config-item-map-entry child through
 * ConfigurationItemMapEntry's reader constructor, Clone copies every entry deeply, and ToString
 * wraps the entries' output in the map's tags.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ConfigurationItemMapIndexed : IConfigurationItem
	{
		private string name;

		/// <summary>
		/// Only map entries are held here, unlike sets and entries, which accept any
		/// IConfigurationItem.
		/// </summary>
		private IList<ConfigurationItemMapEntry> items = new List<ConfigurationItemMapEntry>();

		public ConfigurationItemMapIndexed()
		{
		}

		internal ConfigurationItemMapIndexed(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Children other than config-item-map-entry are stepped over. Each entry constructor reads
		/// up to its own end tag, so indexed maps nested inside entries are consumed there. The
		/// first config-item-map-indexed end tag reached at this level is therefore this map's own.
		/// </summary>
		private void Read(XmlReaderWrapper reader)
		{
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item-map-entry" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapEntry item = new ConfigurationItemMapEntry(reader);
					items.Add(item);
				}

				// An empty map element meets this test on the first pass and leaves Items empty.
				if (reader.Reader.LocalName == "config-item-map-indexed" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public ConfigurationItemMapIndexed Clone()
		{
			ConfigurationItemMapIndexed configurationItemMapIndexed = new ConfigurationItemMapIndexed();
			using (IEnumerator<ConfigurationItemMapEntry> enumerator = items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ConfigurationItemMapEntry current = enumerator.Current;
					configurationItemMapIndexed.items.Add(current.Clone());
				}
			}

			configurationItemMapIndexed.name = name;
			return configurationItemMapIndexed;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// A null name drops config:name, and the entries are written in list order.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (name != null)
			{
				text = text + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			text = "<config:config-item-map-indexed" + text + ">";
			for (int i = 0; i < items.Count; i++)
			{
				text += items[i].ToString();
			}

			return text + "</config:config-item-map-indexed>";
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
