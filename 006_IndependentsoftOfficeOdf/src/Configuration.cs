/*
 * Holds a config:config-item-set: a named container whose children can be further sets, single
 * items, or named or indexed maps, all kept behind IConfigurationItem. Parse records the reader
 * depth at the opening tag, hands each recognized child element below that depth to its own
 * constructor on the shared reader, and stops on the matching end tag at that same depth. Clone
 * deep-copies every child through its interface Clone, and ToString emits nothing at all when the
 * name is null or empty.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents configuration items collections.
	/// </summary>
	public class Configuration : IConfigurationItem
	{
		private string name;
		private IList<IConfigurationItem> items = new List<IConfigurationItem>();

		/// <summary> 
		/// Creates an empty Configuration.
		/// </summary>
		public Configuration()
		{
		}

		internal Configuration(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "config-item-set";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";
			// Depth of this set's opening tag; children are dispatched only below it, and the loop
			// ends only on a matching tag at exactly this depth.
			int oldDepth = reader.XmlReader.Depth;

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			while (true)
			{
				if (reader.XmlReader.Depth > oldDepth)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-set" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
					{
						// A nested set recurses through this same Parse with its own oldDepth, and
						// the loop resumes from where that constructor leaves the reader.
						Configuration configuration = new Configuration(reader);
						items.Add(configuration);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
					{
						ConfigurationItem configurationItem = new ConfigurationItem(reader);
						items.Add(configurationItem);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-named" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
					{
						ConfigurationItemMapNamed configurationItemMapNamed = new ConfigurationItemMapNamed(reader);
						items.Add(configurationItemMapNamed);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item-map-indexed" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
					{
						ConfigurationItemMapIndexed configurationItemMapIndexed = new ConfigurationItemMapIndexed(reader);
						items.Add(configurationItemMapIndexed);
					}
				}

				// The depth test keeps a nested set from ending this loop: for an outer set at
				// depth 2, the inner set's constructor leaves the reader on its end tag at depth
				// 3, which fails the test, so reading continues.
				if (reader.XmlReader.Depth == oldDepth && reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Create a copy of the Configuration.
		/// </summary>
		/// <returns>A copy of the Configuration.</returns>
		public Configuration Clone()
		{
			Configuration configuration = new Configuration();

			foreach (IConfigurationItem item in items)
			{
				configuration.items.Add(item.Clone());
			}

			configuration.name = name;

			return configuration;
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Without a name nothing is written, so every child of this set is dropped from the
			// output too.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			string attributeString = "";

			if (name != null)
			{
				attributeString = attributeString + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			string tagString = "<config:config-item-set" + attributeString + ">";

			for (int i = 0; i < items.Count; i++)
			{
				tagString += items[i].ToString();
			}

			tagString += "</config:config-item-set>";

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
		/// Gets collection of items.
		/// </summary>
		public IList<IConfigurationItem> Items
		{
			get
			{
				// Live list; items added here show up in the next ToString and Clone.
				return items;
			}
		}
	}
}
