/*
 * Models a chart title: its text, layout, overlay flag, shape properties, text properties and an
 * extension list. The reader constructor reads a c:title element, ToString writes it back, and
 * Clone makes a deep copy. Shape and text properties always exist as objects. ToString decides
 * from their rendered strings, through ChartShapeProperties.IsEmpty and TextProperties.IsEmpty,
 * whether to emit them.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Title
    {
        private Layout layout;
        private ChartText chartText;
        /// <summary>
        /// null means no overlay element. Only a parsed or assigned value is written.
        /// </summary>
        private bool? overlay;
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public Title()
        {
		}

        internal Title(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reader must start on the title start element. The loop ends at its closing tag, or on
        /// the first pass if the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "title";
            while (true)
            {
                if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    layout = new Layout(reader);
                }
                else if (reader.XmlReader.LocalName == "overlay" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // Unlike wireframe in the surface charts, an overlay with a missing or empty
                    // val is ignored here and leaves overlay null.
                    if (val != null && val.Length > 0)
                    {
                        overlay = ChartsEnumUtil.ParseBoolean(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    chartText = new ChartText(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// Shape and text properties are cloned unconditionally because both fields start as new
		/// objects and have no setter. Layout, text and extensions are cloned only when present,
		/// and the nullable overlay is copied as a value.
		/// </summary>
		public Title Clone()
		{
			Title title = new Title();
			
            if(layout != null)
            {
                title.layout = layout.Clone();
            }

            title.overlay = overlay;
            title.shapeProperties = shapeProperties.Clone();

            if(chartText != null)
            {
                title.chartText = chartText.Clone();
            }
            
            title.textProperties = textProperties.Clone();

			if(extensionList != null)
			{
				title.extensionList = extensionList.Clone();
			}
	
			return title;
		}
        
        /// <summary>
        /// Order is tx, layout, overlay, spPr, txPr, extLst. Example: a Title with only Overlay =
        /// true renders &lt;c:title&gt;&lt;c:overlay val="1"/&gt;&lt;/c:title&gt;, provided both
        /// IsEmpty checks treat the default properties as empty.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "<c:title>";

            if (chartText != null)
            {
                stringValue += chartText.ToString();
            }

            if (layout != null)
            {
                stringValue += layout.ToString();
            }

            if (overlay.HasValue)
            {
                stringValue +=  overlay.Value ? "<c:overlay val=\"1\"/>" : "<c:overlay val=\"0\"/>";
            }

            string shapePropertiesValue = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesValue))
            {
                stringValue += shapePropertiesValue;
            }
                        
            string textPropertiesValue = textProperties.ToString();

            if (!TextProperties.IsEmpty(textPropertiesValue))
            {
                stringValue += textPropertiesValue;
            }

            if (extensionList != null)
            {
                stringValue += extensionList.ToXml("c:extLst");
            }

            stringValue += "</c:title>";

            return stringValue;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public Layout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// False when unset, so reading it cannot tell a missing overlay from val 0. Setting it, to
        /// either value, makes ToString write the element.
        /// </summary>
        public bool Overlay
        {
            get { return overlay.GetValueOrDefault(); }
            set { overlay = value; }
        }

        /// <summary>
        /// Owned instance with no setter, changed in place. Whether it is written depends on
        /// ChartShapeProperties.IsEmpty.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        public ChartText ChartText
        {
            get { return chartText; }
            set { chartText = value; }
        }

        /// <summary>
        /// Owned instance with no setter. ToString leaves it out while TextProperties.IsEmpty
        /// matches its rendered string.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
