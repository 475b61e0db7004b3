/*
 * Models a text:variable-get field that shows a named variable. It holds a display mode (default
 * Value), an optional data style and the text shown in the document. Parse reads the name, style
 * and display attributes from the start element, then the element text, then moves the reader to
 * the element's end. ToString always writes the name and display attributes, adds the style only
 * when it is set, and puts the text between the tags.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SimpleVariableGetField : Field
	{
		private string name;
		private DisplayType displayType = DisplayType.Value;
		private string style;
		private string val;

		public SimpleVariableGetField()
		{
		}

		internal SimpleVariableGetField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "variable-get";

			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// The data style name is taken from the style namespace and written back with the
			// style prefix.
			this.style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			String displayTypeString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// An empty or missing display attribute leaves the Value default untouched.
			if (displayTypeString != null && displayTypeString.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(displayTypeString);
			}

			// The text is read only after all attributes have been collected from the start tag.
			this.val = reader.ReadString();

			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		public SimpleVariableGetField Clone()
		{
			SimpleVariableGetField simpleVariableGetField = new SimpleVariableGetField();
			simpleVariableGetField.displayType = displayType;
			simpleVariableGetField.name = name;
			simpleVariableGetField.style = style;
			simpleVariableGetField.val = val;

			return simpleVariableGetField;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// text:name is always written. A null name gives text:name="" rather than leaving the
			// attribute out.
			attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

			attributes += " text:display=\"" + EnumUtil.ParseDisplayType(displayType) + "\"";

			if (style != null)
			{
				attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			String element = "<text:variable-get" + attributes + ">";
			
			// The text is written whenever it is set, whatever the display type.
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:variable-get>";

			return element;
		}

		public String Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public DisplayType DisplayType
		{
			get { return displayType; }
			set { this.displayType = value; }
		}

		public String Style
		{
			get { return style; }
			set { this.style = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
