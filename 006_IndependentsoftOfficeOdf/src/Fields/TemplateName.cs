/*
 * Models a text:template-name field made of a display type and the displayed name text. The reader
 * constructor parses the display attribute, reads the element text and moves the reader to the
 * element's end. ToString writes text:display only when the type is not Full, then the text. Clone
 * copies both values for CloneField.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class TemplateName : Field
	{
		/// <summary>
		/// Holds the enum's default value until it is parsed or set. Parse changes it only when the
		/// display attribute is present and non-empty.
		/// </summary>
		private TemplateNameDisplayType displayType;
		private string val;

		public TemplateName()
		{
		}

		internal TemplateName(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "template-name";

			String displayTypeString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (displayTypeString != null && displayTypeString.Length > 0)
			{
				displayType = EnumUtil.ParseTemplateNameDisplayType(displayTypeString);
			}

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

		public TemplateName Clone()
		{
			TemplateName templateName = new TemplateName();
			templateName.displayType = displayType;
			templateName.val = val;

			return templateName;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// Full is never written. A parsed text:display that maps to Full is therefore not
			// written back, and the attribute appears only for the other types.
			if (displayType != TemplateNameDisplayType.Full)
			{
				attributes += " text:display=\"" + EnumUtil.ParseTemplateNameDisplayType(displayType) + "\"";
			}

			String element = "<text:template-name" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:template-name>";

			return element;
		}

		public TemplateNameDisplayType DisplayType
		{
			get { return displayType; }
			set { this.displayType = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
