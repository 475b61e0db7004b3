/*
 * Holds one chart trendline, read from and written back as a c:trendline element in the DrawingML
 * chart namespace. The internal constructor runs Parse over an open reader, which fills fields
 * from the child elements it meets. Any field with no matching element keeps its unset value: -1
 * for order and period, double.MinValue for the doubles, null for the flags and None for the type.
 * ToString turns the fields back into XML and leaves out each child whose field is unset or out of
 * range. Clone copies the fields, cloning the nested objects rather than sharing them.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
    public class Trendline
    {
        /// <summary>
        /// -1.7976931348623157E+308 is double.MinValue and marks "not set"; ToString writes
        /// forward and backward only when the value is above -1, so this sentinel and any value
        /// at or below -1 are left out; intercept is written whenever it differs from the sentinel.
        /// </summary>
        private double backward = -1.7976931348623157E+308;
        /// <summary>
        /// Null means the dispEq element was absent. The public property reads null as false, but
        /// ToString writes dispEq only when this is non-null, so an explicit false still produces
        /// val="0".
        /// </summary>
        private bool? displayEquation;
        /// <summary>
        /// Same null-versus-false rule as displayEquation, applied to the dispRSqr element.
        /// </summary>
        private bool? displayRSquaredValue;
        private double forward = -1.7976931348623157E+308;
        private double intercept = -1.7976931348623157E+308;
        private string name;
        /// <summary>
        /// -1 means unset. ToString writes the order only for values 2 through 6, so the default
        /// and values such as 1 or 7 are dropped.
        /// </summary>
        private int order = -1;
        /// <summary>
        /// -1 means unset. ToString writes the period only for values 2 through 255.
        /// </summary>
        private int period = -1;
        /// <summary>
        /// Starts non-null and is only ever replaced by Parse with a new instance, so ToString and
        /// Clone call it without a null check. Whether it is written depends on
        /// ChartShapeProperties.IsEmpty.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TrendlineLabel label;
        /// <summary>
        /// None doubles as unset. ToString still writes a c:trendlineType element in that case,
        /// just without a val attribute.
        /// </summary>
        private TrendlineType type = TrendlineType.None;
        private Office.Drawing.ExtensionList extensionList;

        public Trendline()
        {

        }

        internal Trendline(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Value fields are copied directly, while the shape properties, label and extension list
        /// are cloned, so editing the copy's nested objects leaves this instance unchanged. A null
        /// label or extension list stays null in the copy.
        /// </summary>
        public Trendline Clone()
        {
            Trendline trendline = new Trendline();
            trendline.backward = backward;
            trendline.displayEquation = displayEquation;
            trendline.displayRSquaredValue = displayRSquaredValue;
            trendline.forward = forward;
            trendline.intercept = intercept;
            trendline.name = name;
            trendline.order = order;
            trendline.period = period;
            trendline.shapeProperties = shapeProperties.Clone();

            if (label != null)
            {
                trendline.label = label.Clone();
            }

            trendline.type = type;

            if (extensionList != null)
            {
                trendline.extensionList = extensionList.Clone();
            }

            return trendline;
        }

        /// <summary>
        /// Moves the reader forward one node at a time and matches each start element in the chart
        /// namespace by local name; elements it does not know are passed over. The loop breaks
        /// before reading further when it reaches the closing trendline tag or an empty trendline
        /// element, so the reader is left on that node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "trendline";

            while (true)
            {
                if (reader.XmlReader.LocalName == "backward" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val leaves the unset value in place, so the element
                    // counts as absent. Doubles are parsed with the invariant culture, so "0.5"
                    // reads the same under any locale.
                    if (s != null && s.Length > 0)
                    {
                        backward = double.Parse(s, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "dispEq" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");
                    // An element with no val counts as true, so a bare <c:dispEq /> turns the
                    // equation on.
                    displayEquation = s != null && s.Length > 0 ? ChartsEnumUtil.ParseBoolean(s) : true;
                }
                else if (reader.XmlReader.LocalName == "dispRSqr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");
                    displayRSquaredValue = s != null && s.Length > 0 ? ChartsEnumUtil.ParseBoolean(s) : true;
                }
                else if (reader.XmlReader.LocalName == "forward" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    if (s != null && s.Length > 0)
                    {
                        forward = double.Parse(s, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "intercept" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    if (s != null && s.Length > 0)
                    {
                        intercept = double.Parse(s, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // The text of c:name becomes the name. ToString passes it through
                    // Util.EncodeEscapeCharacters when writing it back.
                    name = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    if (s != null && s.Length > 0)
                    {
                        order = int.Parse(s);
                    }
                }
                else if (reader.XmlReader.LocalName == "period" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    if (s != null && s.Length > 0)
                    {
                        period = int.Parse(s);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "trendlineLbl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    label = new TrendlineLabel(reader);
                }
                else if (reader.XmlReader.LocalName == "trendlineType" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string s = reader.XmlReader.GetAttribute("val");

                    if (s != null && s.Length > 0)
                    {
                        type = ChartsEnumUtil.ParseTrendlineType(s);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Office.Drawing.ExtensionList(reader);
                }

                // This check runs after every branch, so an empty <c:trendline /> ends the loop on
                // the first pass. Read is called only when the loop goes on.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed child order: name, shape
        /// properties, type, order, period, forward, backward, intercept, dispRSqr, dispEq, label
        /// and extension list.
        /// </summary>
        public override string ToString()
        {
            string tmp = "<c:trendline>";

            if (name != null)
            {
                tmp += "<c:name>" + Util.EncodeEscapeCharacters(name) + "</c:name>";
            }

            string shapeProperiesString = shapeProperties.ToString();
            if (!ChartShapeProperties.IsEmpty(shapeProperiesString))
            {
                tmp += shapeProperiesString;
            }

            if (type != TrendlineType.None)
            {
                tmp += "<c:trendlineType val=\"" + ChartsEnumUtil.ParseTrendlineType(type) + "\" />";
            }
            else
            {
                // The type element is always emitted, even when nothing else is set.
                tmp += "<c:trendlineType />";
            }

            // For example, order 3 writes <c:order val="3" />, while -1, 1 or 7 write nothing.
            if (order > 1 && order < 7)
            {
                tmp += "<c:order val=\"" + order.ToString() + "\" />";
            }

            if (period > 1 && period < 256)
            {
                tmp += "<c:period val=\"" + period.ToString() + "\" />";
            }

            if (forward > -1)
            {
                tmp += "<c:forward val=\"" + forward.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (backward > -1)
            {
                tmp += "<c:backward val=\"" + backward.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            // Unlike forward and backward, any intercept other than the unset value is written,
            // negative values included.
            if (intercept != -1.7976931348623157E+308)
            {
                tmp += "<c:intercept val=\"" + intercept.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (displayRSquaredValue != null)
            {
                // Flags are written as 1 or 0.
                tmp += displayRSquaredValue == true ? "<c:dispRSqr val=\"1\" />" : "<c:dispRSqr val=\"0\" />";
            }

            if (displayEquation != null)
            {
                tmp += displayEquation == true ? "<c:dispEq val=\"1\" />" : "<c:dispEq val=\"0\" />";
            }

            if (label != null)
            {
                tmp += label.ToString();
            }

            if (extensionList != null)
            {
                tmp += extensionList.ToXml("c:extLst");
            }

            tmp += "</c:trendline>";

            return tmp;
        }

        public Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public double Backward
        {
            get { return backward; }

            set { backward = value; }
        }

        /// <summary>
        /// Reads an unset flag as false. Assigning any value, even false, makes ToString write the
        /// element.
        /// </summary>
        public bool DisplayEquation
        {
            get { return displayEquation == null ? false : (bool)displayEquation; }

            set { displayEquation = value; }
        }

        public bool DisplayRSquaredValue
        {
            get { return displayRSquaredValue == null ? false : (bool)displayRSquaredValue; }

            set { displayRSquaredValue = value; }
        }

        public double Forward
        {
            get { return forward; }

            set { forward = value; }
        }

        public double Intercept
        {
            get { return intercept; }

            set { intercept = value; }
        }

        public string Name
        {
            get { return name; }

            set { name = value; }
        }

        public int Order
        {
            get { return order; }

            set { order = value; }
        }

        public int Period
        {
            get { return period; }

            set { period = value; }
        }

        /// <summary>
        /// There is no setter. Callers change the returned instance in place, and that same object
        /// is what ToString writes.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        public TrendlineLabel Label
        {
            get { return label; }

            set { label = value; }
        }

        public TrendlineType Type
        {
            get { return type; }

            set { type = value; }
        }
    }
}
