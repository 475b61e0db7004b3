/*
 * Reads, copies and writes the nvPicPr element of a DrawingML picture, keeping only its picture
 * locking child and the raw extension list XML. Load walks the XmlPart's reader until the nvPicPr
 * end tag. ToString rebuilds the element from the two fields, and Clone copies them.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class NonVisualPictureDrawingProperties
    {
        private Independentsoft.Office.Drawing.PictureLocking locking;
        private string extensionList;

        internal NonVisualPictureDrawingProperties()
        {

        }

        internal NonVisualPictureDrawingProperties(XmlPart part)
        {
            Load(part);
        }

        private void Load(XmlPart part)
        {
            while (true)
            {
                if ((part.reader.LocalName == "cNvPicPr" && part.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && part.reader.IsStartElement())
                {
                    // Locking is built from cNvPicPr using the shared reader, so the loop resumes
                    // from wherever that constructor leaves it.
                    locking = new Independentsoft.Office.Drawing.PictureLocking(part);
                }
                else if (part.reader.LocalName == "extLst" && part.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.reader.IsStartElement())
                {
                    // A self-closing extLst is skipped and the next node re-tested; otherwise
                    // ReadInnerXml stores its content and already moves past the end tag, so the
                    // bottom Read is bypassed.
                    if (part.reader.IsEmptyElement)
                    {
                        part.reader.Skip();
                        continue;
                    }

                    extensionList = part.reader.ReadInnerXml();
                    continue;
                }

                if (part.reader.LocalName == "nvPicPr" && part.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (part.reader.LocalName == "nvPicPr" && part.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.reader.IsEmptyElement)
                {
                    break;
                }

                part.reader.Read();
            }
        }

        internal NonVisualPictureDrawingProperties Clone()
        {
            NonVisualPictureDrawingProperties pictureNonVisualProperties = new NonVisualPictureDrawingProperties();

            if (locking != null)
            {
                // Locking is cloned only when present; the extension string is shared, since
                // strings cannot change.
                pictureNonVisualProperties.locking = locking.Clone();
            }

            pictureNonVisualProperties.extensionList = extensionList;

            return pictureNonVisualProperties;
        }

        public override string ToString()
        {
            string xml = "<a:nvPicPr>";

            if (locking != null)
            {
                xml += locking.ToString();
            }

            // Null omits extLst, while an empty string still writes an empty extLst pair.
            if (extensionList != null)
            {
                xml = xml + "<a:extLst>" + extensionList + "</a:extLst>";
            }

            xml += "</a:nvPicPr>";

            return xml;
        }

        internal static bool IsElement(string text)
        {
            // Exact, case-sensitive match on "nvPicPr" only.
            if (text == "nvPicPr")
            {
                return true;
            }

            return false;
        }

        internal string ExtensionListXml
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        internal Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }
    }
}
