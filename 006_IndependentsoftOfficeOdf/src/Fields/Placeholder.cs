/*
 * Models a text:placeholder element with a description, a placeholder type and text content. The
 * reader constructor fills these from the current element and moves the shared reader to its end.
 * ToString writes them back as XML. The type travels through two EnumUtil.ParsePlaceholderType
 * overloads: one takes the attribute text and the other takes the enum value.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class Placeholder : Field
	{
		private string description;
		private PlaceholderType type;
		private string val;
		
		public Placeholder()
		{
		}

		internal Placeholder(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "placeholder";
			
			description = reader.XmlReader.GetAttribute("description", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			string typeString = reader.XmlReader.GetAttribute("placeholder-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			if (typeString != null && typeString.Length > 0)
			{
				// Only a non-empty attribute is converted; otherwise type keeps the enum's default
				// value.
				type = EnumUtil.ParsePlaceholderType(typeString);
			}
			
			val = reader.ReadString();

			// Tests the node before each Read, ending on this element's end tag or on the element
			// itself if it is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public Placeholder Clone()
		{
			Placeholder clone = new Placeholder();
			clone.description = description;
			clone.type = type;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			
			// Null omits the attribute, while an empty string is written as description="".
			if (description != null)
			{
				values += " text:description=\"" + Util.EncodeEscapeCharacters(description) + "\"";
			}
			// PlaceholderType.None suppresses the attribute entirely.
			if (type != PlaceholderType.None)
			{
				values += " text:placeholder-type=\"" + EnumUtil.ParsePlaceholderType(type) + "\"";
			}

			string xml = "<text:placeholder" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:placeholder>";

			return xml;
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public PlaceholderType Type
		{
			get { return type; }
			set { type = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
