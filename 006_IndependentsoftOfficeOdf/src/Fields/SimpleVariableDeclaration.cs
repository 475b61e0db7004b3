/*
 * Describes a text:variable-decl entry: a variable name and its value type, which defaults to
 * String. It can be filled from an element's attributes, after which the reader is moved to the
 * element's end. It is written back as a self-closing tag. Clone copies both fields.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SimpleVariableDeclaration
	{
		private string name;
		private VariableValueType type = VariableValueType.String;

		public SimpleVariableDeclaration()
		{
		}

		internal SimpleVariableDeclaration(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "variable-decl";

			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			String valueTypeString = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// An absent or empty value-type keeps the String default instead of being passed to
			// the parser.
			if (valueTypeString != null && valueTypeString.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(valueTypeString);
			}

			// Advances to this element's end tag, or stops on the element itself when it is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SimpleVariableDeclaration Clone()
		{
			SimpleVariableDeclaration simpleVariableDeclaration = new SimpleVariableDeclaration();
			simpleVariableDeclaration.name = name;
			simpleVariableDeclaration.type = type;

			return simpleVariableDeclaration;
		}

		public override String ToString()
		{
			// Without a name nothing is written, so the declaration is dropped rather than written
			// without a name.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			String attributes = "";

			if (name != null)
			{
				attributes += " text:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// The value type is always written, so even the String default produces an
			// office:value-type attribute.
			attributes += " office:value-type=\"" + EnumUtil.ParseVariableValueType(type) + "\"";

			return "<text:variable-decl" + attributes + "/>";
		}

		public String Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public VariableValueType Type
		{
			get { return type; }
			set { this.type = value; }
		}

	}
}
