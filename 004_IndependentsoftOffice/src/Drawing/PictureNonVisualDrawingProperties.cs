/*
 * Holds the cNvPicPr element of a picture: an optional PictureLocking, an optional extension list
 * and a tri-state preferRelativeResize attribute. Parse fills these from the reader, ToString
 * writes them back under the pic prefix, and Clone copies them. IsEmpty recognises the exact text
 * ToString produces when nothing is set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{    
    class PictureNonVisualDrawingProperties
    {
        private PictureLocking locking;
        private ExtensionList extensionList;        
        /// <summary>
        /// Null means the attribute was absent, as opposed to an explicit "0" or "1". ToString
        /// writes it only when it is non-null.
        /// </summary>
        private bool? preferRelativeResize;

        internal PictureNonVisualDrawingProperties()
        {

        }

        internal PictureNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "cNvPicPr";
            // Read before the loop calls Read, while the reader is still on the cNvPicPr start
            // element.
            string preferRelativeResizeString = reader.XmlReader.GetAttribute("preferRelativeResize");

            if (preferRelativeResizeString != null && preferRelativeResizeString.Length > 0)
            {
                preferRelativeResize = DrawingEnumUtil.ParseBoolean(preferRelativeResizeString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "picLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The nested PictureLocking parse consumes picLocks up to its own end tag
                    // before this loop moves on.
                    locking = new PictureLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The end tag is matched in the picture namespace, while picLocks and extLst are
                // matched in the main namespace.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualDrawingProperties Clone()
        {
            PictureNonVisualDrawingProperties copy = new PictureNonVisualDrawingProperties();

            if (locking != null)
            {
                copy.locking = locking.Clone();
            }

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            // The nullable value is copied as is, so an unset attribute stays unset in the copy.
            copy.preferRelativeResize = preferRelativeResize;

            return copy;
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns> A String.</returns>
        /// <remarks>For informational purposes only.</remarks>
        public override string ToString()
        {
            string xml = "";
                      
            if (preferRelativeResize != null)
            {
                xml += " preferRelativeResize=\"" + (preferRelativeResize.Value ? "1" : "0") + "\"";
            }
                      
            string s = "<pic:cNvPicPr" + xml + ">";

            if (locking != null)
            {
                s += locking.ToString();
            }

            if (extensionList != null)
            {
                // The extension list element carries its own xmlns:a declaration. The pic:cNvPicPr
                // opening written above declares no namespaces.
                s += extensionList.ToXml("a:extLst", " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"");
            }

            s += "</pic:cNvPicPr>";
            return s;
        }

        internal static bool IsEmpty(string value)
        {
            // This is an exact string comparison. It is true only when preferRelativeResize,
            // locking and extensionList are all null. Any attribute or child, even
            // preferRelativeResize="1", makes it false.
            if (value == "<pic:cNvPicPr></pic:cNvPicPr>")
            {
                return true;
            }

            return false;
        }

        internal ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        internal PictureLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }

        internal bool PreferRelativeResize
        {
            // When the attribute was absent, the getter reports true. Setting any value, true
            // included, makes the attribute appear in the output, so IsEmpty no longer matches.
            get { return preferRelativeResize ?? true; }
            set { preferRelativeResize = value; }
        }
    }
}
