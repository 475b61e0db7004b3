/*
 * Holds the settings of a chart value axis, reads them from a valAx element in the DrawingML chart
 * namespace, and writes them back as XML text. The internal constructor walks the element with
 * Parse and fills private fields. Those fields start at values that mean "not set": -1,
 * Double.MinValue, None or null. ToString then writes mostly the elements whose field differs from
 * that value, in a fixed order. Clone gives a deep copy, and the properties read and write the
 * same fields directly with no validation.
 */
using System;
using System.Xml;
using System.Globalization;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents a value axis object of charts.
    /// </summary>
    public class ValueAxis : IAxis
    {
        /// <summary>
        /// -1 marks an unset ID, and ToString writes no axId while it holds -1. Parse replaces it
        /// only when the val attribute is present and non-empty.
        /// </summary>
        private long id = -1;
        /// <summary>
        /// None means no axPos element is written.
        /// </summary>
        private AxisPosition position = AxisPosition.None;
        /// <summary>
        /// Uses the same -1 convention as id: the crossAx element naming the other axis is written
        /// only when this is not -1.
        /// </summary>
        private long crossingAxisID = -1;
        private CrossBetween crossBetween = CrossBetween.None;
        /// <summary>
        /// Crosses and crossesValue are stored independently. ToString writes crosses when this is
        /// not None and writes crossesAt when crossesValue is set, testing each condition on its
        /// own.
        /// </summary>
        private Crosses crosses = Crosses.None;

        /// <summary>
        /// Double.MinValue is the unset marker. ToString writes crossesAt only for values strictly
        /// greater, so any value parsed from a crossesAt element, such as 0 or -250.5, is written
        /// back. Setting CrossesValue to Double.MinValue removes the element.
        /// </summary>
        private double crossesValue = Double.MinValue;

        /// <summary>
        /// Nullable so that three states are kept: null writes no delete element, while true or
        /// false write val 1 or 0. The Delete property reports the null state as false.
        /// </summary>
        private bool? delete = null;
        private DisplayUnits displayUnits = null;
        private MajorGridlines majorGridlines = null;
        private TickMark majorTickMark = TickMark.None;
        /// <summary>
        /// -1 marks unset. ToString writes majorUnit for any value above -1, so 0 and 0.25 are
        /// written, but -1 or anything lower is left out.
        /// </summary>
        private double majorUnit = -1;
        private MinorGridlines minorGridlines = null;
        private TickMark minorTickMark = TickMark.None;
        /// <summary>
        /// Follows the same -1 rule as majorUnit.
        /// </summary>
        private double minorUnit = -1;
        private NumberFormat numberFormat = null;
        private Scaling scaling = null;
        /// <summary>
        /// Created at construction, unlike the other child objects. Clone and ToString therefore
        /// call it without a null check, and the get-only ChartShapeProperties property always
        /// returns an instance to modify in place.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
        private Title title = null;
        /// <summary>
        /// Created at construction like shapeProperties. TextProperties exposes it read-only, so
        /// callers change text settings through the returned object.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;

        public ValueAxis()
        {
            
        }

        /// <summary>
        /// Builds the axis from XML. Parse leaves the reader on the closing valAx tag, or on the
        /// self-closing valAx element, for the caller to continue from.
        /// </summary>
        internal ValueAxis(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Steps through nodes one at a time and matches each start element in the chart namespace
        /// by local name; only the first matching branch runs for a node. Simple elements take
        /// their value from the val attribute, and a missing or empty attribute leaves the field at
        /// its default. Complex children are given the same reader through their constructors. The
        /// loop stops on the closing valAx tag or a self-closing valAx and does not read past it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            string elementName = "valAx";

            while(true)
            {            
                if(reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string idAsString = reader.XmlReader.GetAttribute("val");

                    if(idAsString != null && idAsString.Length > 0)
                    {
                        // Int64.Parse throws FormatException on non-numeric text and
                        // OverflowException outside the long range. Nothing here catches either,
                        // so such an axId ends construction with that exception.
                        id = Int64.Parse(idAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "axPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string positionAsString = reader.XmlReader.GetAttribute("val");

                    if(positionAsString != null && positionAsString.Length > 0)
                    {
                        // ChartsEnumUtil maps the text to the enum here. ToString calls the
                        // overload taking the enum to get the text back.
                        position = ChartsEnumUtil.ParseAxisPosition(positionAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "crossAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string idAsString = reader.XmlReader.GetAttribute("val");

                    if(idAsString != null && idAsString.Length > 0)
                    {
                        crossingAxisID = Int64.Parse(idAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "crossBetween" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string crossBetweenAsString = reader.XmlReader.GetAttribute("val");

                    if(crossBetweenAsString != null && crossBetweenAsString.Length > 0)
                    {
                        crossBetween = ChartsEnumUtil.ParseCrossBetween(crossBetweenAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "crosses" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string crossesAsString = reader.XmlReader.GetAttribute("val");

                    if(crossesAsString != null && crossesAsString.Length > 0)
                    {
                        crosses = ChartsEnumUtil.ParseCrosses(crossesAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "crossesAt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string crossesValueAsString = reader.XmlReader.GetAttribute("val");

                    if(crossesValueAsString != null && crossesValueAsString.Length > 0)
                    {
                        // InvariantCulture makes '.' the decimal separator whatever the thread
                        // culture, so "1.5" reads as 1.5 even where ',' is the local separator.
                        // ToString formats with the same culture, so values round-trip.
                        crossesValue = Double.Parse(crossesValueAsString, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string deleteValueAsString = reader.XmlReader.GetAttribute("val");

                    // A delete element with no usable val attribute counts as true; only an
                    // explicit value goes through ParseBoolean.
                    delete = true;

                    if(deleteValueAsString != null && deleteValueAsString.Length > 0)
                    {
                        delete = ChartsEnumUtil.ParseBoolean(deleteValueAsString);
                    }    
                }
                else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // The reader is passed to the Title constructor, and the exit test below then
                    // checks whatever node that constructor leaves current.
                    title = new Title(reader); 
                }
                else if (reader.XmlReader.LocalName == "dispUnits" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    displayUnits = new DisplayUnits(reader);
                }
                else if (reader.XmlReader.LocalName == "majorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    majorGridlines = new MajorGridlines(reader);
                }
                else if (reader.XmlReader.LocalName == "majorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string tickMarkAsString = reader.XmlReader.GetAttribute("val");

                    if (tickMarkAsString != null && tickMarkAsString.Length > 0)
                    {
                        majorTickMark = ChartsEnumUtil.ParseTickMark(tickMarkAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "majorUnit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string majorUnitAsString = reader.XmlReader.GetAttribute("val");

                    if (majorUnitAsString != null && majorUnitAsString.Length > 0)
                    {
                        majorUnit = Double.Parse(majorUnitAsString, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    minorGridlines = new MinorGridlines(reader);
                }
                else if (reader.XmlReader.LocalName == "minorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string tickMarkAsString = reader.XmlReader.GetAttribute("val");

                    if (tickMarkAsString != null && tickMarkAsString.Length > 0)
                    {
                        minorTickMark = ChartsEnumUtil.ParseTickMark(tickMarkAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "minorUnit" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string minorUnitAsString = reader.XmlReader.GetAttribute("val");

                    if (minorUnitAsString != null && minorUnitAsString.Length > 0)
                    {
                        minorUnit = Double.Parse(minorUnitAsString, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "scaling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    scaling = new Scaling(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Replaces the object created at construction, so after an spPr element is
                    // read the field holds the parsed properties instead.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tickLblPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string tickLabelPositionAsString = reader.XmlReader.GetAttribute("val");

                    if (tickLabelPositionAsString != null && tickLabelPositionAsString.Length > 0)
                    {
                        tickLabelPosition = ChartsEnumUtil.ParseTickLabelPosition(tickLabelPositionAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    title = new Title(reader);
                }    
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }   

                // Tested after the dispatch on every node, including the first. A self-closing
                // <c:valAx/> therefore ends the loop at once, with every field left at its
                // default.
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();            
            }
        }

        /// <summary>
        /// Creates copy of object.
        /// </summary>
        public ValueAxis Clone()
        {
            // Value-type and nullable fields are copied by assignment, and each child object is
            // copied through its own Clone. Editing the copy's children leaves this axis
            // unchanged, and null children stay null in the copy.
            ValueAxis copy = new ValueAxis();

            copy.id = id;
            copy.position = position;
            copy.crossingAxisID = crossingAxisID;
            copy.crossBetween = crossBetween;
            copy.crosses = crosses;
            copy.crossesValue = crossesValue;
            copy.delete = delete;

            if(displayUnits != null)
            {
                copy.displayUnits = displayUnits.Clone();
            }

            if(majorGridlines != null)
            {
                copy.majorGridlines = majorGridlines.Clone();
            }

            copy.majorTickMark = majorTickMark;
            copy.majorUnit = majorUnit;

            if (minorGridlines != null)
            {
                copy.minorGridlines = minorGridlines.Clone();
            }

            copy.minorTickMark = minorTickMark;
            copy.minorUnit = minorUnit;

            if (numberFormat != null)
            {
                copy.numberFormat = numberFormat.Clone();
            }

            if (scaling != null)
            {
                copy.scaling = scaling.Clone();
            }

            // Needs no null check, because shapeProperties and textProperties are set at
            // construction, replaced only by Parse with a new instance, and exposed by no setter.
            copy.shapeProperties = shapeProperties.Clone();
            copy.tickLabelPosition = tickLabelPosition;

            if (title != null)
            {
                copy.title = title.Clone();
            }

            copy.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Explicit IAxis implementation, so callers holding the interface get a ValueAxis copy
        /// without a cast, while the public Clone keeps its ValueAxis return type.
        /// </summary>
        IAxis IAxis.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns XML representation of ValueAxis object.
        /// </summary>
        public override string ToString()
        {
            // Builds the XML by string concatenation. The element order below is axId, scaling,
            // delete, axPos, gridlines, title, numFmt, tick marks, tickLblPos, spPr, txPr,
            // crossAx, crosses, crossesAt, crossBetween, units, dispUnits, extLst. It follows the
            // sequence the chart schema defines for a value axis, so moving a block can produce
            // XML that readers reject. The c prefix is not declared in this fragment.
            string chartXml = "<c:valAx>";

            if (id != -1)
            {
                chartXml = chartXml + "<c:axId val=\"" + id.ToString() + "\" />";
            }

            // Scaling is written every time. When no Scaling is set, an empty scaling element is
            // written instead.
            chartXml += scaling != null ? scaling.ToString() : "<c:scaling></c:scaling>";

            if(delete != null)
            {
                // A Delete set to false still writes val 0, because only the null state suppresses
                // the element.
                chartXml += delete.Value ? "<c:delete val=\"1\" />" : "<c:delete val=\"0\" />";
            }
      
            if (position != AxisPosition.None)
            {
                chartXml = chartXml + "<c:axPos val=\"" + ChartsEnumUtil.ParseAxisPosition(position) + "\" />";
            }

            if (majorGridlines != null)
            {
                chartXml += majorGridlines.ToString();
            }

            if (minorGridlines != null)
            {
                chartXml += minorGridlines.ToString();
            }

            if (title != null)
            {
                chartXml += title.ToString();
            }

            if (numberFormat != null)
            {
                chartXml += numberFormat.ToString();
            }

            // Both tick marks are written unconditionally, even at their TickMark.None default,
            // unlike the optional elements around them. ChartsEnumUtil supplies the attribute
            // text.
            chartXml = chartXml + "<c:majorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(majorTickMark) + "\" />";
            chartXml = chartXml + "<c:minorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(minorTickMark) + "\" />";

            if (tickLabelPosition != TickLabelPosition.None)
            {
                chartXml = chartXml + "<c:tickLblPos val=\"" + ChartsEnumUtil.ParseTickLabelPosition(tickLabelPosition) + "\" />";
            }

            // The shape properties are serialized first, and that text is appended only when
            // ChartShapeProperties.IsEmpty returns false for it. The text properties below follow
            // the same pattern.
            string chartShapePropertiesXml = shapeProperties.ToString();

            if(!ChartShapeProperties.IsEmpty(chartShapePropertiesXml))
            {
                chartXml += chartShapePropertiesXml;
            }

            string textPropertiesXml = textProperties.ToString();

            if (!TextProperties.IsEmpty(textPropertiesXml))
            {
                chartXml += textPropertiesXml;
            }

            if (crossingAxisID != -1)
            {
                chartXml = chartXml + "<c:crossAx val=\"" + crossingAxisID.ToString() + "\" />";
            }

            if (crosses != Crosses.None)
            {
                chartXml = chartXml + "<c:crosses val=\"" + ChartsEnumUtil.ParseCrosses(crosses) + "\" />";
            }

            // Strictly greater than Double.MinValue, so only that exact value counts as unset.
            // InvariantCulture formatting writes 1.5 as "1.5" in every culture.
            if (crossesValue > Double.MinValue)
            {
                chartXml = chartXml + "<c:crossesAt val=\"" + crossesValue.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (crossBetween != CrossBetween.None)
            {
                chartXml = chartXml + "<c:crossBetween val=\"" + ChartsEnumUtil.ParseCrossBetween(crossBetween) + "\" />";
            }

            // The test is "greater than -1", not "not equal to -1": a MajorUnit of -2 is omitted
            // like an unset one, while 0 is written as val 0.
            if (majorUnit > -1)
            {
                chartXml = chartXml + "<c:majorUnit val=\"" + majorUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (minorUnit > -1)
            {
                chartXml = chartXml + "<c:minorUnit val=\"" + minorUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (displayUnits != null)
            {
                chartXml += displayUnits.ToString();
            }

            if (extensionList != null)
            {
                // The extension list writes itself under the element name passed in, here
                // c:extLst.
                chartXml += extensionList.ToXml("c:extLst");
            }

            chartXml += "</c:valAx>";

            return chartXml;
        }

        /// <summary>
        /// Gets or sets extension list.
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
        /// Gets or sets ID of value axis.
        /// </summary>
        public long ID
        {
            // Returns -1 until an axId is read or an ID is set. Any other value, including 0, is
            // written as axId.
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets position of value axis.
        /// </summary>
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

        /// <summary>
        /// Gets or sets axis ID which defines intersection with category axis.
        /// </summary>
        public long CrossingAxisID
        {
            // Returns -1 when unset, in which case no crossAx is written.
            get
            {
                return crossingAxisID;
            }
            set
            {
                crossingAxisID = value;
            }
        }

        /// <summary>
        /// Gets or sets how the value axis crosses the category axis.
        /// </summary>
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

        /// <summary>
        /// Gets or sets specifies the point where the perpendicular value axis crosses the category axis.
        /// </summary>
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
        /// Gets or sets the Y axis value where the perpendicular axis (category axis) should cross.
        /// </summary>
        public double CrossesValue
        {
            // Returns Double.MinValue when no crossesAt was read or set.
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
        /// Gets or sets axis deleted. Default is false.
        /// </summary>
        public bool Delete
        {
            // Reports false both when no delete element was read or set and when it is explicitly
            // false, so callers cannot tell the two apart. Any set value, even false, makes
            // ToString write the element.
            get
            {
                if (delete.HasValue)
                {
                    return delete.Value;
                }

                return false;
            }
            set
            {
                delete = value;
            }
        }

        /// <summary>
        /// Gets or sets display units of value(y) axis.
        /// </summary>
        public DisplayUnits DisplayUnits
        {
            get
            {
                return displayUnits;
            }
            set
            {
                displayUnits = value;
            }
        }

        /// <summary>
        /// Gets or sets major grid lines of value(y) axis.
        /// </summary>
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
        /// Gets or sets major tick mark, Default is TickMark.None.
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
        /// Gets or sets major unit - the scale of the chart.
        /// </summary>
        public double MajorUnit
        {
            // Returns -1 when unset.
            get
            {
                return majorUnit;
            }
            set
            {
                majorUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets minor gridlines, Default is null.
        /// </summary>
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

        /// <summary>
        /// Gets or sets minor tick mark, Default is TickMark.None.
        /// </summary>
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
        /// Gets or sets minor unit - the scale of the chart.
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

        /// <summary>
        /// Gets or sets number format - axis number formatting properties.
        /// </summary>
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
        /// Gets or sets scaling in terms of axis scale, logarithmic scale, and axis order.Default is null.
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
        /// Gets chart shape properties in terms of fill properties, line properties and effect properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            // Get-only. The returned instance is the one ToString serializes, so changes made
            // through it are written.
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets specifies the position of tick-label relative to the tick marks. Default value is TickLabelPosition.None.
        /// </summary>
        public TickLabelPosition TickLabelPosition
        {
            // Setting None removes tickLblPos from the output.
            get
            {
                return tickLabelPosition;
            }
            set
            {
                tickLabelPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets title, Default is null.
        /// </summary>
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
        /// Gets text properties.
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
