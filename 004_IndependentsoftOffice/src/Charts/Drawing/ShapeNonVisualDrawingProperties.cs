/*
 * Holds the cNvSpPr settings of a chart-drawing shape: an optional shape locking, an extension
 * list and the text-box flag. Parse reads the txBox attribute and then the spLocks and extLst
 * children. ToString writes only what is set, and IsEmpty recognises the bare result an untouched
 * instance produces.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    internal class ShapeNonVisualDrawingProperties
    {
        private Independentsoft.Office.Drawing.ShapeLocking locking;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        private bool isTextBox;

        internal ShapeNonVisualDrawingProperties()
        {

        }

        internal ShapeNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "cNvSpPr";

            // The attribute is read before the loop, while the reader is still on the cNvSpPr
            // start element. A missing or empty value leaves isTextBox false.
            string isTextBoxValue = reader.XmlReader.GetAttribute("txBox");

            if (isTextBoxValue != null && isTextBoxValue.Length > 0)
            {
                isTextBox = ChartsEnumUtil.ParseBoolean(isTextBoxValue);
            }

            while (true)
            {
                // The children are matched against Namespace.DrawingMain, and the closing element
                // against Namespace.ChartDrawing.
                if (reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    locking = new Independentsoft.Office.Drawing.ShapeLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }
                
                // The loop stops on the cNvSpPr end element, or at once if it is self-closed.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Namespace.ChartDrawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep-clones locking and extensionList when present, and copies the flag by value.
        /// </summary>
        internal ShapeNonVisualDrawingProperties Clone()
        {
            ShapeNonVisualDrawingProperties clone = new ShapeNonVisualDrawingProperties();

            if (locking != null)
            {
                clone.locking = locking.Clone();
            }
             
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            clone.isTextBox = isTextBox;

            return clone;
        }

        /// <summary>
        /// The text-box flag is written only when true, as txBox="1". A new instance gives
        /// &lt;cdr:cNvSpPr&gt;&lt;/cdr:cNvSpPr&gt;. Setting IsTextBox to true gives &lt;cdr:cNvSpPr
        /// txBox="1"&gt;&lt;/cdr:cNvSpPr&gt;, which IsEmpty no longer matches.
        /// </summary>
        public override string ToString()
        {
            string option = "";

            if (isTextBox)
            {
                option += " txBox=\"1\"";
            }

            string value = "<cdr:cNvSpPr" + option + ">";

            if (locking != null)
            {
                value += locking.ToString();
            }

            if (extensionList != null)
            {
                value += extensionList.ToXml("a:extLst");
            }

            value += "</cdr:cNvSpPr>";

            return value;
        }

        /// <summary>
        /// True only for the bare pair of tags, that is, no text-box flag and no written children.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:cNvSpPr>" + "</cdr:cNvSpPr>")
            {
                return true;
            }

            return false;
        }

        internal Independentsoft.Office.Drawing.ShapeLocking Locking
        {
            get { return locking; }
            set { locking = value; }
        }

        internal bool IsTextBox
        {
            get { return isTextBox; }
            set { isTextBox = value; }
        }
    }
}
