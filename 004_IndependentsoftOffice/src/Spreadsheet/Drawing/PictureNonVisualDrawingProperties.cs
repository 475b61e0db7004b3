/*
 * Holds a picture's cNvPicPr data: optional locking settings, an optional preferRelativeResize
 * flag and raw extension XML. The reader constructor fills these from an xdr:cNvPicPr element, and
 * ToString writes them back in the same element. Clone makes a deep copy of the locking object and
 * copies the rest by value.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class PictureNonVisualDrawingProperties
    {
        private PictureLocking locking;
        /// <summary>
        /// This field is nullable so that an attribute missing from the input stays missing on
        /// output. The public property still reports true while the field is unset.
        /// </summary>
        private bool? preferRelativeResize;

        /// <summary>
        /// Holds the raw outer XML of an a:extLst child, written back unchanged after the locking
        /// element.
        /// </summary>
        private string extensionList;

        internal PictureNonVisualDrawingProperties()
        {
        }

        internal PictureNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the cNvPicPr start element. The attribute is read before the loop
        /// moves the reader away.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "cNvPicPr";
            string preferRelativeResizeValue = reader.XmlReader.GetAttribute("preferRelativeResize");

            if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
            {
                preferRelativeResize = SpreadsheetEnumUtil.ParseBoolean(preferRelativeResizeValue);
            }

            while (true)
            {
                // A repeated picLocks or extLst child replaces the earlier one. Any other node is
                // stepped over.
                if (reader.XmlReader.LocalName == "picLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new PictureLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = reader.XmlReader.ReadOuterXml();
                }

                // An empty <xdr:cNvPicPr/> ends the loop on the first pass, leaving locking and
                // extensions null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualDrawingProperties Clone()
        {
            PictureNonVisualDrawingProperties copy = new PictureNonVisualDrawingProperties();

            copy.preferRelativeResize = this.preferRelativeResize;
            copy.extensionList = this.extensionList;

            if (this.locking != null)
            {
                copy.locking = this.locking.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string xlsx = "";

            // The flag is written as "1" or "0". For example, after setting PreferRelativeResize
            // to false the output is <xdr:cNvPicPr preferRelativeResize="0"> followed by its
            // children.
            if (preferRelativeResize != null)
            {
                xlsx += " preferRelativeResize=\"" + (preferRelativeResize.Value ? "1" : "0") + "\""; 
            }

            string xdr = "<xdr:cNvPicPr" + xlsx + ">";

            if (locking != null)
            {
                xdr += locking.ToString();
            }

            if (extensionList != null && extensionList.Length > 0)
            {
                xdr += extensionList;
            }

            xdr += "</xdr:cNvPicPr>";

            return xdr;
        }

        /// <summary>
        /// The comparison is an exact string match, so it holds only when there is no attribute, no
        /// locking and no extensions.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if(value == "<xdr:cNvPicPr></xdr:cNvPicPr>")
            {
                return true;
            }

            return false;
        }

        internal PictureLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }

        /// <summary>
        /// Reading this returns true when nothing was parsed or set. Setting any value, even true,
        /// makes ToString write the attribute.
        /// </summary>
        internal bool PreferRelativeResize
        {
            get { return preferRelativeResize ?? true; }
            set { preferRelativeResize = value; }
        }
    }
}
