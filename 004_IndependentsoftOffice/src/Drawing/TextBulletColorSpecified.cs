/*
 * Holds the colour of a paragraph bullet as one DrawingML colour choice, read from and written
 * back as a buClr element. The reader constructor walks the element's children and keeps whichever
 * of six colour elements it meets. Clone copies that choice through CloneColorChoice, and ToString
 * wraps the choice's own markup in buClr tags.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a specified color of a bullet.
    /// </summary>
    public class TextBulletColorSpecified : TextBulletColor
    {
        /// <summary>
        /// Represents a color choice.
        /// </summary>
        private ColorChoice colorChoice;

        /// <summary>
        /// Creates a new bullet specified color.
        /// </summary>
        public TextBulletColorSpecified()
        {
        }

        /// <summary>
        /// Expects the reader on the buClr start element; parsing leaves it on the matching end
        /// element, or on buClr itself when that element is self-closing.
        /// </summary>
        internal TextBulletColorSpecified(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "buClr";

            while (true)
            {
                // Each branch builds the colour type that matches the current element. If several
                // colour children appear, the last one read replaces the earlier ones. Children
                // with other names or namespaces are passed over.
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

                // The exit test runs after the branch tests. A self-closing buClr (IsEmptyElement)
                // therefore ends the loop without reading past it, and otherwise the loop stops at
                // the buClr end tag.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                // Advances one node per pass; without it the loop would test the same node
                // forever.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the color.
        /// </summary>
        /// <returns>Copy of the color.</returns>
        public TextBulletColorSpecified Clone()
        {
            TextBulletColorSpecified copy = new TextBulletColorSpecified();

            // A null choice stays null in the copy; otherwise the copy gets the object
            // CloneColorChoice returns, not this instance's reference.
            if (colorChoice != null)
            {
                copy.colorChoice = colorChoice.CloneColorChoice();
            }

            return copy;
        }

        /// <summary>
        /// Lets code that holds only the base TextBulletColor type clone the colour without knowing
        /// which subclass it is.
        /// </summary>
        internal override TextBulletColor CloneTextBulletColor()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet color.
        /// </summary>
        /// <returns>The String representation of the bullet color.</returns>
        public override string ToString()
        {
            string tempValue = "<a:buClr>";

            // With no colour choice set, the output is the empty pair "<a:buClr></a:buClr>".
            if (colorChoice != null)
            {
                tempValue += colorChoice.ToString();
            }

            tempValue += "</a:buClr>";
            return tempValue;
        }

        /// <summary>
        /// Represents a color choice.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

    }
}
