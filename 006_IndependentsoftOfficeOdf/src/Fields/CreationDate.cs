/*
 * Models a creation-date text field: Parse copies the element's data style, stored date value,
 * fixed flag and displayed text into strings, and ToString writes them back as a
 * text:creation-date element. The fixed flag is nullable so a missing attribute stays missing on
 * output. Parse ends by advancing the reader to the element's own end so the caller continues
 * after it.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class CreationDate : Field
    {			
        public CreationDate()
        {
        }

        /// <summary>
        /// Used while loading; GetAttribute reads from the current node, so the reader must sit on
        /// the creation-date start element.
        /// </summary>
        internal CreationDate(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "creation-date";

			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			// An absent or empty attribute leaves isFixed null, which later keeps text:fixed out
			// of ToString.
			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Matches this element's end tag, or the element itself when it was written
				// self-closing, leaving the reader on the element's last node.
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		private string dateValue;
		private bool? isFixed;
		private string style;
		private string val;

		/// <summary>
		/// The parent reference is not copied, so the copy has no parent until it is placed again.
		/// </summary>
		public CreationDate Clone()
        {
			return new CreationDate
			{
				dateValue = dateValue,
				isFixed=isFixed,
				style=style,
				val=val
			};
        }

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Attributes are emitted only when set, in the order style, date value, fixed; style
			// "D1", fixed true and text "x" give <text:creation-date style:data-style-name="D1"
			// text:fixed="true">x</text:creation-date>.
			string areaProperies = "";			

			if (style != null)
			{
				areaProperies = areaProperies + " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (dateValue != null)
			{
				areaProperies = areaProperies + " text:date-value=\"" + Util.EncodeEscapeCharacters(dateValue) + "\"";
			}
			
			if (isFixed != null)
			{
				areaProperies = areaProperies + " text:fixed=\"" + ((bool)isFixed ? "true" : "false") + "\"";
			}

			// Start and end tags are written even when val is null; no namespace declarations are
			// added, so the text and style prefixes must already be bound where the string is
			// used.
			string
			xml = "<text:creation-date" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:creation-date>";

			return xml;
		}

		public string Style
        {
			get { return style; }
			set { style = value; }
        }

		public string DateValue
		{
			get { return dateValue; }
			set { dateValue = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Returns false both for an explicit false and for a flag never set; any assignment
			// makes the flag non-null, so text:fixed is then always written.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}
	}
}
