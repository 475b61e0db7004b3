/*
 * Holds a chart legend that is read from, or written as, a legend element in the DrawingML chart
 * namespace. The internal constructor moves the XML reader through the element's children. It
 * stores simple values in fields and hands nested children (entries, layout, shape and text
 * properties, extension list) to their own reader-based constructors. Clone builds an independent
 * copy by cloning each nested object. ToString writes the element back with its children in a
 * fixed order and leaves out any part still at its unset value.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Legend
	{
        /// <summary>
        /// Stays null until a layout child is parsed or assigned, and ToString writes nothing for
        /// it while it is null.
        /// </summary>
        private Layout layout;
        /// <summary>
        /// Nullable so that "never set" stays distinct from false: null writes no overlay element,
        /// while false writes val="0".
        /// </summary>
        private bool? overlay;
        private ExtensionList extensionList;

        private IList<LegendEntry> entries = new List<LegendEntry>();
        /// <summary>
        /// None marks an unset position, and ToString writes no legendPos element for it.
        /// </summary>
        private LegendPosition position = LegendPosition.None;
        /// <summary>
        /// Both property objects start non-null and have no setters, so Clone and ToString call
        /// into them without null checks.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();

        public Legend()
        {

        }

        /// <summary>
        /// Expects the reader to sit on the legend start tag, and returns with the reader on the
        /// matching end tag, or on the same tag when it is self-closing.
        /// </summary>
        internal Legend(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "legend";

            // Each pass looks at the current node and dispatches a recognized child, then either
            // stops at the legend end tag or advances one node; children may come in any order,
            // and unknown ones are stepped over node by node.
            while (true)
            {
                if (reader.XmlReader.LocalName == "legendPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    // Only start tags are acted on, so the end tag of a child met on a later pass
                    // does not trigger a second parse.
                    if (reader.XmlReader.IsStartElement())
                    {
                        string legendPosition = reader.XmlReader.GetAttribute("val");

                        // A missing or empty val leaves the position at None.
                        if (legendPosition != null && legendPosition.Length > 0)
                        {
                            position = ChartsEnumUtil.ParseLegendPosition(legendPosition);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "legendEntry" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // LegendEntry reads up to its own end tag, so the outer loop resumes after
                        // that entry; entries keep their document order.
                        var entry = new LegendEntry(reader);
                        entries.Add(entry);
                    }
                }
                else if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        layout = new Layout(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "overlay" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string overlayString = reader.XmlReader.GetAttribute("val");

                        // Unlike the delete flag of a legend entry, a missing or empty val here
                        // leaves overlay null rather than setting it to true.
                        if (overlayString != null && overlayString.Length > 0)
                        {                   
                            overlay = ChartsEnumUtil.ParseBoolean(overlayString);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        shapeProperties = new ChartShapeProperties(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        textProperties = new TextProperties(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        extensionList = new ExtensionList(reader);
                    }
                }

                // The empty-element test lets a self-closing legend end the loop on its first
                // pass, since no separate end tag will follow.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Without this step the loop would inspect the same node forever.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies value fields directly and clones every nested object, so changes to the copy's
        /// entries or properties do not reach the original.
        /// </summary>
        public Legend Clone()
        {
            var legend = new Legend();
      
            legend.position = position;

            foreach (LegendEntry entry in entries)
            {
                legend.entries.Add(entry.Clone());
            }
                
            // Layout and extension list may be null and are cloned only when present.
            if(layout != null)
            {
                legend.layout = layout.Clone();
            }

            legend.overlay = overlay;
            legend.shapeProperties = shapeProperties.Clone();
            legend.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                legend.extensionList = extensionList.Clone();
            }
         
            return legend;
        }

        public override string ToString()
        {
            // Children are written in this fixed order no matter what order they were parsed in.
            string xml = "<c:legend>";

            if (position != LegendPosition.None)
            {
                xml += "<c:legendPos val=\"" + ChartsEnumUtil.ParseLegendPosition(position) + "\" />";
            }

            for (int i = 0; i < entries.Count; i++)
            {
                xml += entries[i].ToString();
            }

            if (layout != null)
            {
                xml += layout.ToString();
            }

            if (overlay != null)
            {
                // Example: a null overlay writes nothing, true writes val="1" and false writes
                // val="0".
                xml += overlay == true ? "<c:overlay val=\"1\"/>" : "<c:overlay val=\"0\"/>";
            }

            string shapeXml = shapeProperties.ToString();
            // The shape properties are serialized first and left out when IsEmpty judges that text
            // to be empty; the text properties below follow the same rule.
            if (!ChartShapeProperties.IsEmpty(shapeXml))
            {
                xml += shapeXml;
            }

            string textPropertiesXml = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesXml))
            {
                xml += textPropertiesXml;
            }

            if (extensionList != null)
            {
                // The extension list takes its tag name as an argument, here the chart-prefixed
                // extLst.
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:legend>";

            return xml;
        }

        #region Properties

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public LegendPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Returns the live list: adding or removing items changes what ToString writes and what
        /// Clone copies.
        /// </summary>
        public IList<LegendEntry> Entries
        {
            get { return entries; }
        }

        public Layout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// Reads false both when overlay is unset and when it is explicitly false; assigning either
        /// value makes ToString write an overlay element.
        /// </summary>
        public bool Overlay
        {
            get
            {
                return (overlay == null) ? false : (bool)overlay;
            }
            set
            {
                overlay = value;
            }
        }

        /// <summary>
        /// Read-only reference to the owned object, so edit it in place rather than replacing it.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        #endregion Properties
    }
}
