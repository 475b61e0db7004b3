/*
 * Models a text:date field: a data style, stored date value, fixed flag, date adjustment and
 * displayed text. Parse reads these from the current element and then advances the reader to that
 * element's end. ToString emits the element with only the attributes that were present or later
 * set, keeping the nullable fixed flag distinct from an explicit false.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class Date : Field
    {			
        public Date()
        {
        }

        /// <summary>
        /// The reader must be on the date start element; Parse reads attributes from the current
        /// node.
        /// </summary>
        internal Date(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "date";

			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			// The date-adjust text is kept as given, without parsing or checking its form.
			adjustment = reader.XmlReader.GetAttribute("date-adjust", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty fixed attribute keeps isFixed null, and ToString then omits
			// text:fixed.
			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Leaves the reader on the date end tag, or on the element itself if it was
				// self-closing.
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
		private string val;
		private string style;
		private string adjustment;

		/// <summary>
		/// The parent is not copied, so the clone is detached.
		/// </summary>
		public Date Clone()
        {
			return new Date
			{
				adjustment=adjustment,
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
			// Attribute order is style, date value, fixed, adjustment; DateValue "2000-01-01" with
			// Adjustment "P1D" gives <text:date text:date-value="2000-01-01"
			// text:date-adjust="P1D"></text:date>.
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

			if (adjustment != null)
			{
				areaProperies = areaProperies + " text:date-adjust=\"" + Util.EncodeEscapeCharacters(adjustment) + "\"";
			}

			string
			xml = "<text:date" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:date>";

			return xml;									
		}

		public string DateValue
		{
			get { return dateValue; }
			set { dateValue = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false when the flag is false or was never set; once assigned, text:fixed is
			// always written.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}

		public string Adjustment
		{
			get { return adjustment; }
			set { adjustment = value; }
		}
	}
}
