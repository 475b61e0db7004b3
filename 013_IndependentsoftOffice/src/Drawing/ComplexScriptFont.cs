/*
 * Reads and writes the `a:cs` element of a complex script font. Parse takes the typeface, panose,
 * charset and pitchFamily attributes from the reader's current element. It then advances the
 * reader to the element's end tag, or stays put if the element is empty, so the caller resumes
 * right after the font. ToString writes the values back as a self-closing `a:cs`, leaving out any
 * string that is null and any number still at int.MinValue, which marks it as unset. Clone copies
 * all four fields.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Complex script fonts.
    /// </summary>
    public class ComplexScriptFont
    {
        /// <summary>
        /// int.MinValue means no charset was read or set. ToString writes the attribute for any
        /// larger value, including negative ones.
        /// </summary>
        private int similarCharacterSet = int.MinValue;
        private string panose;
        private int similarFontFamily = int.MinValue;
        private string typeface;

        public ComplexScriptFont()
        {

        }

        internal ComplexScriptFont(InternalXmlReader context)
        {
            Parse(context);
        }

        private void Parse(InternalXmlReader context)
        {
            XmlReader reader = context.XmlReader;

            panose = reader.GetAttribute("panose");

            string attributeValue = reader.GetAttribute("charset");
            string attributeValue2 = reader.GetAttribute("pitchFamily");

            typeface = reader.GetAttribute("typeface");

            // A missing or empty attribute keeps the int.MinValue sentinel. Any other text goes to
            // int.Parse, which throws FormatException if the text is not numeric and
            // OverflowException if it is out of range.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                similarCharacterSet = int.Parse(attributeValue);
            }
            if (attributeValue2 != null && attributeValue2.Length > 0)
            {
                similarFontFamily = int.Parse(attributeValue2);
            }

            // Attributes are read first because GetAttribute only sees the current node. The loop
            // exits on the `a:cs` end tag, or at once on an empty `<a:cs .../>` start tag, where
            // no Read happens.
            while (!(reader.LocalName == "cs" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                reader.Read();
            }
        }

        public ComplexScriptFont Clone()
        {
            return new ComplexScriptFont { similarCharacterSet = similarCharacterSet, panose = panose, similarFontFamily = similarFontFamily, typeface = typeface };
        }

        public override string ToString()
        {
            // Attributes are written in the order typeface, panose, pitchFamily, charset, whatever
            // order they came in. For example, typeface "Arial" with charset 0 gives `<a:cs
            // typeface="Arial" charset="0"/>`.
            string xml = "";

            if (typeface != null)
            {
                // String values go through Util.EncodeXml before being quoted; the numeric values
                // are written with plain ToString.
                xml += " typeface=\"" + Util.EncodeXml(typeface) + "\"";
            }

            if (panose != null)
            {
                xml += " panose=\"" + Util.EncodeXml(panose) + "\"";
            }

            if (similarFontFamily > int.MinValue)
            {
                xml += " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
            }

            if (similarCharacterSet > int.MinValue)
            {
                xml += " charset=\"" + similarCharacterSet.ToString() + "\"";
            }

            return "<a:cs" + xml + "/>";
        }

        /// <summary>
        /// Specifies the character set supported by this complex script font.
        /// </summary>
        public int SimilarCharacterSet
        {
            get
            {
                return similarCharacterSet;
            }
            // Assigning int.MinValue marks the charset as unset, so ToString drops the attribute.
            set
            {
                similarCharacterSet = value;
            }
        }

        /// <summary>
        /// Specifies the Panose font classification number for this CSS typeface.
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
        /// Specifies the pitch and family setting for this CSS typeface.
        /// </summary>
        public int SimilarFontFamily
        {
            get
            {
                return similarFontFamily;
            }
            // Assigning int.MinValue marks the value as unset, so ToString drops pitchFamily.
            set
            {
                similarFontFamily = value;
            }
        }

        /// <summary>
        /// Specifies the name of this CSS's typeface.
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
