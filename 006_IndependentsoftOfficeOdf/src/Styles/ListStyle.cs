/*
 * Represents a named text:list-style that groups per-level number, bullet and image styles, built
 * on the shared Style base whose name and display name fields it fills. The reader constructor
 * runs the default constructor and then Parse. Parse reads the style and text attributes and
 * collects each level-style child into one ordered list until the list-style end tag. Clone copies
 * every level through its own Clone, CloneStyle returns that copy through the base type, and
 * ToString writes the element with its levels in list order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ListStyle : Style
    {
        /// <summary>
        /// Written only when true, so false and an absent attribute both produce no
        /// consecutive-numbering attribute.
        /// </summary>
        private bool useConsecutiveNumbering;

        /// <summary>
        /// Holds the number, bullet and image level styles in the order they appeared; each entry
        /// writes its own markup in ToString.
        /// </summary>
        private IList<IListStyleContent> styles = new List<IListStyleContent>();

        public ListStyle()
        {
        }

        public ListStyle(string name)
        {
            this.name = name;
        }

        internal ListStyle(InternalXmlReader reader)
            : this()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "list-style";
            string textNamepaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            name = reader.XmlReader.GetAttribute("name", Namespace.Style);
            displayName = reader.XmlReader.GetAttribute("display-name", Namespace.Style);

            string strUseConsecutiveNumbering = reader.XmlReader.GetAttribute("consecutive-numbering", Namespace.Text);

            // Converted only from a non-empty value; otherwise the field stays false.
            if (strUseConsecutiveNumbering != null && strUseConsecutiveNumbering.Length > 0)
            {
                useConsecutiveNumbering = Util.ParseBoolean(strUseConsecutiveNumbering);
            }

            // The three child kinds are tested in an else-if chain, and each constructor is given
            // the shared reader to read its own element.
            while (true)
            {
                if ((reader.XmlReader.IsStartElement()) && (reader.XmlReader.LocalName == "list-level-style-number" && reader.XmlReader.NamespaceURI == textNamepaceUri))
                {
                    NumberLevelStyle style = new NumberLevelStyle(reader);
                    styles.Add(style);
                }
                else if ((reader.XmlReader.IsStartElement()) && (reader.XmlReader.LocalName == "list-level-style-bullet" && reader.XmlReader.NamespaceURI == textNamepaceUri))
                {
                    BulletLevelStyle style = new BulletLevelStyle(reader);
                    styles.Add(style);
                }
                else if ((reader.XmlReader.IsStartElement()) && (reader.XmlReader.LocalName == "list-level-style-image" && reader.XmlReader.NamespaceURI == textNamepaceUri))
                {
                    ImageLevelStyle style = new ImageLevelStyle(reader);
                    styles.Add(style);
                }

                // Stops at the list style's end tag, or on the first pass for an empty list style,
                // which then has no levels.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == textNamepaceUri) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>Returns a new cloned object.</returns>
        public ListStyle Clone()
        {
            ListStyle cloned = new ListStyle();

            cloned.displayName = displayName;
            cloned.name = name;

            for (int i = 0; i < styles.Count; i++)
            {
                cloned.styles.Add(styles[i].Clone());
            }

            cloned.useConsecutiveNumbering = useConsecutiveNumbering;

            return cloned;
        }

        /// <summary>
        /// Lets code that holds a Style get a copy of the right type.
        /// </summary>
        internal override Style CloneStyle()
        {
            return Clone();
        }

        public override string ToString()
        {
            // An unnamed list style yields an empty string, so nothing is written for it.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributesPart = "";

            if (name != null)
            {
                attributesPart = attributesPart + " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (displayName != null)
            {
                attributesPart = attributesPart + " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (useConsecutiveNumbering == true)
            {
                attributesPart = attributesPart + " text:consecutive-numbering=\"true\"";
            }

            string contentPart = "<text:list-style" + attributesPart + ">";

            // Each level's markup is appended in list order, so the output keeps the order the
            // levels were read or added in.
            for (int i = 0; i < styles.Count; i++)
            {
                contentPart = contentPart + styles[i].ToString();
            }

            contentPart = contentPart + "</text:list-style>";

            return contentPart;
        }

        /// <summary>
        /// Gets the list level style.
        /// </summary>
        public IList<IListStyleContent> Styles
        {
            get { return styles; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether consecutive numbering should be used. Default value is false.
        /// </summary>
        public bool UseConsecutiveNumbering
        {
            get { return useConsecutiveNumbering; }
            set { useConsecutiveNumbering = value; }
        }
    }    
}
