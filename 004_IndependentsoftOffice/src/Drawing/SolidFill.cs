/*
 * Models solidFill, the fill kind that paints with a single color, and exposes it through IFill
 * alongside the other fill types. Parse starts on the solidFill start element and turns each of
 * the six color child kinds into the matching ColorChoice subclass until the solidFill end,
 * keeping the last one read. ToString wraps that color's markup. Both Clone forms return a copy
 * holding a polymorphic clone of the color.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class SolidFill : IFill
    {
        private ColorChoice colorChoice;
        
        public SolidFill()
        {
        }

        internal SolidFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "solidFill";

            // An empty <a:solidFill/> ends the loop at once and leaves colorChoice null.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // Color parsers stop on their own end tag, and this Read steps past it and past
                // any node not matched above.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The color is cloned rather than assigned, so the copy shares no color object with this
        /// instance.
        /// </summary>
        public SolidFill Clone()
        {
            SolidFill solidFill = new SolidFill();
            
            if (colorChoice != null)
            {
                solidFill.colorChoice = colorChoice.CloneColorChoice();
            }

            return solidFill;
        }

		/// <summary>
		/// This explicit IFill implementation gives code holding an IFill the same deep copy as the
		/// typed Clone.
		/// </summary>
		IFill IFill.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Without a color the output is &lt;a:solidFill&gt;&lt;/a:solidFill&gt;.
		/// </summary>
		public override string ToString()
        {
            string str = "<a:solidFill>";
            if (colorChoice != null)
            {
                str += colorChoice.ToString();
            }
            str += "</a:solidFill>";

            return str;
        }

        /// <summary>
        /// Assigning a color replaces the previous one, and null empties the fill's content.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }
    }
}
