/*
 * Models a text:template-name field holding a display mode and the element's text. Read converts
 * the display attribute and reads the text from an OdfReader, then moves the reader past the
 * element. ToString writes both back as XML.
 */
using System.Collections.Generic;
using System.Security;
using System.Xml;


namespace Independentsoft.Office.Odf.Fields
{
	 public class TemplateName : Field
	{
		private string value;
		/// <summary>
		/// None doubles as "no display attribute": it stays when the attribute is missing or empty.
		/// </summary>
		private TemplateNameDisplayType displayType = TemplateNameDisplayType.None;

		public TemplateName()
		{
		}

		internal TemplateName(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string typeText = reader.XmlReader.GetAttribute("display", OdfNamespace.text);

			if(typeText != null && typeText.Length > 0)
			{
				// Non-empty display text is converted through
				// OdfConvert.ToTemplateNameDisplayType.
				displayType = OdfConvert.ToTemplateNameDisplayType(typeText);
			}

			value = reader.ReadElementString();

			// Moves the reader up to the template-name end tag, or stops immediately on a
			// self-closing element.
			while (!(reader.XmlReader.LocalName == "template-name" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == "template-name" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			return contentElements;
		}

		public TemplateName Clone()
		{
			TemplateName clone = new TemplateName();
			clone.displayType = displayType;
			clone.value = value;
	
			return clone;
		}

		internal override Field CloneField ()
		{
			return this.Clone ();
		}

		public override string ToString()
		{
			string output = "";
			output += "<text:template-name";

			// A display of None is written by leaving out text:display entirely.
			if (displayType != TemplateNameDisplayType.None)
			{
				output += " text:display=\"" + OdfConvert.ToString(displayType) + "\"";
			}
		
			output += ">";

			// Null value gives an empty element.
			if (value != null)
			{
				output += SecurityElement.Escape(value);
			}

			output += "</text:template-name>";
			
			return output;
		}

		 public TemplateNameDisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}

		 public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
