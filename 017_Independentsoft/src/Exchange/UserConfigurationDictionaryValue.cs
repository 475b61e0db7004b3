using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents Key/Value pair value.
	/// </summary>
	public class UserConfigurationDictionaryValue
	{
		/// <summary>
		/// Type defaults to String, so a value whose XML has no Type element, or an empty one,
		/// keeps this value.
		/// </summary>
		private UserConfigurationDictionaryObjectType type = UserConfigurationDictionaryObjectType.String;
		private IList<string> values = new List<string>();

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryValue class.
		/// </summary>
		public UserConfigurationDictionaryValue()
		{

		}

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryValue class with a specific object data type and value.
		/// </summary>
		/// <param name="type">An object data type.</param>
		/// <param name="value">An object value as string.</param>
		public UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType type, string value)
		{
			this.type = type;
			values.Add(value);
		}

		/// <summary>
		/// Initializes a new instance of the UserConfigurationDictionaryValue class with a specific object data type and values.
		/// </summary>
		/// <param name="type">An object data type.</param>
		/// <param name="values">An object values as string.</param>
		public UserConfigurationDictionaryValue(UserConfigurationDictionaryObjectType type, IList<string> values)
		{
			this.type = type;

			if (values != null)
			{
				// The entries are copied into a new list, so later changes to the caller's list do
				// not affect this value.
				for (int i = 0; i < values.Count; i++)
				{
					this.values.Add(values[i]);
				}
			}
		}

		internal UserConfigurationDictionaryValue(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads from the reader's current position until the closing DictionaryValue tag. A
		/// self-closing DictionaryValue returns at once with the defaults.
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
					values.Add(tmp);
				}

				if (reader.LocalName == "DictionaryValue" && reader.NamespaceURI == NamespaceName.TYPES)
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
			// The outer element is DictionaryValue, and each inner item is written as a
			// t:Value element inside it.
			string xml = "<t:DictionaryValue>";

			xml += "<t:Type>" + EnumUtil.ToString(type) + "</t:Type>";

			for (int i = 0; i < values.Count; i++)
			{
				if (values[i] != null)
				{
					xml += "<t:Value>" + Util.EscapeXml(values[i]) + "</t:Value>";
				}
			}

			xml += "</t:DictionaryValue>";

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
