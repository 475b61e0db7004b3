/*
 * Models a DrawingML ea element. Parse copies the typeface, panose, charset and pitchFamily
 * attributes from the reader's current element and then skips to the element's end, and ToString
 * writes them back as a self-closing a:ea tag. int.MinValue marks the two numeric values as
 * absent, so parsing, cloning and writing agree on which attributes exist.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class EastAsianFont
    {
        /// <summary>
        /// int.MinValue means no charset attribute; ToString omits the attribute while the value
        /// stays there.
        /// </summary>
        private int similarCharacterSet = int.MinValue;
        private string panose;
        private int similarFontFamily = int.MinValue;
        private string typeface;

        public EastAsianFont()
        {

        }

        /// <summary>
        /// Expects the reader on the ea start tag, since the attributes are read before any Read
        /// call moves it.
        /// </summary>
        internal EastAsianFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "ea";
               
            // GetAttribute returns null for an absent attribute, and a null value keeps that
            // attribute out of ToString's output.
            panose = reader.XmlReader.GetAttribute("panose");
            typeface = reader.XmlReader.GetAttribute("typeface");

            string character = reader.XmlReader.GetAttribute("charset");
            string family = reader.XmlReader.GetAttribute("pitchFamily");

            // Parsed only when present and non-empty; int.Parse throws on non-numeric text such as
            // "abc" and on values outside the Int32 range.
            if (character != null && character.Length > 0)
            {
                similarCharacterSet = int.Parse(character);
            }


            if (family != null && family.Length > 0)
            {
                similarFontFamily = int.Parse(family);
            }

            // No child content is kept, so the loop only advances to the ea closing tag, or stops
            // at once when the tag is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is an int or a string, so copying the values gives an independent object.
        /// </summary>
        public EastAsianFont Clone()
        {
            return new EastAsianFont() { similarCharacterSet = similarCharacterSet, panose = panose, similarFontFamily = similarFontFamily, typeface = typeface };
        }

        /// <summary>
        /// Attributes are written in the order typeface, panose, pitchFamily, charset, each only
        /// when set; text values pass through Util.EncodeEscapeCharacters. With only
        /// SimilarCharacterSet set to 2, the result is &lt;a:ea charset="2"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string outherXml = "";

            if (typeface != null)
            {
                outherXml += " typeface=\"" + Util.EncodeEscapeCharacters(typeface) + "\"";
            }

            if (panose != null)
            {
                outherXml += " panose=\"" + Util.EncodeEscapeCharacters(panose) + "\"";
            }

            if(similarFontFamily > int.MinValue)
            {
                outherXml += " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
            }

            if (similarCharacterSet > int.MinValue)
            {
                outherXml += " charset=\"" + similarCharacterSet.ToString() + "\"";
            }

            return "<a:ea" + outherXml + "/>";
        }

        public int SimilarCharacterSet
        {
            get{return similarCharacterSet;}
            set{similarCharacterSet = value;}
        }

        public string Panose
        {
            get{return panose;}
            set{panose = value;}
        }

        /// <summary>
        /// Assigning int.MinValue drops the pitchFamily attribute from ToString's output again.
        /// </summary>
        public int SimilarFontFamily
        {
            get{return similarFontFamily;}
            set{similarFontFamily = value;}
        }

        public string Typeface
        {
            get{return typeface;}
            set{typeface = value;}
        }
    }
}
