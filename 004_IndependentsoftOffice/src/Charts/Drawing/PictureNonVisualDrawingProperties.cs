/*
 * Holds the cNvPicPr settings of a chart-drawing picture: an optional picture locking, an
 * extension list and a three-state preferRelativeResize. Parse reads the attribute and then the
 * picLocks and extLst children. ToString writes only what is set, so an untouched instance
 * produces the bare pair of tags that IsEmpty recognises.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Charts.Drawing
{
    internal class PictureNonVisualDrawingProperties
    {
        private Independentsoft.Office.Drawing.PictureLocking locking;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// A nullable value, so that an absent attribute can be told apart from an explicit one.
        /// Null means the attribute was not given, and it is then neither written out nor changed
        /// by Clone.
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
            string endElementName = "cNvPicPr";

            // The attribute is read before the loop, while the reader is still on the cNvPicPr
            // start element. An empty value leaves the field null.
            string preferRelativeResizeValue = reader.XmlReader.GetAttribute("preferRelativeResize");
        
            if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
            {
                preferRelativeResize = ChartsEnumUtil.ParseBoolean(preferRelativeResizeValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "picLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    locking = new Independentsoft.Office.Drawing.PictureLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // This ends on the cNvPicPr end element, or at once when the element is
                // self-closed, so the reader is left on this element for the caller's loop to move
                // past.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualDrawingProperties Clone()
        {
            PictureNonVisualDrawingProperties clone = new PictureNonVisualDrawingProperties();

            if (locking != null)
            {
                clone.locking = locking.Clone();
            }
             
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            // Copying the nullable field keeps the difference between "not given" and an explicit
            // true or false.
            clone.preferRelativeResize = preferRelativeResize;

            return clone;
        }

        public override string ToString()
        {
            string option = "";

            // The attribute is written only when it has a value, as "1" or "0". Setting
            // PreferRelativeResize to true therefore adds preferRelativeResize="1", even though
            // the getter already reported true.
            if (preferRelativeResize.HasValue)
            {
                option += " preferRelativeResize=\"" + ((preferRelativeResize.Value) ? "1" : "0") + "\"";
            }

            string value = "<cdr:cNvPicPr" + option + ">";

            if (locking != null)
            {
                value += locking.ToString();
            }
             
            if (extensionList != null)
            {
                value += extensionList.ToXml("a:extLst");
            }

            value += "</cdr:cNvPicPr>";

            return value;
        }

        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:cNvPicPr>" + "</cdr:cNvPicPr>")
            {
                return true;
            }

            return false;
        }

        internal Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }

        internal bool PreferRelativeResize
        {
            // Reports true when no value was parsed or set, while ToString still leaves the
            // attribute out in that case.
            get { return preferRelativeResize.GetValueOrDefault(true); }
            set { preferRelativeResize = value; }
        }
    }
}
