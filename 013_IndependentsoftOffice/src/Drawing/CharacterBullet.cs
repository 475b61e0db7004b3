using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the <c>Character Bullet</c> inherited from complex type.
    /// </summary>
    public class CharacterBullet : TextBullet
    {
        private string character;

        /// <summary>
        /// Specifies that a character bullet uses the specified single character as bullet
        /// and is the most basic form of bulleted text in a DrawingML Ordering List.
        /// </summary>
        public CharacterBullet()
            : base()
        {
        }

        internal CharacterBullet(OpenXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the char attribute before the loop moves the reader, because GetAttribute only
        /// sees the element the reader is positioned on. A missing attribute leaves the character
        /// null.
        /// </summary>
        private void Parse(OpenXmlReader reader)
        {
            CharacterBullet characterBullet = this;

            characterBullet.character = reader.XmlReader.GetAttribute("char");

            // Child content of buChar is not kept. The loop only advances the reader until the end
            // tag or a self-closing start.
            while (true)
            {
                if (reader.XmlReader.LocalName == "buChar" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
				&& reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                { 
                    break;
                }

                if (reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
				
				reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new copy of object.
        /// </summary>
        /// <returns>CharacterBullet</returns>
        public CharacterBullet Clone()
        {
            // Strings are immutable, so copying the reference is enough to make an independent
            // clone.
            return new CharacterBullet()
            {
                character = character
            };
        }

        internal override TextBullet CloneTextBullet()
        {
            return Clone();
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            string str = "";

            // A null character omits the attribute entirely. An empty string still writes char="".
            if (character != null)
            {
                str += " char=\"" + XmlHelper.EncodeXml(character) + "\"";
            }

            return "<a:buChar" + str + "/>";
        }

        /// <summary>
        /// Specifies the character that will be used in the bullet.
        /// </summary>
        public string Character
        {
            get
            {
                return character;
            }
            set
            {
                character = value;
            }
        }
    }
}
