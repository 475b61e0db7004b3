/*
 * Reads and writes the c:errBars element of a chart series' XML. The internal constructor walks
 * the reader through the element's children and stores each recognised setting in a field. Clone
 * copies those fields into a new instance, and ToString rebuilds the element as a string in a
 * fixed child order. Fields that were never set keep sentinel defaults: None for the enums, null
 * for Minus and Plus, and double.MinValue for the value. ToString uses those sentinels to decide
 * which children to leave out.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents error bars for a charts series. 
    /// </summary>
    public class ErrorBars
    {

        /// <summary>
        /// The three enum fields start at None, and ToString writes their child element only when
        /// the value differs from None, so an unparsed or reset setting produces no output.
        /// </summary>
        private ErrorBarType type = ErrorBarType.None;
        private ErrorBarDirection direction = ErrorBarDirection.None;
        private ErrorValueType valueType = ErrorValueType.None;
        /// <summary>
        /// Minus and Plus stay null unless a matching element is parsed or a value is assigned;
        /// Clone and ToString both skip them while null.
        /// </summary>
        private Minus minus;
        private bool noEndCap;
        private Plus plus;
        /// <summary>
        /// Created up front and only ever replaced by the parser, never cleared, so Clone and
        /// ToString can call it without a null check; the property exposes it read-only.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        /// <summary>
        /// double.MinValue marks an unset value: ToString writes c:val only when the field is
        /// greater than this, so assigning double.MinValue through Value removes the element.
        /// </summary>
        private double deperror = double.MinValue;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ErrorBars()
        {

        }

        /// <summary>
        /// Expects the reader on the c:errBars start element. Each pass checks the current node
        /// against the known children, then tests for the closing or self-closing c:errBars before
        /// advancing, so the loop ends with the reader on that node. Unknown nodes are simply
        /// stepped over, and for &lt;c:errBars/&gt; the loop stops on its first pass with every
        /// field at its default.
        /// </summary>
        internal ErrorBars(Reader parser)
        {
            while (true)
            {
                if (parser.LocalName == "errBarType" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    // A missing or empty val attribute leaves the field at its default instead of
                    // passing an empty string to the converter.
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        type = EnumConverter.ParseErrorBarType(val);
                    }
                }
                else if (parser.LocalName == "errDir" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        direction = EnumConverter.ParseErrorBarDirection(val);
                    }
                }
                else if (parser.LocalName == "errValType" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        valueType = EnumConverter.ParseErrorValueType(val);
                    }
                }
                else if (parser.LocalName == "minus" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    // The reader is handed to the Minus constructor, and this loop resumes from
                    // wherever it leaves the reader; the same holds for plus and spPr.
                    minus = new Minus(parser);
                }
                else if (parser.LocalName == "noEndCap" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        noEndCap = EnumConverter.ParseBoolean(val);
                    }
                }
                else if (parser.LocalName == "plus" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    plus = new Plus(parser);
                }
                else if (parser.LocalName == "spPr" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(parser);
                }
                else if (parser.LocalName == "val" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    string val = parser.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Parsed with the invariant culture, so val="0.5" becomes 0.5 whatever the
                        // machine's locale, matching the invariant formatting used in ToString.
                        deperror = double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }

                if (parser.LocalName == "errBars" && parser.NamespaceURI == Namespace.c && (parser.NodeType == System.Xml.XmlNodeType.EndElement || parser.IsEmptyElement))
                {
                    break;
                }

                parser.Read();
            }
        }

        /// <summary>
        /// Copies an ErrorBars object.
        /// </summary>
        public ErrorBars Clone()
        {
            // Plain fields are copied directly, while Minus, Plus and the shape properties are
            // copied through their own Clone methods rather than by reference.
            ErrorBars copy = new ErrorBars();
            copy.type = this.type;
            copy.direction = this.direction;
            copy.valueType = this.valueType;

            if (this.minus != null)
            {
                copy.minus = this.minus.Clone();
            }

            copy.noEndCap = this.noEndCap;

            if (this.plus != null)
            {
                copy.plus = this.plus.Clone();
            }

            copy.chartShapeProperties = this.chartShapeProperties.Clone();
            copy.deperror = this.deperror;

            return copy;
        }

        /// <summary>
        /// Returns a String that represents the current ErrorBars.
        /// </summary>
        /// <returns>A String that represents the current ErrorBars.</returns>
        public override string ToString()
        {
            // Children are written in a fixed order (errDir, errBarType, errValType, noEndCap,
            // plus, minus, val, spPr), regardless of the order in which they were read.
            string xml = "<c:errBars>";

            if (direction != ErrorBarDirection.None)
            {
                xml += "<c:errDir val=\"" + EnumConverter.ConvertErrorBarDirection(direction) + "\"/>";
            }

            if (type != ErrorBarType.None)
            {
                xml += "<c:errBarType val=\"" + EnumConverter.ConvertErrorBarType(type) + "\"/>";
            }

            if (valueType != ErrorValueType.None)
            {
                xml += "<c:errValType val=\"" + EnumConverter.ConvertErrorVlaueType(valueType) + "\"/>";
            }

            // noEndCap is the one child always written: val="1" when NoEndCap is true and val="0"
            // otherwise.
            if (noEndCap)
            {
                xml += "<c:noEndCap val=\"1\"/>";
            }
            else
            {
                xml += "<c:noEndCap val=\"0\"/>";
            }


            if (plus != null)
            {
                xml += plus.ToString();
            }

            if (minus != null)
            {
                xml += minus.ToString();
            }

            if (deperror > double.MinValue)
            {
                xml += "<c:val val=\"" + deperror.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            // The shape properties are serialised once here to test the text, and they are
            // appended only when ChartShapeProperties.IsNullOrEmpty returns false for it.
            string shapeProperties = chartShapeProperties.ToString();
            if (!ChartShapeProperties.IsNullOrEmpty(shapeProperties))
            {
                xml += chartShapeProperties.ToString();
            }

            xml += "</c:errBars>";

            return xml;
        }

        /// <summary>
        /// Gets or sets error bar type.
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
        /// Gets or sets error bar direction.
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
        /// Gets or sets error bar value type.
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
        /// Gets or sets minus error value.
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
        /// Gets or sets whether the end caps are left out.
        /// </summary>
        public bool NoEndCap
        {
            get
            {
                return noEndCap;
            }
            set
            {
                noEndCap = value;
            }
        }

        /// <summary>
        /// Gets or sets plus error value.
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
        /// Gets shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return chartShapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public double Value
        {
            // Returns double.MinValue when no value has been parsed or set.
            get
            {
                return deperror;
            }
            set
            {
                deperror = value;
            }
        }
    }
}
