using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a string that represents a font typeface.
    /// </summary>
    public class TextFont : TextBulletTypeface
    {
        /// <summary>
        /// Int32.MinValue marks charset as unset, and ToString then leaves the attribute out.
        /// </summary>
        private int characterSet = Int32.MinValue;
        private string panose;
        /// <summary>
        /// Uses the same Int32.MinValue sentinel as characterSet.
        /// </summary>
        private int pitchFamily = Int32.MinValue;
        private string typeface;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TextFont()
        { 

        }

        /// <summary>
        /// The reader is expected to be on the start of a buFont element.
        /// </summary>
        internal TextFont(AXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(AXmlReader reader)
        {
            // Absent attributes stay null and are omitted when the font is written out.
            panose = reader.XmlReader.GetAttribute("panose");
            typeface = reader.XmlReader.GetAttribute("typeface");
            string characterSetAttribute = reader.XmlReader.GetAttribute("charset");
            string pitchFamilyAttribute = reader.XmlReader.GetAttribute("pitchFamily");

            if (characterSetAttribute != null && characterSetAttribute.Length > 0)
            {
                // int.Parse throws on non-numeric or out-of-range text; an empty attribute keeps
                // the sentinel.
                characterSet = int.Parse(characterSetAttribute);
            }

            if (pitchFamilyAttribute != null && pitchFamilyAttribute.Length > 0)
            {
                pitchFamily = int.Parse(pitchFamilyAttribute);
            }

            // Stops on the buFont end tag, or on the element itself when it is self-closing, so
            // the caller's Read moves past it.
            while (!((reader.XmlReader.LocalName == "buFont") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the TextFont class.
        /// </summary>
        public TextFont Clone()
        {
            // All fields are strings or ints, so member-wise assignment makes a full copy.
            return new TextFont() { characterSet = characterSet, panose = panose, pitchFamily = pitchFamily, typeface = typeface };
        }

        internal override TextBulletTypeface Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the font.
        /// </summary>
        /// <returns>String that represents the font.</returns>
        public override string ToString()
        {
            string attributes = "";

            if (typeface != null)
            {
                attributes = attributes + " typeface=\"" + Utils.EscapeForXml(typeface) + "\"";
            }

            if (panose != null)
            {
                attributes = attributes + " panose=\"" + Utils.EscapeForXml(panose) + "\"";
            }

            // Any value above the sentinel is written, including negative values. Assigning
            // Int32.MinValue through PitchFamily removes the attribute.
            if (pitchFamily > Int32.MinValue)
            {
                attributes = attributes + " pitchFamily=\"" + pitchFamily.ToString() + "\"";
            }

            // Setting CharacterSet to Int32.MinValue likewise removes the attribute.
            if (characterSet > Int32.MinValue)
            {
                attributes = attributes + " charset=\"" + characterSet.ToString() + "\"";
            }            

            // Attribute order is typeface, panose, pitchFamily, then charset, regardless of the
            // order in which they were parsed.
            return "<a:buFont" + attributes + " />";
        }

        /// <summary>
        /// Gets or sets the range of characters contained in the given typeface. The possible values are taken from Windows Character Set Constants.
        /// </summary>
        public int CharacterSet
        {
            get { return characterSet; }
            set { characterSet = value; }
        }

        /// <summary>
        /// Gets or sets the Panose-1 classification number which characterize the "visual density" and "match strength" of the font.
        /// </summary>
        public string Panose
        {
            get { return panose; }
            set { panose = value; }
        }

        /// <summary>
        /// Gets or sets a value which selects a font family which most closely matches the font used to render the characters contained within the text string.
        /// </summary>
        public int PitchFamily
        {
            get { return pitchFamily; }
            set { pitchFamily = value; }
        }

        /// <summary>
        /// Gets or sets the typeface name of the font that shall be used to display the text.
        /// </summary>
        public string Typeface
        {
            get { return typeface; }
            set { typeface = value; }
        }
    }
}
