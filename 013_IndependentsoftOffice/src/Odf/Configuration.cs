/*
 * Holds a set of configuration entries, written as config:config-item-set. Its children may be
 * single items, nested sets, named maps or indexed maps, all kept in one ordered list. Read builds
 * the tree by handing each recognised child start element to that type's reader constructor, which
 * advances the shared reader through the child. Clone copies the tree deeply, and ToString writes
 * the set back with its children in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class Configuration : IConfigurationItem
	{
		private string name;

		/// <summary>
		/// Items returns this same list, so callers add or remove children in place, and ToString
		/// follows its order.
		/// </summary>
		private IList<IConfigurationItem> items = new List<IConfigurationItem>();

		public Configuration()
		{
		}

		internal Configuration(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		private void Read(XmlReaderWrapper reader)
		{
			// The depth of the opening element is kept so that only deeper nodes are dispatched as
			// children, and only this set's own end tag ends the loop, not a nested set's.
			int depth = reader.Reader.Depth;
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				// The start element sits at depth itself and is skipped by this test. Without it,
				// the config-item-set branch would build a new Configuration from this same
				// element.
				if (reader.Reader.Depth > depth)
				{
					// Each child constructor reads its element through to the end before
					// returning, and the Read at the bottom then moves past it. Unrecognised
					// elements are stepped over one node at a time.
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
				}

				// An empty set element meets this test on the first pass and leaves Items empty.
				if (reader.Reader.Depth == depth && reader.Reader.LocalName == "config-item-set" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Each child is copied through IConfigurationItem.Clone, so nested sets and maps are
		/// duplicated recursively rather than shared with the original.
		/// </summary>
		public Configuration Clone()
		{
			Configuration configuration = new Configuration();
			using (IEnumerator<IConfigurationItem> enumerator = items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IConfigurationItem current = enumerator.Current;
					configuration.items.Add(current.Clone());
				}
			}

			configuration.name = name;
			return configuration;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// A null name drops the config:name attribute. A set with no items is still written with
		/// separate start and end tags.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (name != null)
			{
				text = text + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			text = "<config:config-item-set" + text + ">";
			for (int i = 0; i < items.Count; i++)
			{
				text += items[i].ToString();
			}

			return text + "</config:config-item-set>";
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
