/*
 * Holds the settings of one c:errBars element of a chart series and converts them between XML and
 * objects in both directions. The internal constructor walks an XmlReader positioned on the
 * errBars start tag, filling fields from the child elements it recognizes and passing over any
 * others. ToString writes the fields back as a c:errBars fragment in a fixed child order, skipping
 * values still at their unset markers. Clone builds an independent copy by cloning each nested
 * object and copying the scalar fields. The public properties read and write the same fields that
 * Parse fills and ToString reads.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents error bars, which are the error range used in a chart to indicate the potential error or uncertainty relative to each data point or data points in the series.
    /// </summary>
    public class ErrorBars
    {
        /// <summary>
        /// Optional custom negative amounts; null means the element is absent, and ToString omits
        /// it.
        /// </summary>
        private Minus minus = null;
        /// <summary>
        /// Null means no noEndCap element was read or set, so ToString writes none; the NoEndCap
        /// property hides this by reporting false.
        /// </summary>
        private bool? noEndCap = null;
        /// <summary>
        /// Optional custom positive amounts, null when absent and then left out of the output.
        /// </summary>
        private Plus plus = null;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;
        /// <summary>
        /// None is the unset marker for the three enum fields, but ToString treats it differently
        /// for each field, as noted there.
        /// </summary>
        private ErrorBarType type = ErrorBarType.None;
        private ErrorBarDirection direction = ErrorBarDirection.None;
        private ErrorValueType valueType = ErrorValueType.None;
        /// <summary>
        /// Created at construction and only ever replaced by a parsed instance, so it is never
        /// null, and Clone and ToString use it without a null check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// double.MinValue marks the constant value as unset; ToString writes c:val only for values
        /// greater than it.
        /// </summary>
        private double val = double.MinValue;

        /// <summary>
        /// Creates a new error bars instance.
        /// </summary>
        public ErrorBars()
        {
        }

        internal ErrorBars(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loops until the reader sits on the closing errBars tag, or on errBars itself when it is
        /// self-closing, so an empty &lt;c:errBars/&gt; leaves every field at its default. Each
        /// pass handles the current node if it is a recognized start element in the chart
        /// namespace, then advances one node with Read.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "errBars";

            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {                
                if (reader.XmlReader.LocalName == "errBarType" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    // A missing or empty val attribute leaves the field at its default rather than
                    // passing an empty string to the enum parser.
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        type = ChartsEnumUtil.ParseErrorBarType(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "errDir" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        direction = ChartsEnumUtil.ParseErrorBarDirection(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "errValType" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                { 
                    string attributeValue = reader.XmlReader.GetAttribute("val");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        valueType = ChartsEnumUtil.ParseErrorValueType(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "minus" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    minus = new Minus(reader);
                }
                else if (reader.XmlReader.LocalName == "noEndCap" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                  
                    // An element present without a val attribute counts as true, so <c:noEndCap/>
                    // yields true, while an explicit val such as "0" is handed to ParseBoolean.
                    noEndCap = (attributeValue != null && attributeValue.Length > 0) ? ChartsEnumUtil.ParseBoolean(attributeValue) : true;
                }
                else if (reader.XmlReader.LocalName == "plus" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    plus = new Plus(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {   
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val");
                    
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Invariant culture fixes the decimal separator, so "0.5" parses as one
                        // half whatever the thread culture is; ToString formats with the same
                        // culture, so the value round-trips.
                        val = double.Parse(attributeValue, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the error bars.
        /// </summary>
        /// <returns>A new error bars instance.</returns>
        public ErrorBars Clone()
        {   
            // Nested objects are cloned rather than shared, so editing the copy's Plus, Minus,
            // shape properties or extensions leaves this instance unchanged; nested objects that
            // are null here stay null in the copy.
            ErrorBars copy = new ErrorBars();

            copy.type = type;
            copy.direction = direction;
            copy.valueType = valueType;

            if(minus != null)
            {
                copy.minus = minus.Clone();
            }

            copy.noEndCap = noEndCap;

            if(plus != null)
            {
                copy.plus = plus.Clone();
            }

            copy.shapeProperties = shapeProperties.Clone();
            copy.val = val;
            
            if(extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }
            
            return copy;
        }

        /// <summary>
        /// Children are emitted in a fixed order (direction, type, value type, end cap, plus,
        /// minus, value, shape properties, extensions), whatever order Parse met them in.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("<c:errBars>");

            if (direction != ErrorBarDirection.None)
            {
                stringBuilder.Append("<c:errDir val=\"" + ChartsEnumUtil.ParseErrorBarDirection(direction) + "\" />");
            }

            if (type != ErrorBarType.None)
            {
                stringBuilder.Append("<c:errBarType val=\"" + ChartsEnumUtil.ParseErrorBarType(type) + "\" />");
            }
            else
            {
                // When the type is None, an errBarType element without a val attribute is still
                // written, unlike errDir, which is dropped entirely when unset.
                stringBuilder.Append("<c:errBarType />");
            }

            if (valueType != ErrorValueType.None)
            {
                stringBuilder.Append("<c:errValType val=\"" + ChartsEnumUtil.ParseErrorValueType(valueType) + "\" />");
            }
            else
            {
                // The value type follows the same rule: None still produces an errValType element,
                // only without val.
                stringBuilder.Append("<c:errValType />");
            }
            
            if (noEndCap.HasValue)
            {
                stringBuilder.Append(noEndCap.Value ? "<c:noEndCap val=\"1\" />" : "<c:noEndCap val=\"0\" />");
            }
            
            if (plus != null)
            {
                stringBuilder.Append(plus.ToString());
            }

            if (minus != null)
            {
                stringBuilder.Append(minus.ToString());
            }

            // Example: a value of 2.5 produces <c:val val="2.5" />, while the untouched
            // double.MinValue default produces nothing.
            if (val > double.MinValue)
            {
                stringBuilder.Append("<c:val val=\"" + val.ToString(CultureInfo.InvariantCulture) + "\" />");
            }

            string chartShapePropertiesString = shapeProperties.ToString();

            // The shape properties object always exists, so its serialized text is tested with
            // ChartShapeProperties.IsEmpty and appended only when that returns false.
            if (!ChartShapeProperties.IsEmpty(chartShapePropertiesString))
            {
                stringBuilder.Append(chartShapePropertiesString);
            }


            if (extensionList != null)
            {
                stringBuilder.Append(extensionList.ToXml("c:extLst"));
            }

            stringBuilder.Append("</c:errBars>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets or sets the list of chart extensions.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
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
        /// Gets or sets the type of the error bars.
        /// </summary>
        public ErrorBarType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the direction of error bars.
        /// </summary>
        public ErrorBarDirection Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Gets or sets the value type for the error bars.
        /// </summary>
        public ErrorValueType ValueType
        {
            get
            {
                return valueType;
            }

            set
            {
                valueType = value;
            }
        }

        /// <summary>
        /// Gets or sets the negative error amount to plot. Valid only with custom error bars. The val element is used to determine which error amount to use for each error bar.
        /// </summary>
        public Minus Minus
        {
            get
            {
                return minus;
            }

            set
            {
                minus = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the error bars will have no end cap on each error bar line.
        /// </summary>
        public bool NoEndCap
        {
            get
            {
                // Unset reads as false, but assigning any value, false included, makes ToString
                // write an explicit noEndCap element.
                return noEndCap.HasValue ? noEndCap.Value : false;
            }

            set
            {
                noEndCap = value;
            }
        }

        /// <summary>
        /// Gets or sets the plus values (above the line) for custom error bars.
        /// </summary>
        public Plus Plus
        {
            get
            {
                return plus;
            }

            set
            {
                plus = value;
            }
        }

        /// <summary>
        /// Gets the chart shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }
    
        /// <summary>
        /// Gets or sets the value of the error bars for constant error values.
        /// </summary>
        public double Value
        {
            get
            {
                // Returns double.MinValue while no value is set; assigning double.MinValue back
                // removes c:val from the output again.
                return val;
            }

            set
            {
                val = value;
            }
        }
    }
}
