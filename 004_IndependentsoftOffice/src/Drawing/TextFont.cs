using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the font of a bullet of a paragraph.
    /// </summary>
    public class TextFont : TextBulletTypeface
    {
        /// <summary>
        /// Character set that should be displayed when a given font is not available.
        /// </summary>
        private int characterSet = int.MinValue;
        /// <summary>
        /// Represents the Panose font family.
        /// </summary>
        private string panose;
        /// <summary>
        /// Represents the pitch family. The first byte indicates the pitch of the informationand the remaining three nibbles indicates the font family.
        /// </summary>
        private int pitchFamily = int.MinValue;
        /// <summary>
        /// Represents the name of the font typeface.
        /// </summary>
        private string typeface;

        /// <summary>
        /// Creates a new text font.
        /// </summary>
        public TextFont()
        {
        }

        internal TextFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Parses a buFont element. Attributes are read before the reader advances.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "buFont";

            // panose and typeface stay null when missing. They are then left out on write.
            panose = reader.XmlReader.GetAttribute("panose");
            typeface = reader.XmlReader.GetAttribute("typeface");

            string characterSetValue = reader.XmlReader.GetAttribute("charset");
            string pitchFamilyValue = reader.XmlReader.GetAttribute("pitchFamily");

            // int.MinValue means "not set" for charset and pitchFamily. A value that is not an
            // integer makes int.Parse throw.
            if (characterSetValue != null && characterSetValue.Length > 0)
            {
                characterSet = int.Parse(characterSetValue);
            }
            if (pitchFamilyValue != null && pitchFamilyValue.Length > 0)
            {
                pitchFamily = int.Parse(pitchFamilyValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the font.
        /// </summary>
        /// <returns>Copy of the font.</returns>
        public TextFont Clone()
        {
            TextFont copy = new TextFont();
            copy.characterSet = characterSet;
            copy.panose = panose;
            copy.pitchFamily = pitchFamily;
            copy.typeface = typeface;

            return copy;
        }

        internal override TextBulletTypeface CloneTextBulletTypeface()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet font.
        /// </summary>
        /// <returns>The String representation of the bullet font.</returns>
        public override string ToString()
        {
            string tempValue = "";

            if (typeface != null)
            {
                tempValue += " typeface=\"" + Util.EncodeEscapeCharacters(typeface) + "\"";
            }
            if (panose != null)
            {
                tempValue += " panose=\"" + Util.EncodeEscapeCharacters(panose) + "\"";
            }
            // Only values above int.MinValue are written, so the sentinel never appears in the
            // output.
            if (pitchFamily > int.MinValue)
            {
                tempValue += " pitchFamily=\"" + pitchFamily.ToString() + "\"";
            }
            if (characterSet > int.MinValue)
            {
                tempValue += " charset=\"" + characterSet.ToString() + "\"";
            }

            // Always written as a self-closing element, because buFont carries only attributes
            // here.
            return "<a:buFont" + tempValue + "/>";
        }

        /// <summary>
        /// Represents the character set.
        /// </summary>
        public int CharacterSet
        {
            get
            {
                return characterSet;
            }
            set
            {
                characterSet = value;
            }
        }
        /// <summary>
        /// Represents the Panose font family.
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
        /// Represents the pitch family. The first byte indicates the pitch of the informationand the remaining three nibbles indicates the font family.
        /// </summary>
        public int PitchFamily
        {
            get
            {
                return pitchFamily;
            }
            set
            {
                pitchFamily = value;
            }
        }
        /// <summary>
        /// Represents the name of the font typeface.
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
