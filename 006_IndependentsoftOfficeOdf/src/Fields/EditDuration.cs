/*
 * Models a text:editing-duration field holding a data style, a duration string, a fixed flag and
 * the displayed text. Parse reads these from the current element and moves the reader to that
 * element's end; ToString writes them back, leaving out any attribute that was neither read nor
 * set. The duration is stored as text and never parsed.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class EditDuration : Field
    {			
        public EditDuration()
        {
        }

        /// <summary>
        /// The reader must be on the editing-duration start element, where Parse reads every
        /// attribute.
        /// </summary>
        internal EditDuration(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "editing-duration";

			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			duration = reader.XmlReader.GetAttribute("duration", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Only a non-empty fixed attribute is parsed; otherwise the flag stays null and is not
			// written.
			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Ends on the editing-duration end tag, or on the element itself when it is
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

		private string duration;
		private bool? isFixed;
		private string style;
		private string val;

		/// <summary>
		/// The copy holds the same four values and no parent.
		/// </summary>
		public EditDuration Clone()
        {
			return new EditDuration
			{
				duration = duration,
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
			// Order is style, duration, fixed; Duration "PT1H" and IsFixed false give
			// <text:editing-duration text:duration="PT1H"
			// text:fixed="false"></text:editing-duration>.
			string areaProperies = "";			

			if (style != null)
			{
				areaProperies = areaProperies + " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (duration != null)
			{
				areaProperies = areaProperies + " text:duration=\"" + Util.EncodeEscapeCharacters(duration) + "\"";
			}

			if (isFixed != null)
			{
				areaProperies = areaProperies + " text:fixed=\"" + ((bool)isFixed ? "true" : "false") + "\"";
			}

			string
			xml = "<text:editing-duration" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:editing-duration>";

			return xml;									
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Null and false both read as false; any assignment makes text:fixed appear in
			// ToString.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}
	}
}
