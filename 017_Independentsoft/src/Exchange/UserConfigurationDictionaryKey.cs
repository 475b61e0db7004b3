using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents Key/Value pair key.
	/// </summary>
	public class UserConfigurationDictionaryKey
	{
		/// <summary>
		/// Type defaults to String, so an entry whose XML has no Type element, or an empty one,
		/// keeps this value.
		/// </summary>
		private UserConfigurationDictionaryObjectType type = UserConfigurationDictionaryObjectType.String;
		private IList<string> values = new List<string>();

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryKey class.
		/// </summary>
		public UserConfigurationDictionaryKey()
		{

		}

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryKey class with a specific object data type and value.
		/// </summary>
		/// <param name="type">An object data type.</param>
		/// <param name="value">An object value as string.</param>
		public UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType type, string value)
		{
			this.type = type;
			values.Add(value);
		}

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryKey class with a specific object data type and values.
		/// </summary>
		/// <param name="type">An object data type.</param>
		/// <param name="values">An object values as string.</param>
		public UserConfigurationDictionaryKey(UserConfigurationDictionaryObjectType type, IList<string> values)
		{
			this.type = type;

			if (values != null)
			{
				// The entries are copied into a new list, so later changes to the caller's list do
				// not affect this key; null entries are kept here but skipped by ToXml.
				for (int i = 0; i < values.Count; i++)
				{
					this.values.Add(values[i]);
				}
			}
		}

		internal UserConfigurationDictionaryKey(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads from the reader's current position until the closing DictionaryKey tag. A
		/// self-closing DictionaryKey returns at once and leaves the defaults in place.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					string tmp = reader.ReadString();

					// An empty Type element leaves the type unchanged instead of being passed to
					// the enum parser.
					if (tmp != null && tmp.Length > 0)
					{
						type = EnumUtil.ParseUserConfigurationDictionaryObjectType(tmp);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					string tmp = reader.ReadString();
					// Each Value element is appended in document order, so a multi-valued key
					// keeps the server's order.
					values.Add(tmp);
				}

				if (reader.LocalName == "DictionaryKey" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						return;
					}
				}

				// Advances only after both checks, so the end tag test also sees the node that
				// ReadString stopped on.
				reader.Read();
			}
		}

		internal string ToXml()
		{
			string xml = "<t:DictionaryKey>";

			xml += "<t:Type>" + EnumUtil.ToString(type) + "</t:Type>";

			// Null entries are left out, so a key holding only nulls is written with a Type and no
			// Value.
			for (int i = 0; i < values.Count; i++)
			{
				if (values[i] != null)
				{
					xml += "<t:Value>" + Util.EscapeXml(values[i]) + "</t:Value>";
				}
			}

			xml += "</t:DictionaryKey>";

			return xml;
		}

		/// <summary>
		/// Gets or sets an object data type.
		/// </summary>
		public UserConfigurationDictionaryObjectType Type
		{
			get { return type; }
			set {  type = value; }
		}

		/// <summary>
		/// Gets the object values as string.
		/// </summary>
		public IList<string> Values
		{
			get { return values; }
		}
	}
}
