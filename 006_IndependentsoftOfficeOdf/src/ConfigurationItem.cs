using System.Xml;
using Independentsoft.Office.Odf.Schema;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents configuration items.
	/// </summary>
	public class ConfigurationItem : IConfigurationItem
	{
		private string name;
		/// <summary>
		/// Items without a type attribute default to String, and the type is always written.
		/// </summary>
		private ConfigurationType type = ConfigurationType.String;
		private string val;

		/// <summary> 
		/// Creates an empty ConfigurationItem.
		/// </summary>
		public ConfigurationItem()
		{
		}

		/// <summary> 
		/// Creates a new ConfigurationItem.
		/// </summary>
		/// <param name="name"> Item name.</param>
		/// <param name="type"> Item type.</param>
		/// <param name="value"> Item value.</param>
		public ConfigurationItem(string name, ConfigurationType type, string value)
		{
			this.name = name;
			this.type = type;
			this.val = value;
		}

		internal ConfigurationItem(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "config-item";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
			string typeString = reader.XmlReader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

			if (typeString != null && typeString.Length > 0)
			{
				type = EnumUtil.ParseConfigurationType(typeString);
			}

			while (true)
			{
				// The check matches the item's own start tag, so the value is read right at the
				// start of the element.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "config-item" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:config:1.0")
				{
					val = reader.ReadString();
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
		/// Create a copy of the ConfigurationItem.
		/// </summary>
		/// <returns>A copy of the ConfigurationItem.</returns>
		public ConfigurationItem Clone()
		{
			return new ConfigurationItem{name = name, type = type, val = val};
		}

		IConfigurationItem IConfigurationItem.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// An item without a name writes nothing, so unnamed items are dropped on save.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			string attributeString = "";

			if (name != null)
			{
				attributeString = attributeString + " config:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// The type is written even when it is the default, unlike the name.
			attributeString = attributeString + " config:type=\"" + EnumUtil.ParseConfigurationType(type) + "\"";

			string tagString = "<config:config-item" + attributeString + ">";

			if (val != null)
			{
				tagString += Util.EncodeEscapeCharacters(val);
			}

			tagString += "</config:config-item>";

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
		/// Gets or sets type.
		/// </summary>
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

		/// <summary> 
		/// Gets or sets value.
		/// </summary>
		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
