/*
 * Holds the label shown for display units: an optional layout, optional text, and shape and text
 * property objects that always exist. The internal constructor reads the children of a
 * dispUnitsLbl element until its closing tag. ToString writes layout, text, shape properties and
 * text properties in that order. Clone copies each part through that part's own Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{	
	public class DisplayUnitsLabel
	{		
		/// <summary>
		/// Null unless a layout child was parsed or assigned; written only when present.
		/// </summary>
		private Layout layout;
		/// <summary>
		/// Never null, since it starts as an empty instance and the property has no setter. Callers
		/// edit the shared instance, and parsing spPr replaces it.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		/// <summary>
		/// Null when the label has no tx child.
		/// </summary>
		private ChartText chartText;
		/// <summary>
		/// Never null, like chartShapeProperties, and replaced only when a txPr child is parsed.
		/// </summary>
		private TextProperties textProperties = new TextProperties();
		
		public DisplayUnitsLabel()
		{
		}

        internal DisplayUnitsLabel(XmlCustomReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlCustomReader reader)
        {
            string elementName = "dispUnitsLbl";

            // Same stopping rule as the other parsers: the end tag or a self-closing dispUnitsLbl
            // in the c namespace. Each child constructor consumes its own subtree before the Read
            // at the bottom.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
					layout = new Layout(reader);
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
					chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
					chartText = new ChartText(reader);
				}
				else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
					textProperties = new TextProperties(reader);
				}

                reader.XmlReader.Read();
            }
        }

		public DisplayUnitsLabel Clone()
		{			
			DisplayUnitsLabel displayUnitsLabel = new DisplayUnitsLabel();

			if (layout != null)
			{
				displayUnitsLabel.layout = layout.Clone();
			}

			// No null check is needed here, because both property objects are created by field
			// initializers and have no setter.
			displayUnitsLabel.chartShapeProperties = chartShapeProperties.Clone();

			if (chartText != null)
			{
				displayUnitsLabel.chartText = chartText.Clone();
			}

			displayUnitsLabel.textProperties = textProperties.Clone();
			
			return displayUnitsLabel;
		}

        public override string ToString()
        {
            // Output order is layout, tx, spPr, txPr. That differs from the order in which Parse
            // accepts children; Parse takes any order.
            string element = "<c:dispUnitsLbl>";

            if (layout != null)
            {
                element += layout.ToString();
            }

            if (chartText != null)
            {
                element += chartText.ToString();
            }

            // The property objects always exist, so emptiness is decided by their serialized text.
            // When IsNullOrEmpty reports the string as empty, nothing is appended.
            string chartShapePropertiesValue = chartShapeProperties.ToString();

            if (!ChartShapeProperties.IsNullOrEmpty(chartShapePropertiesValue))
            {
                element += chartShapePropertiesValue;
            }

            string textPropertiesValue = textProperties.ToString();

            if (!TextProperties.IsNullOrEmpty(textPropertiesValue))
            {
                element += textPropertiesValue;
            }

            element += "</c:dispUnitsLbl>";

            return element;
        }

		public Layout Layout                              
		{
			get
			{
				return layout;
			}

			set
			{
				layout = value;
			}
		}

		/// <summary>
		/// Read-only; change the label's shape by editing the returned instance.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties                              
		{
			get
			{
				return chartShapeProperties;
			}
		}

		public ChartText ChartText                              
		{
			get
			{
				return chartText;
			}

			set
			{
				chartText = value;
			}
		}

		/// <summary>
		/// Read-only for the same reason as ChartShapeProperties.
		/// </summary>
		public TextProperties TextProperties                              
		{
			get
			{
				return textProperties;
			}
		}
    }
}
