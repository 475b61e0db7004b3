using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Defines the destination color for a specific type of color change.
    /// </summary>
    public class ToColor : Color
    {
        /// <summary>
        /// Creates a new ToColor class.
        /// </summary>
        public ToColor()
        {
        }

        /// <summary>
        /// Reads a p:to element from the parser's current position and leaves the reader on its
        /// end tag, or on the element itself when it is empty.
        /// </summary>
        internal ToColor(InternalXmlReader b)
        {
            string x = "to";

            while (true)
            {
                // Only start tags set the colour; when several colour children appear, the last
                // one read wins.
                if (b.XmlReader.LocalName == "hslClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new HslColor(b);
                    }
                }
                else if (b.XmlReader.LocalName == "prstClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new PresetColor(b);
                    }
                }
                else if (b.XmlReader.LocalName == "schemeClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(b);
                    }                   
                }
                else if (b.XmlReader.LocalName == "scrgbClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbColor(b);
                    }
                }
                else if (b.XmlReader.LocalName == "srgbClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(b);
                    }
                }
                else if (b.XmlReader.LocalName == "sysClr" && b.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.XmlReader.IsStartElement())
                    {
                        colorChoice = new SystemColor(b);
                    }
                }

                // The end is matched on name and namespace only, so a nested element with the same
                // qualified name would stop the loop early.
                if (b.XmlReader.LocalName == x && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // No end-of-stream check is made here, so a truncated document keeps this loop
                    // reading.
                    b.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the ToColor class as a copy of the existing one.
        /// </summary>
        /// <returns>New ToColor object</returns>
        public ToColor Clone()
        {
            ToColor toColor = new ToColor();

            if (colorChoice != null)
            {
                toColor.colorChoice = colorChoice.CloneColorChoice();
            }

            return toColor;
        }

        /// <summary>
        /// Returns the XML representation of the object.
        /// </summary>
        /// <returns>The XML representation</returns>
        public override string ToString()
        {
            // The p14 prefix is declared here because the output may be pasted into a part that
            // does not declare it.
            string xml = "<p14:to xmlns:p14=\"" + Namespace.P14 + "\">";

            // With no colour set the element is written empty, and reading it back gives a null
            // colour choice.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</p14:to>";

            return xml;
        }
    }
}
