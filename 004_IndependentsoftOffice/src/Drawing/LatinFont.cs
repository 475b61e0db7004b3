/*
 * Represents the DrawingML latin font element: a typeface name, a panose string and two integer
 * attributes, read from XML and written back to it. Parse copies the string attributes as they
 * are, parses charset and pitchFamily, then moves the reader to the element's end. ToString writes
 * a self-closing latin element and leaves out anything unset.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a Latin font.
    /// </summary>

    public class LatinFont
    {
        /// <summary>
        /// Null when the attribute is absent. An empty attribute value gives an empty string, which
        /// ToString still writes, as typeface="".
        /// </summary>
        private string panose;
        private string typeface;
        /// <summary>
        /// Int32.MinValue marks a value as not set. Zero and negative values above it are real
        /// values and are written.
        /// </summary>
        private int similarCharacterSet = Int32.MinValue;
        private int similarFontFamily = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the LatinFont class.
        /// </summary>       
        public LatinFont()
        {

        }

        internal LatinFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "latin";
            // Stored exactly as read; escaping is applied only on output.
            panose = reader.XmlReader.GetAttribute("panose");
            typeface = reader.XmlReader.GetAttribute("typeface");

            string charset = reader.XmlReader.GetAttribute("charset");
            string pitchFamily = reader.XmlReader.GetAttribute("pitchFamily");

            if (charset != null && charset.Length > 0)
            {
                // Int32.Parse throws on non-integer text, which ends the parse.
                similarCharacterSet = Int32.Parse(charset);
            }

            if (pitchFamily != null && pitchFamily.Length > 0)
            {
                similarFontFamily = Int32.Parse(pitchFamily);
            }

            // No children are handled here. The loop only moves the reader to the end of latin, or
            // stops at once if the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this LatinFont object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public LatinFont Clone()
        {
            LatinFont clone = new LatinFont();
            clone.similarCharacterSet = similarCharacterSet;
            clone.panose = panose;
            clone.similarFontFamily = similarFontFamily;
            clone.typeface = typeface;

            return clone;
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            string attributes = "";

            if (typeface != null)
            {
                // Typeface and panose pass through Util.EncodeEscapeCharacters before being placed
                // between the quotes; the integer attributes need no such step.
                attributes += " typeface=\"" + Util.EncodeEscapeCharacters(typeface) + "\"";
            }

            if (panose != null)
            {
                attributes += " panose=\"" + Util.EncodeEscapeCharacters(panose) + "\"";
            }

            // Attributes are written in the order typeface, panose, pitchFamily, charset. For
            // example, typeface Sans and pitchFamily 34 with the others unset give <a:latin
            // typeface="Sans" pitchFamily="34"/>.
            if (similarFontFamily > Int32.MinValue)
            {
                attributes += " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
            }

            if (similarCharacterSet > Int32.MinValue)
            {
                attributes += " charset=\"" + similarCharacterSet.ToString() + "\"";
            }

            return "<a:latin" + attributes + "/>";
        }


        /// <summary>
        /// Specifies similar character set.
        /// </summary>
        public int SimilarCharacterSet
        {
            get
            {
                return similarCharacterSet;
            }
            // Setting Int32.MinValue removes charset from the output.
            set
            {
                similarCharacterSet = value;
            }
        }

        /// <summary>
        /// Specifies the visual representation of this font.
        /// </summary>
        public string Panose
        {
            get
            {
                return panose;
            }
            set
            {
                panose = value;
            }
        }

        /// <summary>
        /// Specifies similar font family.
        /// </summary>
        public int SimilarFontFamily
        {
            get
            {
                return similarFontFamily;
            }
            set
            {
                similarFontFamily = value;
            }
        }

        /// <summary>
        /// Specifies the name of the font.
        /// </summary>
        public string Typeface
        {
            get
            {
                return typeface;
            }
            set
            {
                typeface = value;
            }
        }
    }
}
