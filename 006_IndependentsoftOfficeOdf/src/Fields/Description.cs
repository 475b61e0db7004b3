/*
 * Models a text:description field holding only a fixed flag and the displayed text. Parse reads
 * the flag when it is present and non-empty, takes the element text, then advances the reader to
 * the element's end; ToString writes the element back, adding text:fixed only if the flag was read
 * or set.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class Description : Field
    {			
        public Description()
        {
        }

        /// <summary>
        /// Reads from the reader's current node, which must be the description start element.
        /// </summary>
        internal Description(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "description";

			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Stops at this element's end tag, or on the element itself when it is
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

		private bool? isFixed;
		private string val;

		/// <summary>
		/// Copies the flag and text; the parent is left unset.
		/// </summary>
		public Description Clone()
        {
			return new Description
			{
				isFixed=isFixed,
				val=val
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			// With isFixed null and Value "abc" the result is
			// <text:description>abc</text:description>.
			string areaProperies = "";			

			if (isFixed != null)
			{
				areaProperies = areaProperies + " text:fixed=\"" + ((bool)isFixed ? "true" : "false") + "\"";
			}

			string
			xml = "<text:description" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:description>";

			return xml;
		}

		public bool IsFixed
		{
			// A never-set flag reads as false, but only an assigned flag reaches the output.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
