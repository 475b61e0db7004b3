/*
 * Wraps the c:layout element, which holds an optional manual layout and an optional extension
 * list. The internal constructor fills both from an XmlReader positioned on the layout start tag.
 * ToString writes whichever parts are present between c:layout tags, and Clone copies each
 * non-null part by cloning it.
 */
using System.Text;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents the user-defined position and size of a chart element.
    /// </summary>
    public class Layout
    {   
        private ManualLayout manualLayout = null;
        private ExtensionList extensionList = null;

        /// <summary>
        /// Creates a new layout instance.
        /// </summary>
        public Layout()
        {   
        }

        internal Layout(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "layout";

            // A self-closing <c:layout/> ends the loop immediately, leaving both parts null; nodes
            // that match neither branch are passed over one Read at a time.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {                
                if (reader.XmlReader.LocalName == "manualLayout" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {      
                    manualLayout = new ManualLayout(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the layout.
        /// </summary>
        /// <returns>A new layout instance.</returns>
        public Layout Clone()
        {   
            Layout copy = new Layout();

            // Nested objects are cloned rather than shared, so editing the copy's manual layout
            // leaves this layout unchanged; null parts stay null in the copy.
            if(manualLayout != null)
            {
                copy.manualLayout = manualLayout.Clone();
            }

            if(extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // With neither part set the result is an empty <c:layout></c:layout>, which is still
            // written; the manual layout always comes before the extension list.
            stringBuilder.Append("<c:layout>");

            if (manualLayout != null)
            {
                stringBuilder.Append(manualLayout.ToString());
            }

            if (extensionList != null)
            {
                stringBuilder.Append(extensionList.ToXml("c:extLst"));
            }

            stringBuilder.Append("</c:layout>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the list of chart extensions.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets the manual layout of the chart.
        /// </summary>
        public ManualLayout ManualLayout
        {
            get
            {
                return manualLayout;
            }
            set
            {
                manualLayout = value;
            }
        }
    }
}
