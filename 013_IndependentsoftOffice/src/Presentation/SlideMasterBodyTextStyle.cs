/*
 * Holds a body style's default paragraph properties plus nine list-level property sets, filled
 * from a p:bodyStyle element and written back as bodyStyle markup. The internal constructor hands
 * an XML reader to Parse. Parse steps forward node by node and passes each recognised a:defPPr or
 * a:lvlNpPr start element to a TextParagraphProperties constructor, storing the result in the
 * matching field. The getters return those stored objects themselves. Clone builds a fresh
 * instance and replaces its fields with clones of this one's. ToString emits the ten elements in a
 * fixed order, dropping any that TextParagraphProperties.IsEmpty flags.
 */
using System;
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// This collection defines the text styles for text in body of SlideLayout
    /// </summary>
    public class SlideMasterBodyTextStyle
    {
        /// <summary>
        /// Every style field starts as a fresh TextParagraphProperties, so a level that Parse never
        /// meets keeps that default object instead of null, and ToString can call ToXml on it
        /// directly.
        /// </summary>
        TextParagraphProperties defaultParagraphStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel1TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel2TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel3TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel4TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel5TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel6TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel7TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel8TextStyle = new TextParagraphProperties();
        TextParagraphProperties listLevel9TextStyle = new TextParagraphProperties();

        /// <summary>
        /// Leaves all ten fields at their default instances; Clone starts from this state before
        /// overwriting fields.
        /// </summary>
        public SlideMasterBodyTextStyle()
        {
        }

        /// <summary>
        /// Parsing stops only on a closing or self-closing p:bodyStyle node and leaves the reader
        /// there.
        /// </summary>
        internal SlideMasterBodyTextStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // There is no other exit than the bodyStyle check below, so the reader must eventually
            // reach the end of that element.
            while (true)
            {
                // A branch fires only when local name, the a: namespace and a start element all
                // match, so same-named elements in other namespaces fall through. If an element
                // appears twice, the later one replaces the earlier field value.
                if (reader.XmlReader.LocalName == "defPPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // The constructor is given the tag it is reading, and its result replaces the
                    // default instance in the field.
                    defaultParagraphStyle = new TextParagraphProperties(reader, "defPPr");
                }
                else if (reader.XmlReader.LocalName == "lvl1pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel1TextStyle = new TextParagraphProperties(reader, "lvl1pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl2pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel2TextStyle = new TextParagraphProperties(reader, "lvl2pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl3pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel3TextStyle = new TextParagraphProperties(reader, "lvl3pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl4pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel4TextStyle = new TextParagraphProperties(reader, "lvl4pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl5pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel5TextStyle = new TextParagraphProperties(reader, "lvl5pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl6pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel6TextStyle = new TextParagraphProperties(reader, "lvl6pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl7pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel7TextStyle = new TextParagraphProperties(reader, "lvl7pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl8pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel8TextStyle = new TextParagraphProperties(reader, "lvl8pPr");
                }
                else if (reader.XmlReader.LocalName == "lvl9pPr" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    listLevel9TextStyle = new TextParagraphProperties(reader, "lvl9pPr");
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {                   
                    // The extension list is read as inner XML and the string thrown away, which
                    // moves the reader past its content so nested elements are not matched by the
                    // branches above.
                    reader.XmlReader.ReadInnerXml();
                }

                // This check also runs on the very first node: if the reader starts on an empty
                // <p:bodyStyle/>, the loop breaks at once and all ten fields stay default. A
                // non-empty bodyStyle start tag is neither EndElement nor empty, so parsing
                // continues past it.
                if (reader.XmlReader.LocalName == "bodyStyle" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                // Runs after every branch, so each pass looks at a new node.
                reader.XmlReader.Read();
            }                     
        }

        /// <summary>
        /// The paragraph style default values for the bullet slide bodies
        /// </summary>
        public TextParagraphProperties DefaultParagraphStyle
        {
            // Returns the stored instance itself rather than a copy, so the caller and this style
            // share the same object.
            get
            {
                return defaultParagraphStyle;
            }
        }

        /// <summary>
        /// List level1 text style
        /// </summary>
        public TextParagraphProperties ListLevel1TextStyle
        {
            get
            {
                return listLevel1TextStyle;
            }
        }

        /// <summary>
        /// List level2 text style
        /// </summary>
        public TextParagraphProperties ListLevel2TextStyle
        {
            get
            {
                return listLevel2TextStyle;
            }
        }

        /// <summary>
        /// List level3 text style
        /// </summary>
        public TextParagraphProperties ListLevel3TextStyle
        {
            get
            {
                return listLevel3TextStyle;
            }
        }

        /// <summary>
        /// List level4 text style
        /// </summary>
        public TextParagraphProperties ListLevel4TextStyle
        {
            get
            {
                return listLevel4TextStyle;
            }
        }

        /// <summary>
        /// List level5 text style
        /// </summary>
        public TextParagraphProperties ListLevel5TextStyle
        {
            get
            {
                return listLevel5TextStyle;
            }
        }

        /// <summary>
        /// List level6 text style
        /// </summary>
        public TextParagraphProperties ListLevel6TextStyle
        {
            get
            {
                return listLevel6TextStyle;
            }
        }

        /// <summary>
        /// List level7 text style
        /// </summary>
        public TextParagraphProperties ListLevel7TextStyle
        {
            get
            {
                return listLevel7TextStyle;
            }
        }

        /// <summary>
        /// List level8 text style
        /// </summary>
        public TextParagraphProperties ListLevel8TextStyle
        {
            get
            {
                return listLevel8TextStyle;
            }
        }

        /// <summary>
        /// List level9 text style
        /// </summary>
        public TextParagraphProperties ListLevel9TextStyle
        {
            get
            {
                return listLevel9TextStyle;
            }
        }

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        /// <returns>A copy of this object</returns>

        public SlideMasterBodyTextStyle Clone()
        {
            // The copy begins with its own default instances, so a null field here leaves a
            // default object in the copy rather than null.
            SlideMasterBodyTextStyle copy = new SlideMasterBodyTextStyle();

            // Each of the ten fields is checked separately; only non-null ones are replaced with
            // the result of their own Clone.
            if (defaultParagraphStyle != null)
            {
                copy.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }

            if (listLevel1TextStyle != null)
            {
                copy.listLevel1TextStyle = listLevel1TextStyle.Clone();
            }

            if (listLevel2TextStyle != null)
            {
                copy.listLevel2TextStyle = listLevel2TextStyle.Clone();
            }

            if (listLevel3TextStyle != null)
            {
                copy.listLevel3TextStyle = listLevel3TextStyle.Clone();
            }

            if (listLevel4TextStyle != null)
            {
                copy.listLevel4TextStyle = listLevel4TextStyle.Clone();
            }

            if (listLevel5TextStyle != null)
            {
                copy.listLevel5TextStyle = listLevel5TextStyle.Clone();
            }

            if (listLevel6TextStyle != null)
            {
                copy.listLevel6TextStyle = listLevel6TextStyle.Clone();
            }

            if (listLevel7TextStyle != null)
            {
                copy.listLevel7TextStyle = listLevel7TextStyle.Clone();
            }

            if (listLevel8TextStyle != null)
            {
                copy.listLevel8TextStyle = listLevel8TextStyle.Clone();
            }

            if (listLevel9TextStyle != null)
            {
                copy.listLevel9TextStyle = listLevel9TextStyle.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current object
        /// </summary>
        /// <returns>String that represents the current object</returns>
        public override string ToString()
        {
            // Markup is built by string concatenation under an unprefixed bodyStyle tag. Children
            // always come out as defPPr, then lvl1pPr through lvl9pPr, whatever order they had
            // when parsed.
            string str = "<bodyStyle>";

            // Each level is serialised under its own tag and appended only when IsEmpty rejects it
            // for that tag. For example, if only the lvl2pPr markup passes, the result is
            // <bodyStyle> followed by that markup and then </bodyStyle>.
            string s = defaultParagraphStyle.ToXml("defPPr");
            if (!TextParagraphProperties.IsEmpty(s, "defPPr"))
            {
                str += s;
            }

            s = listLevel1TextStyle.ToXml("lvl1pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl1pPr"))
            {
                str += s;
            }

            s = listLevel2TextStyle.ToXml("lvl2pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl2pPr"))
            {
                str += s;
            }

            s = listLevel3TextStyle.ToXml("lvl3pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl3pPr"))
            {
                str += s;
            }

            s = listLevel4TextStyle.ToXml("lvl4pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl4pPr"))
            {
                str += s;
            }

            s = listLevel5TextStyle.ToXml("lvl5pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl5pPr"))
            {
                str += s;
            }

            s = listLevel6TextStyle.ToXml("lvl6pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl6pPr"))
            {
                str += s;
            }

            s = listLevel7TextStyle.ToXml("lvl7pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl7pPr"))
            {
                str += s;
            }

            s = listLevel8TextStyle.ToXml("lvl8pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl8pPr"))
            {
                str += s;
            }

            // The ninth level is the last one written, so it always follows lvl8pPr in the output.
            s = listLevel9TextStyle.ToXml("lvl9pPr");
            if (!TextParagraphProperties.IsEmpty(s, "lvl9pPr"))
            {
                str += s;
            }

            // The closing tag is added even when no child passed the test, giving
            // <bodyStyle></bodyStyle>.
            str += "</bodyStyle>";
            return str;
        }
    }
}
