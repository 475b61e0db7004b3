/*
 * Holds the paragraph properties for title text on a slide master: one default set and one set for
 * each list level from 1 to 9. The internal constructor fills these slots from an XML reader
 * inside a titleStyle element. It replaces a slot's ready-made TextParagraphProperties whenever a
 * matching child start tag passes its test; slots with no such tag keep a fresh empty object.
 * ToString writes the slots back inside a p:titleStyle wrapper in a fixed order, default first and
 * then levels 1 to 9, leaving out any whose XML TextParagraphProperties.IsEmpty reports as empty.
 * The properties only expose the slot objects, so callers change styles by editing the returned
 * objects in place.
 */
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the visual styles for master title placeholder.
    /// </summary>	
    public class SlideMasterTitleTextStyle
    {
        /// <summary>
        /// Every slot starts as a new, empty TextParagraphProperties, so the getters and ToString
        /// have an object to work with even when no XML was parsed. Parse only overwrites a slot
        /// when its child element test matches.
        /// </summary>
        TextParagraphProperties defaultParagraphStyle = new TextParagraphProperties();
        /// <summary>
        /// Levels 1 to 9 correspond one to one to the lvl1pPr to lvl9pPr names used in both Parse
        /// and ToString.
        /// </summary>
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
        /// The SlideMasterTitleTextStyle constructor.
        /// </summary>
        public SlideMasterTitleTextStyle()
        {
        }

        /// <summary>
        /// Used when reading a document. The reader is expected to be positioned at or inside the
        /// titleStyle element. On return it rests on that element's end tag, or on its start tag if
        /// titleStyle is self-closing.
        /// </summary>
        internal SlideMasterTitleTextStyle(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// Moves through the reader one node at a time, passing each recognised child start tag to
        /// its handler, until it reaches the end of titleStyle.
        /// </summary>
        private void Parse(InternalXmlReader xmlReader)
        {
            // Name of the enclosing element. Its end tag, or a self-closing start tag with this
            // name, stops the loop.
            string elementName = "titleStyle";

            // Each pass tests the current node before advancing, so the node the reader starts on
            // is examined too, not only the nodes after it.
            while (true)
            {
                // A branch fires only on a start tag with the compared name in the PresentationML
                // main namespace. The same name and the reader are then handed to the
                // TextParagraphProperties constructor to read that child.
                if (xmlReader.XmlReader.LocalName == "p:defPPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    // Assignment replaces the whole slot, so if the same element appears twice,
                    // the later one wins.
                    defaultParagraphStyle = new TextParagraphProperties(xmlReader, "p:defPPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl1pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    // Each level branch follows the same pattern and writes only its own slot. The
                    // other slots are left untouched.
                    listLevel1TextStyle = new TextParagraphProperties(xmlReader, "p:lvl1pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl2pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel2TextStyle = new TextParagraphProperties(xmlReader, "p:lvl2pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl3pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel3TextStyle = new TextParagraphProperties(xmlReader, "p:lvl3pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl4pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel4TextStyle = new TextParagraphProperties(xmlReader, "p:lvl4pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl5pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel5TextStyle = new TextParagraphProperties(xmlReader, "p:lvl5pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl6pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel6TextStyle = new TextParagraphProperties(xmlReader, "p:lvl6pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl7pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel7TextStyle = new TextParagraphProperties(xmlReader, "p:lvl7pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl8pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel8TextStyle = new TextParagraphProperties(xmlReader, "p:lvl8pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "p:lvl9pPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    listLevel9TextStyle = new TextParagraphProperties(xmlReader, "p:lvl9pPr");
                }
                else if (xmlReader.XmlReader.LocalName == "extLst" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    // Extension lists are not kept. ReadInnerXml consumes the element's whole
                    // content, so none of its descendants is tested against the style names above.
                    xmlReader.XmlReader.ReadInnerXml();
                }

                // The end test runs after the child dispatch. A titleStyle written as an empty
                // element ends the loop on its own start tag without any Read; a full element ends
                // on its closing tag.
                if (xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/presentationml/2006/main" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                // The reader advances only when the end was not reached, so the break above leaves
                // the reader on the titleStyle node itself.
                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new SlideMasterTitleTextStyle with the same property values as the current instance.
        /// </summary>
        public SlideMasterTitleTextStyle Clone()
        {
            // The new instance already holds ten empty sets. A null slot in this instance
            // therefore leaves the copy with its fresh empty object instead of null.
            SlideMasterTitleTextStyle copy = new SlideMasterTitleTextStyle();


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

            // Every slot of the copy holds either the result of a Clone call or the constructor's
            // empty default.
            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current SlideMasterTitleTextStyle object.
        /// </summary>
        public override string ToString()
        {
            // The element is built by string concatenation in schema order: default, then levels 1
            // to 9. An instance with nothing set yields just the opening and closing titleStyle
            // tags.
            string value = "<p:titleStyle>";

            // The name is passed without the p: prefix. IsEmpty receives the same name as ToXml
            // for each slot, so the two must be kept in step when editing a level.
            string defaultParagraphStyleToString = defaultParagraphStyle.ToXml("defPPr");
            if (!TextParagraphProperties.IsEmpty(defaultParagraphStyleToString, "defPPr"))
            {
                value += defaultParagraphStyleToString;
            }

            // Levels are tested one at a time. An empty level 1 does not stop a non-empty level 2
            // from being written, so gaps between levels are possible in the output.
            string listLevel1TextStyleToString = listLevel1TextStyle.ToXml("lvl1pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel1TextStyleToString, "lvl1pPr"))
            {
                value += listLevel1TextStyleToString;
            }

            string listLevel2TextStyleToString = listLevel2TextStyle.ToXml("lvl2pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel2TextStyleToString, "lvl2pPr"))
            {
                value += listLevel2TextStyleToString;
            }

            string listLevel3TextStyleToString = listLevel3TextStyle.ToXml("lvl3pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel3TextStyleToString, "lvl3pPr"))
            {
                value += listLevel3TextStyleToString;
            }

            string listLevel4TextStyleToString = listLevel4TextStyle.ToXml("lvl4pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel4TextStyleToString, "lvl4pPr"))
            {
                value += listLevel4TextStyleToString;
            }

            string listLevel5TextStyleToString = listLevel5TextStyle.ToXml("lvl5pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel5TextStyleToString, "lvl5pPr"))
            {
                value += listLevel5TextStyleToString;
            }

            string listLevel6TextStyleToString = listLevel6TextStyle.ToXml("lvl6pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel6TextStyleToString, "lvl6pPr"))
            {
                value += listLevel6TextStyleToString;
            }

            string listLevel7TextStyleToString = listLevel7TextStyle.ToXml("lvl7pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel7TextStyleToString, "lvl7pPr"))
            {
                value += listLevel7TextStyleToString;
            }

            string listLevel8TextStyleToString = listLevel8TextStyle.ToXml("lvl8pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel8TextStyleToString, "lvl8pPr"))
            {
                value += listLevel8TextStyleToString;
            }

            string listLevel9TextStyleToString = listLevel9TextStyle.ToXml("lvl9pPr");
            if (!TextParagraphProperties.IsEmpty(listLevel9TextStyleToString, "lvl9pPr"))
            {
                value += listLevel9TextStyleToString;
            }

            // The closing tag is always appended, even when every slot was skipped.
            value += "</p:titleStyle>";

            return value;
        }

        /// <summary>
        /// The title  text's default paragraph style.
        /// </summary>	
        public TextParagraphProperties DefaultParagraphStyle
        {
            // Getter only. The returned object is the same one ToString serialises, so edits to it
            // show up in the output.
            get
            {
                return defaultParagraphStyle;
            }
        }

        /// <summary>
        /// First level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel1TextStyle
        {
            // Level properties are read-only in the same way. A slot's object can be swapped only
            // by parsing, but its contents can be changed through the returned reference.
            get
            {
                return listLevel1TextStyle;
            }

        }

        /// <summary>
        /// Second level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel2TextStyle
        {
            get
            {
                return listLevel2TextStyle;
            }
        }

        /// <summary>
        /// Third level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel3TextStyle
        {
            get
            {
                return listLevel3TextStyle;
            }
        }

        /// <summary>
        /// Fourth level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel4TextStyle
        {
            get
            {
                return listLevel4TextStyle;
            }
        }

        /// <summary>
        /// Fifth level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel5TextStyle
        {
            get
            {
                return listLevel5TextStyle;
            }
        }

        /// <summary>
        /// Sixth level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel6TextStyle
        {
            get
            {
                return listLevel6TextStyle;
            }
        }

        /// <summary>
        /// Seventh level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel7TextStyle
        {
            get
            {
                return listLevel7TextStyle;
            }
        }

        /// <summary>
        /// Eighth level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel8TextStyle
        {
            get
            {
                return listLevel8TextStyle;
            }
        }

        /// <summary>
        /// Ninth level list of title text.
        /// </summary>	
        public TextParagraphProperties ListLevel9TextStyle
        {
            get
            {
                // Level 9 is the last slot. Parse, Clone and ToString handle no levels beyond it.
                return listLevel9TextStyle;
            }
        }
    }
}
