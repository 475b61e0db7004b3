/*
 * Models a creation-time text field, reading the data style, stored time value, fixed flag and
 * displayed text from a text:creation-time element and writing them back through ToString. Parse
 * works on the reader's current element, then moves forward until that element's end so reading
 * can continue with its next sibling. Only attributes that were present or later set are written.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class CreationTime : Field
    {			
        public CreationTime()
        {
        }

        /// <summary>
        /// The reader must be on the creation-time start element, because every attribute is read
        /// from the current node.
        /// </summary>
        internal CreationTime(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "creation-time";

			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			// Only a non-empty attribute is parsed; otherwise isFixed stays null and no text:fixed
			// attribute is written.
			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// A self-closing element satisfies the test at once through IsEmptyElement;
				// otherwise the loop reads until the matching end tag in the text namespace.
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

		private string timeValue;
		private bool? isFixed;
		private string style;
		private string val;

		/// <summary>
		/// Copies every stored value but not the parent, which the new field lacks until inserted
		/// elsewhere.
		/// </summary>
		public CreationTime Clone()
        {
			return new CreationTime
			{
				timeValue = timeValue,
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
			// Order of output is style, time value, fixed; with only TimeValue "PT10H05M00S" set
			// the result is <text:creation-time
			// text:time-value="PT10H05M00S"></text:creation-time>.
			string areaProperies = "";			

			if (style != null)
			{
				areaProperies = areaProperies + " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (timeValue != null)
			{
				areaProperies = areaProperies + " text:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
			}
			
			if (isFixed != null)
			{
				areaProperies = areaProperies + " text:fixed=\"" + ((bool)isFixed ? "true" : "false") + "\"";
			}

			string
			xml = "<text:creation-time" + areaProperies + ">";

			if (val != null)
			{
				// Escaped through Util.EncodeEscapeCharacters like every attribute value.
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:creation-time>";

			return xml;									
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string TimeValue
		{
			get { return timeValue; }
			set { timeValue = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Null and false both read as false; setting the property, even to false, makes
			// ToString emit text:fixed.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}
	}
}
