/*
 * Holds one typed configuration value, written as config:config-item. The reader constructor takes
 * the name and type attributes and the element's text, and ToString writes them back with the name
 * and value escaped. The type is String with the parameterless constructor, and also when the type
 * attribute is missing or empty.
 */
namespace Independentsoft.Office.Odf
{
	public class ConfigurationItem : IConfigurationItem
	{
		private string name;

		private ConfigurationType type = ConfigurationType.String;

		private string value;

		public ConfigurationItem()
		{
		}

		public ConfigurationItem(string name, ConfigurationType type, string value)
		{
			this.name = name;
			this.type = type;
			this.value = value;
		}

		internal ConfigurationItem(XmlReaderWrapper reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Both attributes are read before the loop moves the reader off the start element.
		/// </summary>
		private void Read(XmlReaderWrapper reader)
		{
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
			string typeAttribute;
			if ((typeAttribute = reader.Reader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:config:1.0")) != null && typeAttribute.Length > 0)
			{
				type = EnumUtil.ParseConfigurationType(typeAttribute);
			}

			while (true)
			{
				// On this item's start tag, ReadStringValue takes the element's text. The loop
				// then runs until the reader stands on a config-item end tag or an empty
				// config-item element.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "config-item" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					value = reader.ReadStringValue();
				}

				if (reader.Reader.LocalName == "config-item" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// The name and value are strings and the type is an enum, so copying the fields gives an
		/// independent item.
		/// </summary>
		public ConfigurationItem Clone()
		{
			return new ConfigurationItem
			{
				name = name,
				type = type,
				value = value
			};
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// config:type is written every time, even for the default String type. A null value gives
		/// an element with no text between its tags.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (name != null)
			{
				text = text + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			text = text + " config:type=\"" + EnumUtil.ConfigurationTypeToString(type) + "\"";
			string text2 = "<config:config-item" + text + ">";
			if (value != null)
			{
				text2 += Util.EncodeEscapeCharacters(value);
			}

			return text2 + "</config:config-item>";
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

		public ConfigurationType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
	}
}
