/*
 * Holds a picture's non-visual picture settings: an optional picLocks child and the
 * preferRelativeResize flag. The reader constructor fills them by walking from the cNvPicPr start
 * tag to its end tag. Clone makes a deep copy, ToString writes them back as p:cNvPicPr, and
 * IsEmpty tests that text for having no content.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
internal class PictureNonVisualDrawingElement
    {
        /// <summary>
        /// Null means no picLocks child was read or set, and ToString then writes no locking
        /// markup.
        /// </summary>
        private Independentsoft.Office.Drawing.PictureLocking pictureLocking = null;
        private bool preferRelativeResize = false;

        internal PictureNonVisualDrawingElement() { }

        internal PictureNonVisualDrawingElement(InternalXmlReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// Expects the reader on the cNvPicPr start tag, which is why the attribute is read before
        /// the loop moves it. It returns with the reader on the cNvPicPr end tag, or still on the
        /// start tag when the element is self-closing, so the caller's next Read steps past it.
        /// </summary>
        private void Load(InternalXmlReader reader)
        {
            string s = reader.XmlReader.GetAttribute("preferRelativeResize");

            if (s != null && s.Length > 0)
            {
                preferRelativeResize = Independentsoft.Office.Util.ParseBoolean(s);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "picLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureLocking = new Independentsoft.Office.Drawing.PictureLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The extension list is read past and not stored, so ToString never writes it
                    // back.
                    reader.XmlReader.ReadInnerXml();
                }

                if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The copy gets its own PictureLocking through PictureLocking.Clone, or null when this one
        /// has none.
        /// </summary>
        internal PictureNonVisualDrawingElement Clone()
        {
            PictureNonVisualDrawingElement pr = new PictureNonVisualDrawingElement();

            if (pictureLocking != null)
            {                
                pr.pictureLocking = pictureLocking.Clone();
            }

            pr.preferRelativeResize = preferRelativeResize;

            return pr;
        }

        public override string ToString()
        {
            string xml = "";

            // Only true is written, as "1"; false is left out and loads back as false because the
            // field starts false.
            if (preferRelativeResize)
            {
                xml += " preferRelativeResize=\"1\"";
            }

            string value = "<p:cNvPicPr" + xml + ">";

            if (pictureLocking != null)
            {
                value += pictureLocking.ToString();
            }

            value += "</p:cNvPicPr>";

            return value;
        }

        /// <summary>
        /// Exact string test matching ToString's output when the flag is false and there is no
        /// locking, as for a new instance; any other text, even with extra whitespace, gives false.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:cNvPicPr></p:cNvPicPr>")
            {
                return true;
            }
            return false;
        }

        internal Independentsoft.Office.Drawing.PictureLocking PictureLocking
        {
            get
            {
                return pictureLocking;
            }
            set
            {
                pictureLocking = value;
            }
        }

        internal bool PreferRelativeResize
        {
            get
            {
                return preferRelativeResize;
            }
            set
            {
                preferRelativeResize = value;
            }
        }
    }
}
