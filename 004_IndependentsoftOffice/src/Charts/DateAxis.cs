/*
 * Models a chart date axis as the c:dateAx element. The reader constructor runs Parse, which fills
 * the fields from the document. Clone copies the fields, and ToString writes them back as c:dateAx
 * markup. Parse and ToString share one set of fields whose initial values mean "not set" (-1,
 * Double.MinValue, None or null), and ToString leaves out each element whose field still holds
 * that value. Children with their own types (title, gridlines, number format, scaling, shape and
 * text properties, extension list) are parsed by handing the shared reader to their constructors,
 * and are written back through their ToString or ToXml.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Implements IAxis; the interface's Clone is routed to the typed Clone below.
    /// </summary>
    public class DateAxis : IAxis
    {
        /// <summary>
        /// Null unless Parse met an extLst child or a caller set it; ToString writes it last,
        /// through ToXml with the c:extLst tag.
        /// </summary>
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Nullable so that three states survive a round trip: null leaves out c:auto, and true or
        /// false writes val 1 or 0. The Auto property hides the null state by reading it as false.
        /// </summary>
        private bool? auto;
        /// <summary>
        /// -1 marks an axis id that was never read or set; ToString writes c:axId only for other
        /// values.
        /// </summary>
        private long id = -1;
        /// <summary>
        /// None leaves c:axPos out of the output.
        /// </summary>
        private AxisPosition position = AxisPosition.None;
        /// <summary>
        /// None leaves c:baseTimeUnit out; the same holds for the major and minor time units below.
        /// </summary>
        private TimeUnit baseTimeUnit = TimeUnit.None;
        /// <summary>
        /// -1 leaves c:crossAx out of the output.
        /// </summary>
        private long crossingAxisID = -1;
        private CrossBetween crossBetween = CrossBetween.None;
        /// <summary>
        /// None leaves c:crosses out of the output.
        /// </summary>
        private Crosses crosses = Crosses.None;
        /// <summary>
        /// Double.MinValue means unset. ToString writes c:crossesAt only when the value is greater,
        /// so any ordinary number, negatives such as -5 included, is written, but MinValue itself
        /// never is.
        /// </summary>
        private double crossesValue = Double.MinValue;
        private bool? delete;
        /// <summary>
        /// -1 means unset. ToString writes c:lblOffset only for values above -1, so every negative
        /// offset is dropped.
        /// </summary>
        private int labelOffset = -1;
        private MajorGridlines majorGridlines;
        /// <summary>
        /// Unlike the other enum fields, None does not suppress output here: ToString writes
        /// c:majorTickMark on every call. The same holds for minorTickMark.
        /// </summary>
        private TickMark majorTickMark = TickMark.None;
        /// <summary>
        /// -1 means unset. ToString writes c:majorUnit only when the value exceeds -1: 7 is written
        /// as val="7", while -1 or -3 is left out.
        /// </summary>
        private double majorUnit = -1;
        private TimeUnit majorTimeUnit = TimeUnit.None;
        private MinorGridlines minorGridlines;
        private TickMark minorTickMark = TickMark.None;
        /// <summary>
        /// Same rule as majorUnit: -1 and anything below it is left out of the output.
        /// </summary>
        private double minorUnit = -1;
        private TimeUnit minorTimeUnit = TimeUnit.None;
        private NumberFormat numberFormat;
        /// <summary>
        /// Even when this is null, ToString writes an empty c:scaling element, so the output always
        /// contains one.
        /// </summary>
        private Scaling scaling;
        /// <summary>
        /// Created with the axis and only replaced by Parse, so it is never null. Callers change it
        /// in place through the getter, and ToString drops it when ChartShapeProperties.IsEmpty
        /// finds its markup empty.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
        private Title title;
        /// <summary>
        /// Never null for the same reason as shapeProperties; ToString skips it when
        /// TextProperties.IsEmpty finds its markup empty.
        /// </summary>
        private TextProperties textProperties = new TextProperties();

        /// <summary>
        /// Leaves every field at its unset value; ToString of such an axis still writes an empty
        /// c:scaling and both tick mark elements.
        /// </summary>
        public DateAxis()
        {
        }

        /// <summary>
        /// Parsing starts at the reader's current node, which should be the c:dateAx element. On
        /// return the reader sits on that element's end tag, or on the element itself when it is
        /// empty.
        /// </summary>
        internal DateAxis(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader node by node until the closing dateAx, dispatching each start element
        /// in the chart namespace by its local name. The input order does not matter, and a
        /// repeated child overwrites the earlier value. Any other node, including elements in other
        /// namespaces, is stepped over by the Read at the bottom of the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName;
            // Used only by the exit test: only a node with this name in the chart namespace ends
            // the loop.
            elementName = "dateAx";
            while (true)
            {
                if ((reader.XmlReader.LocalName == "auto") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    // A present, non-empty val goes through ChartsEnumUtil.ParseBoolean. A missing
                    // or empty val counts as true, so <c:auto/> sets the flag instead of leaving
                    // it null.
                    auto = (((attributeValue != (null)) && (attributeValue.Length > (0)))) ? (Independentsoft.Office.Charts.ChartsEnumUtil.ParseBoolean(attributeValue)) : (true);
                }
                else if ((reader.XmlReader.LocalName == "axId") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val keeps the -1 marker. A non-numeric value makes
                    // long.Parse throw a FormatException, which ends parsing.
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        id = long.Parse(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "axPos") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        position = Independentsoft.Office.Charts.ChartsEnumUtil.ParseAxisPosition(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "baseTimeUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // A missing or empty val keeps TimeUnit.None. The major and minor time
                        // units use the same helper.
                        baseTimeUnit = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTimeUnit(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "crossAx") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        crossingAxisID = long.Parse(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "crossBetween") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        crossBetween = Independentsoft.Office.Charts.ChartsEnumUtil.ParseCrossBetween(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "crosses") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        crosses = Independentsoft.Office.Charts.ChartsEnumUtil.ParseCrosses(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "crossesAt") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // Parsed with the invariant culture, so a decimal point is read the same
                        // whatever the thread's culture; for example "1.5" yields 1.5.
                        crossesValue = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
                    }

                }
                else if ((reader.XmlReader.LocalName == "delete") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    // Same defaulting as auto: <c:delete/> with no val is read as true.
                    delete = (((attributeValue != (null)) && (attributeValue.Length > (0)))) ? (Independentsoft.Office.Charts.ChartsEnumUtil.ParseBoolean(attributeValue)) : (true);
                }
                else if ((reader.XmlReader.LocalName == "lblOffset") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // int.Parse throws OverflowException for a value outside the int range,
                        // which ends parsing.
                        labelOffset = int.Parse(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "title") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    // The Title constructor takes over the shared reader from this start element.
                    // The exit test and Read then resume from wherever it leaves the reader, and
                    // the other nested constructors in this loop work the same way.
                    title = new Title(reader);
                }
                else if ((reader.XmlReader.LocalName == "majorGridlines") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    majorGridlines = new MajorGridlines(reader);
                }
                else if ((reader.XmlReader.LocalName == "majorTickMark") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        majorTickMark = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTickMark(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "majorUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        // Invariant culture, as for crossesAt, so the value round-trips with
                        // ToString's invariant formatting.
                        majorUnit = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
                    }

                }
                else if ((reader.XmlReader.LocalName == "majorTimeUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        majorTimeUnit = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTimeUnit(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "minorGridlines") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    minorGridlines = new MinorGridlines(reader);
                }
                else if ((reader.XmlReader.LocalName == "minorTickMark") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        minorTickMark = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTickMark(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "minorUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        minorUnit = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
                    }

                }
                else if ((reader.XmlReader.LocalName == "minorTimeUnit") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        minorTimeUnit = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTimeUnit(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "numFmt") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if ((reader.XmlReader.LocalName == "scaling") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    scaling = new Scaling(reader);
                }
                else if ((reader.XmlReader.LocalName == "spPr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    // Replaces the empty ChartShapeProperties created by the field initializer.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if ((reader.XmlReader.LocalName == "tickLblPos") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    string attributeValue;
                    attributeValue = reader.XmlReader.GetAttribute("val");
                    if ((attributeValue != (null)) && (attributeValue.Length > (0)))
                    {
                        tickLabelPosition = Independentsoft.Office.Charts.ChartsEnumUtil.ParseTickLabelPosition(attributeValue);
                    }

                }
                else if ((reader.XmlReader.LocalName == "txPr") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    // Replaces the empty TextProperties created by the field initializer.
                    textProperties = new TextProperties(reader);
                }
                else if ((reader.XmlReader.LocalName == "extLst") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.XmlReader.IsStartElement()))
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Stops on the dateAx end tag, or at once when the dateAx element itself is empty.
                // Because this test runs after the dispatch, the starting node is checked on the
                // first pass, so <c:dateAx/> ends the loop without any Read.
                if ((reader.XmlReader.LocalName == elementName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }
                // Advances one node. Both matched and unmatched nodes reach this step, so unknown
                // elements are walked through node by node, not skipped as a whole.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies value fields directly. Each non-null child object is copied through its own Clone
        /// instead of sharing the reference, and null children stay null in the copy.
        /// </summary>
        public DateAxis Clone()
        {
            DateAxis clone = new DateAxis();
            clone.auto = auto;
            clone.id = id;
            clone.position = position;
            clone.baseTimeUnit = baseTimeUnit;
            clone.crossingAxisID = crossingAxisID;
            clone.crossBetween = crossBetween;
            clone.crosses = crosses;
            clone.crossesValue = crossesValue;
            clone.delete = delete;
            clone.labelOffset = labelOffset;
            if (majorGridlines != null)
            {
                clone.majorGridlines = majorGridlines.Clone();
            }

            clone.majorTickMark = majorTickMark;
            clone.majorUnit = majorUnit;
            clone.majorTimeUnit = majorTimeUnit;
            if (minorGridlines != null)
            {
                clone.minorGridlines = minorGridlines.Clone();
            }

            clone.minorTickMark = minorTickMark;
            clone.minorUnit = minorUnit;
            clone.minorTimeUnit = minorTimeUnit;
            if (numberFormat != null)
            {
                clone.numberFormat = numberFormat.Clone();
            }

            if (scaling != null)
            {
                clone.scaling = scaling.Clone();
            }

            // Cloned without a null check because the field is never null; the same applies to
            // textProperties.
            clone.shapeProperties = shapeProperties.Clone();
            clone.tickLabelPosition = tickLabelPosition;
            if (title != null)
            {
                clone.title = title.Clone();
            }

            clone.textProperties = textProperties.Clone();
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Explicit IAxis implementation, so callers holding the interface get the same copy as
        /// from the typed Clone.
        /// </summary>
        IAxis IAxis.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the markup by string concatenation in a fixed child order, whatever order Parse
        /// met the elements in. The order is axId, scaling, delete, axPos, gridlines, title,
        /// numFmt, tick marks, tickLblPos, spPr, txPr, crossing settings, auto, lblOffset, the unit
        /// and time-unit elements, and extLst.
        /// </summary>
        public override string ToString()
        {
            string value;
            value = "<c:dateAx>";
            if (id != -1)
            {
                // For example, an ID of 42 produces <c:axId val="42" />.
                value = value + "<c:axId val=\"" + id.ToString() + "\" />";
            }

            // A null scaling still yields an empty c:scaling element, so this element is present
            // in every output.
            value += ((scaling != null)) ? (scaling.ToString()) : ("<c:scaling></c:scaling>");
            if (delete.HasValue)
            {
                // Booleans are written as 1 and 0, not as true and false.
                value += ((delete.Value)) ? ("<c:delete val=\"1\" />") : ("<c:delete val=\"0\" />");
            }

            if (position != AxisPosition.None)
            {
                value = value + "<c:axPos val=\"" + ChartsEnumUtil.ParseAxisPosition(position) + "\" />";
            }

            if (majorGridlines != null)
            {
                value += majorGridlines.ToString();
            }

            if (minorGridlines != null)
            {
                value += minorGridlines.ToString();
            }

            if (title != null)
            {
                value += title.ToString();
            }

            if (numberFormat != null)
            {
                value += numberFormat.ToString();
            }

            // Both tick marks are written on every call, even while they hold TickMark.None; the
            // text written for that value comes from ChartsEnumUtil.ParseTickMark.
            value = value + "<c:majorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(majorTickMark) + "\" />";
            value = value + "<c:minorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(minorTickMark) + "\" />";
            if (tickLabelPosition != TickLabelPosition.None)
            {
                value = value + "<c:tickLblPos val=\"" + ChartsEnumUtil.ParseTickLabelPosition(tickLabelPosition) + "\" />";
            }

            string shapePropertiesString;
            shapePropertiesString = shapeProperties.ToString();
            // The shape properties are serialized first and then tested, so an object with nothing
            // set adds nothing to the output.
            if (!ChartShapeProperties.IsEmpty(shapePropertiesString))
            {
                value += shapePropertiesString;
            }

            string textPropertiesString;
            textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesString))
            {
                value += textPropertiesString;
            }

            if (crossingAxisID != -1)
            {
                value = value + "<c:crossAx val=\"" + crossingAxisID.ToString() + "\" />";
            }

            // crosses and crossesAt are tested separately, so both are written when both are set.
            if (crosses != Crosses.None)
            {
                value = value + "<c:crosses val=\"" + ChartsEnumUtil.ParseCrosses(crosses) + "\" />";
            }

            // The strict comparison with Double.MinValue is the unset test. Invariant formatting
            // writes "1.5", not a culture-specific "1,5".
            if (crossesValue > Double.MinValue)
            {
                value = value + "<c:crossesAt val=\"" + crossesValue.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (auto.HasValue)
            {
                value += ((auto.Value)) ? ("<c:auto val=\"1\" />") : ("<c:auto val=\"0\" />");
            }

            // Greater than -1 means offsets of 0 and up are written.
            if (labelOffset > -1)
            {
                value = value + "<c:lblOffset val=\"" + labelOffset.ToString() + "\" />";
            }

            if (baseTimeUnit != TimeUnit.None)
            {
                value = value + "<c:baseTimeUnit val=\"" + ChartsEnumUtil.ParseTimeUnit(baseTimeUnit) + "\" />";
            }

            // Only -1 and lower are left out; 0 and fractions such as -0.5 pass this test and are
            // written.
            if (majorUnit > -1)
            {
                value = value + "<c:majorUnit val=\"" + majorUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (majorTimeUnit != TimeUnit.None)
            {
                value = value + "<c:majorTimeUnit val=\"" + ChartsEnumUtil.ParseTimeUnit(majorTimeUnit) + "\" />";
            }

            if (minorUnit > -1)
            {
                value = value + "<c:minorUnit val=\"" + minorUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (minorTimeUnit != TimeUnit.None)
            {
                value = value + "<c:minorTimeUnit val=\"" + ChartsEnumUtil.ParseTimeUnit(minorTimeUnit) + "\" />";
            }

            if (extensionList != null)
            {
                // This caller supplies the tag name c:extLst.
                value += extensionList.ToXml("c:extLst");
            }

            value += "</c:dateAx>";
            return value;
        }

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
        /// Reads an unset value as false, so false here can mean absent or explicitly off. Any
        /// assignment, even false, makes ToString write c:auto.
        /// </summary>
        public bool Auto
        {
            get
            {
                return auto.GetValueOrDefault();
            }

            set
            {
                auto = value;
            }
        }

        /// <summary>
        /// Returns -1 while unset; setting -1 drops c:axId from the output.
        /// </summary>
        public long ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public AxisPosition Position
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
            }
        }

        public TimeUnit BaseTimeUnit
        {
            get
            {
                return baseTimeUnit;
            }

            set
            {
                baseTimeUnit = value;
            }
        }

        /// <summary>
        /// Value of c:crossAx; -1 leaves it out.
        /// </summary>
        public long CrossingAxisID
        {
            get
            {
                return crossingAxisID;
            }

            set
            {
                crossingAxisID = value;
            }
        }

        public CrossBetween CrossBetween
        {
            get
            {
                return crossBetween;
            }

            set
            {
                crossBetween = value;
            }
        }

        public Crosses Crosses
        {
            get
            {
                return crosses;
            }

            set
            {
                crosses = value;
            }
        }

        /// <summary>
        /// Returns Double.MinValue while unset; assigning Double.MinValue again stops c:crossesAt
        /// from being written.
        /// </summary>
        public double CrossesValue
        {
            get
            {
                return crossesValue;
            }

            set
            {
                crossesValue = value;
            }
        }

        /// <summary>
        /// Same behavior as Auto: unset reads as false, and any assignment makes ToString write
        /// c:delete.
        /// </summary>
        public bool Delete
        {
            get
            {
                return delete.GetValueOrDefault();
            }

            set
            {
                delete = value;
            }
        }

        /// <summary>
        /// Returns -1 while unset; ToString leaves out any negative value.
        /// </summary>
        public int LabelOffset
        {
            get
            {
                return labelOffset;
            }

            set
            {
                labelOffset = value;
            }
        }

        public MajorGridlines MajorGridlines
        {
            get
            {
                return majorGridlines;
            }

            set
            {
                majorGridlines = value;
            }
        }

        /// <summary>
        /// ToString writes this whatever its value, None included.
        /// </summary>
        public TickMark MajorTickMark
        {
            get
            {
                return majorTickMark;
            }

            set
            {
                majorTickMark = value;
            }
        }

        /// <summary>
        /// Returns -1 while unset; ToString writes it for any value above -1.
        /// </summary>
        public double MajorUnit
        {
            get
            {
                return majorUnit;
            }

            set
            {
                majorUnit = value;
            }
        }

        public TimeUnit MajorTimeUnit
        {
            get
            {
                return majorTimeUnit;
            }

            set
            {
                majorTimeUnit = value;
            }
        }

        public MinorGridlines MinorGridlines
        {
            get
            {
                return minorGridlines;
            }

            set
            {
                minorGridlines = value;
            }
        }

        public TickMark MinorTickMark
        {
            get
            {
                return minorTickMark;
            }

            set
            {
                minorTickMark = value;
            }
        }

        /// <summary>
        /// Returns -1 while unset; ToString writes it for any value above -1.
        /// </summary>
        public double MinorUnit
        {
            get
            {
                return minorUnit;
            }

            set
            {
                minorUnit = value;
            }
        }

        public TimeUnit MinorTimeUnit
        {
            get
            {
                return minorTimeUnit;
            }

            set
            {
                minorTimeUnit = value;
            }
        }

        public NumberFormat NumberFormat
        {
            get
            {
                return numberFormat;
            }

            set
            {
                numberFormat = value;
            }
        }

        /// <summary>
        /// Setting null makes ToString write an empty c:scaling element instead.
        /// </summary>
        public Scaling Scaling
        {
            get
            {
                return scaling;
            }

            set
            {
                scaling = value;
            }
        }

        /// <summary>
        /// Getter only: the object is created with the axis and changed in place, never replaced
        /// from outside.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public TickLabelPosition TickLabelPosition
        {
            get
            {
                return tickLabelPosition;
            }

            set
            {
                tickLabelPosition = value;
            }
        }

        public Title Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Getter only, like ChartShapeProperties; changes go into the returned object.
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
