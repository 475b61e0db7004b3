/*
 * Keeps ten sets of paragraph properties, a default one and one for each list level 1 through 9,
 * and reads and writes them as child elements of one style element. The reader constructor walks
 * from the style element to its end tag, handing each recognised child to a new
 * TextParagraphProperties that replaces the matching field, and skipping one other child
 * wholesale. Clone copies each set through its own Clone, and ToString asks each set for its XML
 * under its element name and keeps only those TextParagraphProperties.IsEmpty reports as not
 * empty. The getters return the stored sets themselves, so edits to them change later output.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    public class NotesTextStyle
    {        
        /// <summary>
        /// Every set starts as a fresh empty instance, so a style with nothing parsed still has ten
        /// objects to hand out and serialise; ToString calls ToXml on each set without a null check
        /// and relies on this.
        /// </summary>
        private Independentsoft.Office.Drawing.TextParagraphProperties defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level1TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level2TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level3TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level4TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level5TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level6TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level7TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level8TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();
        private Independentsoft.Office.Drawing.TextParagraphProperties level9TextStyle  = new Independentsoft.Office.Drawing.TextParagraphProperties();

        public NotesTextStyle()
        {
        }

        internal NotesTextStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name of the style element whose end tag ends the loop; it is matched in Namespace.P,
            // while the children below are matched in a namespace given as a literal string.
            string elementName = jv.vtr(105030);
            
            while (reader.XmlReader != null)
            {
                // XmlReader.IsStartElement first moves to the next content node, skipping
                // whitespace, comments and processing instructions, so the name and namespace
                // checks after it in the same condition see that content node. Each branch passes
                // the reader together with the child's element name to the TextParagraphProperties
                // constructor, and the new object replaces the field's current instance; if the
                // same child occurs twice, the later one wins.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98960) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    defaultParagraphStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98960));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98921) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level1TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98921));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98913) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level2TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98913));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98937) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level3TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98937));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98929) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level4TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98929));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98889) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level5TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98889));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98881) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level6TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98881));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98905) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level7TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98905));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98897) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level8TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98897));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(98857) && reader.XmlReader.NamespaceURI == jv.vtr(83999))
                {
                    level9TextStyle = new Independentsoft.Office.Drawing.TextParagraphProperties(reader, jv.vtr(98857));
                }
                else if (reader.XmlReader.LocalName == jv.vtr(84042) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    // ReadInnerXml reads this child's whole content and leaves the reader past its
                    // end tag, so nothing inside it reaches the level branches; the returned
                    // content is discarded.
                    reader.XmlReader.ReadInnerXml();
                }

                // The end check runs on every pass, including right after a child was read, and
                // stops either on this element's end tag or, when the element is self-closing, on
                // its start tag, without a further Read.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Moves one node forward; the loop depends on this single step whenever no branch
                // consumed anything.
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Creates a new deep copy of this notes text style object.
        /// </summary>
        /// <returns>A new deep copy of this notes text style object.</returns>
        public NotesTextStyle Clone()
        {
            // The new style starts with ten empty instances, so a null field here would leave the
            // copy holding an empty set rather than null.
            NotesTextStyle style = new NotesTextStyle();

            if (defaultParagraphStyle != null)
            {
                style.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }

            if (level1TextStyle != null)
            {
                style.level1TextStyle = level1TextStyle.Clone();
            }

            if (level2TextStyle != null)
            {
                style.level2TextStyle = level2TextStyle.Clone();
            }

            if (level3TextStyle != null)
            {
                style.level3TextStyle = level3TextStyle.Clone();
            }

            if (level4TextStyle != null)
            {
                style.level4TextStyle = level4TextStyle.Clone();
            }

            if (level5TextStyle != null)
            {
                style.level5TextStyle = level5TextStyle.Clone();
            }

            if (level6TextStyle != null)
            {
                style.level6TextStyle = level6TextStyle.Clone();
            }

            if (level7TextStyle != null)
            {
                style.level7TextStyle = level7TextStyle.Clone();
            }

            if (level8TextStyle != null)
            {
                style.level8TextStyle = level8TextStyle.Clone();
            }

            // Each field is cloned on its own, so the copy holds the results of the Clone calls
            // rather than the instances held here.
            if (level9TextStyle != null)
            {
                style.level9TextStyle = level9TextStyle.Clone();
            }

            return style;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Output is built as opening text, then each non-empty set in the fixed order default,
            // level 1 up to level 9, then closing text; the order of these appends fixes the order
            // of child elements written.
            string str = jv.vtr(104453);

            // IsEmpty receives the XML together with the same element name passed to ToXml; when
            // it reports the set as empty, that set is left out of the output entirely.
            string levelStr1 = defaultParagraphStyle.ToXml(jv.vtr(98960));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr1, jv.vtr(98960)))
            {
                str += levelStr1;
            }

            string levelStr2 = level1TextStyle.ToXml(jv.vtr(98921));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr2, jv.vtr(98921)))
            {
                str += levelStr2;
            }

            string levelStr3 = level2TextStyle.ToXml(jv.vtr(98913));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr3, jv.vtr(98913)))
            {
                str += levelStr3;
            }

            string levelStr4 = level3TextStyle.ToXml(jv.vtr(98937));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr4, jv.vtr(98937)))
            {
                str += levelStr4;
            }

            string levelStr5 = level4TextStyle.ToXml(jv.vtr(98929));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr5, jv.vtr(98929)))
            {
                str += levelStr5;
            }

            string levelStr6 = level5TextStyle.ToXml(jv.vtr(98889));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr6, jv.vtr(98889)))
            {
                str += levelStr6;
            }

            string levelStr7 = level6TextStyle.ToXml(jv.vtr(98881));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr7, jv.vtr(98881)))
            {
                str += levelStr7;
            }

            string levelStr8 = level7TextStyle.ToXml(jv.vtr(98905));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr8, jv.vtr(98905)))
            {
                str += levelStr8;
            }

            string levelStr9 = level8TextStyle.ToXml(jv.vtr(98897));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr9, jv.vtr(98897)))
            {
                str += levelStr9;
            }

            string levelStr10 = level9TextStyle.ToXml(jv.vtr(98857));

            if (!Independentsoft.Office.Drawing.TextParagraphProperties.IsEmpty(levelStr10, jv.vtr(98857)))
            {
                str += levelStr10;
            }

            // The closing text is appended even when no set was written, so an all-empty style
            // still yields just the opening and closing text.
            str += jv.vtr(104470);

            return str;
        }

        /// <summary>
        /// Gets the default paragraph style which shall be
        /// applied to all paragraphs on the slide.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties DefaultParagraphStyle
        {
            // Returns the stored instance, not a copy; there is no setter, so a set is changed by
            // editing the returned object, and those edits show in ToString and are carried into
            // Clone.
            get
            {
                return defaultParagraphStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the first level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel1TextStyle
        {
            get
            {
                return level1TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the second level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel2TextStyle
        {
            get
            {
                return level2TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the third level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel3TextStyle
        {
            get
            {
                return level3TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the fourth level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel4TextStyle
        {
            get
            {
                return level4TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the fifth level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel5TextStyle
        {
            get
            {
                return level5TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the sixth level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel6TextStyle
        {
            get
            {
                return level6TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the seventh level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel7TextStyle
        {
            get
            {
                return level7TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the eighth level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel8TextStyle
        {
            get
            {
                return level8TextStyle;
            }
        }

        /// <summary>
        /// Gets the paragraph formatting which shall be applied
        /// to the ninth level of list text within this notes style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextParagraphProperties ListLevel9TextStyle
        {
            // Like the other levels, this returns the live level 9 set, which ToString writes
            // last.
            get
            {
                return level9TextStyle;
            }
        }
    }
}
