/*
 * Models a chart data table as four on/off flags plus shape and text properties. It can be filled
 * from XML by the internal reader constructor, copied with Clone, or written back as a markup
 * string by ToString. Parse walks the reader node by node, setting whatever it recognizes until it
 * reaches the closing element. ToString rebuilds the markup from the current state.
 */
using System.Xml;


namespace Independentsoft.Office.Charts
{
    public class DataTable
    {      
        /// <summary>
        /// The four flags start false and stay false unless parsing or a setter changes them.
        /// </summary>
        private bool showHorizontalBorder;
        private bool showLegendKeys;
        private bool showOutlineBorder;
        private bool showVerticalBorder;

        /// <summary>
        /// Both child objects are created up front, so Clone and ToString can call them without
        /// null checks even when parsing never replaces them.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();

        public DataTable()
        {
        }

        /// <summary>
        /// Parsing starts from the reader's current node, so the reader should already sit on the
        /// data table's own element.
        /// </summary>
        internal DataTable(OfficeReader reader)
        {
            Parse(reader);
        }

        private void Parse(OfficeReader reader)
        {
            // The end element name is fetched once and compared on every pass of the loop.
            string endName = jv.vtr(180674);

            // Each pass checks the current node against the known children, then tests for the
            // end, then advances by one node. A node that matches nothing is skipped.
            while (true)
            {
                if ((reader.Reader.LocalName == jv.vtr(180699)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    string value1 = reader.Reader.GetAttribute(jv.vtr(31360));

                    // A missing or empty attribute leaves the flag at its previous value instead
                    // of resetting it.
                    if (value1 != null && value1.Length > 0)
                    {
                        showHorizontalBorder = Utility.ParseBoolean(value1);
                    }
                }
                else if ((reader.Reader.LocalName == jv.vtr(180692)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    string value1 = reader.Reader.GetAttribute(jv.vtr(31360));

                    if (value1 != null && value1.Length > 0)
                    {
                        showLegendKeys = Utility.ParseBoolean(value1);
                    }
                }
                else if ((reader.Reader.LocalName == jv.vtr(180643)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    string value1 = reader.Reader.GetAttribute(jv.vtr(31360));

                    if (value1 != null && value1.Length > 0)
                    {
                        showOutlineBorder = Utility.ParseBoolean(value1);
                    }
                }
                else if ((reader.Reader.LocalName == jv.vtr(180671)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    string value1 = reader.Reader.GetAttribute(jv.vtr(31360));

                    if (value1 != null && value1.Length > 0)
                    {
                        showVerticalBorder = Utility.ParseBoolean(value1);
                    }
                }
                else if ((reader.Reader.LocalName == jv.vtr(106930)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    // The reader is handed to the child constructor, and the child keeps the
                    // result in place of the default instance.
                    chartShapeProperties = new ChartShapeProperties(reader);
                }
                else if ((reader.Reader.LocalName == jv.vtr(184305)) && reader.Reader.NamespaceURI == jv.vtr(84376) && reader.Reader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }

                // The end test runs after the child checks, so a self-closing element named
                // endName also ends the loop.
                if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == jv.vtr(84376) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public DataTable Clone()
        {
            // Flags are copied by value and each child is copied through its own Clone, so the new
            // table does not share those child instances with this one.
            return new DataTable { showHorizontalBorder = showHorizontalBorder, showLegendKeys = showLegendKeys, showOutlineBorder = showOutlineBorder, showVerticalBorder = showVerticalBorder, chartShapeProperties = chartShapeProperties.Clone(), textProperties = textProperties.Clone() };
        }

        public override string ToString()
        {
            // Output begins with a fixed opening fragment and ends with a fixed closing fragment
            // added at the end of the method.
            string s = jv.vtr(180616);

            // Flags are written only when true. The order is horizontal, vertical, outline, then
            // legend keys, which differs from the parse order.
            if (showHorizontalBorder == true)
            {
                s += jv.vtr(180613);
            }

            if (showVerticalBorder == true)
            {
                s += jv.vtr(180576);
            }

            if (showOutlineBorder == true)
            {
                s += jv.vtr(180547);
            }

            if (showLegendKeys == true)
            {
                s += jv.vtr(180521);
            }

            string shapePeroperties = chartShapeProperties.ToString();
            // A child's text is added only when its own IsNullOrEmpty reports content, so an
            // unchanged default child adds nothing.
            if(ChartShapeProperties.IsNullOrEmpty(shapePeroperties) == false)
            {
                s += shapePeroperties;
            }

            string txProperties = textProperties.ToString();
            if (TextProperties.IsNullOrEmpty(txProperties) == false)
            {
                s += txProperties;
            }

            s += jv.vtr(180530);
            return s;
        }

        /// <summary>
        /// Determines when horizontal lines appear on the data table.
        /// </summary>
        public bool ShowHorizontalBorder
        {
            get { return showHorizontalBorder; }
            set { showHorizontalBorder = value; }
        }

        /// <summary>
        /// Determines whether the table is shown with legend keys.
        /// </summary>
        public bool ShowLegendKeys
        {
            get { return showLegendKeys; }
            set { showLegendKeys = value; }
        }

        /// <summary>
        /// Determines when the outline border of the data table is show.
        /// </summary>
        public bool ShowOutlineBorder
        {
            get { return showOutlineBorder; }
            set { showOutlineBorder = value; }
        }

        /// <summary>
        /// Determines when vertical lines appear on the data table.
        /// </summary>
        public bool ShowVerticalBorder
        {
            get { return showVerticalBorder; }
            set { showVerticalBorder = value; }
        }

        /// <summary>
        /// Gets the default shape properties for the data table.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return chartShapeProperties; }
        }

        /// <summary>
        /// Gets the default text properties for the data table.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
