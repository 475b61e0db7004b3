/*
 * Models one entry of a configuration map, written as config:config-item-map-entry. Like a set, it
 * can hold single items, nested sets, named maps and indexed maps in one ordered list. Read hands
 * each recognised child start element to that type's reader constructor, Clone copies the children
 * deeply, and ToString writes the entry and its children in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ConfigurationItemMapEntry : IConfigurationItem
	{
		private string name;

		/// <summary>
		/// Items exposes this list directly, and its order is the order in which ToString writes
		/// the children.
		/// </summary>
		private IList<IConfigurationItem> items = new List<IConfigurationItem>();

		public ConfigurationItemMapEntry()
		{
		}

		internal ConfigurationItemMapEntry(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		/// <summary>
		/// No depth is tracked here. The entry's own start tag matches none of the four child
		/// names, so it is passed over. Entries nested inside child maps are consumed by those
		/// maps' constructors before control returns, so the end tag that stops the loop is this
		/// entry's own.
		/// </summary>
		private void Read(XmlReaderWrapper reader)
		{
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				// Each child constructor leaves the reader at that child's end, and the Read at
				// the bottom moves past it. Other elements are skipped.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item-set" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					Configuration item = new Configuration(reader);
					items.Add(item);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItem item2 = new ConfigurationItem(reader);
					items.Add(item2);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item-map-named" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapNamed item3 = new ConfigurationItemMapNamed(reader);
					items.Add(item3);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item-map-indexed" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					ConfigurationItemMapIndexed item4 = new ConfigurationItemMapIndexed(reader);
					items.Add(item4);
				}

				// An empty entry element ends the loop on the first pass, leaving Items empty.
				if (reader.Reader.LocalName == "config-item-map-entry" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Children are copied through their own Clone methods, so nested sets and maps in the copy
		/// are new objects, not shared.
		/// </summary>
		public ConfigurationItemMapEntry Clone()
		{
			ConfigurationItemMapEntry configurationItemMapEntry = new ConfigurationItemMapEntry();
			using (IEnumerator<IConfigurationItem> enumerator = items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IConfigurationItem current = enumerator.Current;
					configurationItemMapEntry.items.Add(current.Clone());
				}
			}

			configurationItemMapEntry.name = name;
			return configurationItemMapEntry;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// A null name omits config:name. The children's output is placed between start and end
		/// tags, which are written separately even when there are no children.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (name != null)
			{
				text = text + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			text = "<config:config-item-map-entry" + text + ">";
			for (int i = 0; i < items.Count; i++)
			{
				text += items[i].ToString();
			}

			return text + "</config:config-item-map-entry>";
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

		public IList<IConfigurationItem> Items
		{
			get
			{
				return items;
			}
		}
	}
}
