/*
 * Represents an explicit bullet color, the a:buClr element, holding a single ColorChoice. The
 * reader constructor takes the color from whichever known color child it meets, Clone copies that
 * color, and ToString writes it back inside buClr.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TextBulletColorSpecified : TextBulletColor
    {
        /// <summary>
        /// Initialize a new TextBulletColorSpecified class.
        /// </summary>
        public TextBulletColorSpecified()
        {
        }

        /// <summary>
        /// Expects the reader on the buClr element and walks node by node until buClr ends. Each
        /// recognized color element replaces colorChoice, so if several appear the last one wins.
        /// For example, a buClr holding srgbClr yields an RgbHexColor. Unrecognized nodes are
        /// passed over by Read.
        /// </summary>
        internal TextBulletColorSpecified(Word.OpenXmlReader reader)
        {
            while (true)
            {

                if ((reader.XmlReader.LocalName == "hslClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new HslColor(reader);
                }
                else if ((reader.XmlReader.LocalName == "prstClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new PresetColor(reader);
                }
                else if ((reader.XmlReader.LocalName == "schemeClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if ((reader.XmlReader.LocalName == "scrgbClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new RgbColor(reader);
                }
                else if ((reader.XmlReader.LocalName == "srgbClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if ((reader.XmlReader.LocalName == "sysClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.IsStartElement()))
                {
                    colorChoice = new SystemColor(reader);
                }

                // The IsEmptyElement test ends the loop at once for a self-closing buClr, leaving
                // colorChoice null.
                if ((reader.XmlReader.LocalName == "buClr") && (reader.XmlReader.NamespaceURI == Word.Namespace.A) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Clones this TextBulletColorSpecified object.
        /// </summary>
        /// <returns>A new TextBulletColorSpecified object.</returns>
        public TextBulletColorSpecified Clone()
        {
            // The color is cloned rather than shared, so changes to the copy do not reach the
            // original; a null color stays null.
            TextBulletColorSpecified copy = new TextBulletColorSpecified();

            if (this.colorChoice != null)
            {
                copy.ColorChoice = this.colorChoice.Clone();
            }

            return copy;
        }

        internal override TextBulletColor Copy()
        {
            return Clone();
        }

        public override string ToString()
        {
            // With no color set, this still writes the start and end tags: "<a:buClr></a:buClr>".
            string xml = "<a:buClr>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:buClr>";

            return xml;
        }

        /// <summary>
        /// Gets or sets color choice.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        /// <summary>
        /// Null until a color is parsed or assigned.
        /// </summary>
        private ColorChoice colorChoice;
    }
}
