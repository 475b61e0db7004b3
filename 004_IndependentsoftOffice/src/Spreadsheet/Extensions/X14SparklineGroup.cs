/*
 * Reads, copies and writes one x14:sparklineGroup element, which carries the settings shared by a
 * set of sparklines. Parse reads known attributes into nullable fields and keeps every other
 * attribute that is not a namespace declaration in extraAttributes. It then walks the children to
 * fill eight colors, the formula and the sparkline list. The nullable fields record whether an
 * attribute was present, and ToString writes only those that hold a value. Clone copies every
 * field and list entry. The enclosing X14SparklineGroups writes the x14 and xm namespace
 * declarations that the prefixes written here rely on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14SparklineGroup
    {
        /// <summary>
        /// Parsed with the invariant culture, so a value like "1.5" reads as 1.5 on any locale.
        /// Null means the attribute is absent.
        /// </summary>
        private double? manualMax;
        private double? manualMin;
        private double? lineWeight;
        /// <summary>
        /// Kept as the raw attribute text and not checked against any set of values. The same holds
        /// for displayEmptyCellsAs, minAxisType and maxAxisType.
        /// </summary>
        private string type;
        /// <summary>
        /// Each bool? flag tells absent (null) apart from an explicit false, which ToString writes
        /// as "0".
        /// </summary>
        private bool? dateAxis;
        private string displayEmptyCellsAs;
        private bool? markers;
        private bool? high;
        private bool? low;
        private bool? first;
        private bool? last;
        private bool? negative;
        private bool? displayXAxis;
        private bool? displayHidden;
        private string minAxisType;
        private string maxAxisType;
        private bool? rightToLeft;
        private X14Color colorSeries;
        private X14Color colorNegative;
        private X14Color colorAxis;
        private X14Color colorMarkers;
        private X14Color colorFirst;
        private X14Color colorLast;
        private X14Color colorHigh;
        private X14Color colorLow;
        /// <summary>
        /// Text of the xm:f child.
        /// </summary>
        private string formula;
        /// <summary>
        /// Each entry holds four strings: prefix, local name, namespace URI and value. Attributes
        /// without a namespace are stored with an empty prefix and an empty URI.
        /// </summary>
        private IList<string[]> extraAttributes = new List<string[]>();
        /// <summary>
        /// Filled from the sparkline children of the sparklines wrapper. The getter hands out this
        /// same list, so callers add or remove sparklines through it.
        /// </summary>
        private IList<X14Sparkline> sparklines = new List<X14Sparkline>();

        public X14SparklineGroup()
        {
        }

        internal X14SparklineGroup(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are handled first because the reader must be on the start element.
        /// MoveToElement returns it there afterward, so IsEmptyElement and the child loop see the
        /// element and not its last attribute.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string currentNode = "sparklineGroup";

            if (reader.XmlReader.HasAttributes)
            {
                while (reader.XmlReader.MoveToNextAttribute())
                {
                    // Namespace declarations are skipped; ToString rebuilds the ones it needs from
                    // the prefixes in extraAttributes.
                    if (reader.XmlReader.Prefix == "xmlns" || reader.XmlReader.LocalName == "xmlns")
                    {
                        continue;
                    }

                    // Only attributes without a namespace are matched against the known names. Any
                    // namespaced attribute goes straight to extraAttributes, even if its local
                    // name is, say, type.
                    if (reader.XmlReader.NamespaceURI.Length == 0)
                    {
                        switch (reader.XmlReader.LocalName)
                        {
                            case "manualMax":
                                // Double.Parse throws on text that is not a number, so a malformed
                                // manualMax, manualMin or lineWeight aborts the parse.
                                manualMax = Double.Parse(reader.XmlReader.Value, CultureInfo.InvariantCulture);
                                break;
                            case "manualMin":
                                manualMin = Double.Parse(reader.XmlReader.Value, CultureInfo.InvariantCulture);
                                break;
                            case "lineWeight":
                                lineWeight = Double.Parse(reader.XmlReader.Value, CultureInfo.InvariantCulture);
                                break;
                            case "type":
                                type = reader.XmlReader.Value;
                                break;
                            case "dateAxis":
                                // Boolean attributes go through SpreadsheetEnumUtil.ParseBoolean.
                                // Whatever it returns is stored, so even a parsed false marks the
                                // attribute as present.
                                dateAxis = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "displayEmptyCellsAs":
                                displayEmptyCellsAs = reader.XmlReader.Value;
                                break;
                            case "markers":
                                markers = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "high":
                                high = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "low":
                                low = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "first":
                                first = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "last":
                                last = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "negative":
                                negative = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "displayXAxis":
                                displayXAxis = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "displayHidden":
                                displayHidden = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            case "minAxisType":
                                minAxisType = reader.XmlReader.Value;
                                break;
                            case "maxAxisType":
                                maxAxisType = reader.XmlReader.Value;
                                break;
                            case "rightToLeft":
                                rightToLeft = SpreadsheetEnumUtil.ParseBoolean(reader.XmlReader.Value);
                                break;
                            // An unknown attribute without a namespace, such as foo="x", is stored
                            // as { "", "foo", "", "x" } and later written back as foo="x".
                            default:
                                extraAttributes.Add(new string[] { "", reader.XmlReader.LocalName, "", reader.XmlReader.Value });
                                break;
                        }
                    }
                    else
                    {
                        // For example, a prefixed attribute p:bar="2" in namespace u is stored as
                        // { "p", "bar", u, "2" }.
                        extraAttributes.Add(new string[] { reader.XmlReader.Prefix, reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI, reader.XmlReader.Value });
                    }
                }

                reader.XmlReader.MoveToElement();
            }

            // A self-closing group has no children and no end tag. The loop below stops only on an
            // EndElement, so without this return it would read past the group.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // Children in the x14 namespace are dispatched by local name. Unknown x14
                // children, and any other element besides xm:f, are passed over by the Read at the
                // bottom.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    switch (reader.XmlReader.LocalName)
                    {
                        case "colorSeries":
                            // A repeated color element replaces the earlier one, so only the last
                            // one read is kept; the same holds for every color case below.
                            colorSeries = new X14Color(reader, "colorSeries");
                            break;
                        case "colorNegative":
                            colorNegative = new X14Color(reader, "colorNegative");
                            break;
                        case "colorAxis":
                            colorAxis = new X14Color(reader, "colorAxis");
                            break;
                        case "colorMarkers":
                            colorMarkers = new X14Color(reader, "colorMarkers");
                            break;
                        case "colorFirst":
                            colorFirst = new X14Color(reader, "colorFirst");
                            break;
                        case "colorLast":
                            colorLast = new X14Color(reader, "colorLast");
                            break;
                        case "colorHigh":
                            colorHigh = new X14Color(reader, "colorHigh");
                            break;
                        case "colorLow":
                            colorLow = new X14Color(reader, "colorLow");
                            break;
                        case "sparklines":
                            // An empty sparklines wrapper is skipped. A non-empty one is read
                            // until its own end tag, adding one X14Sparkline per sparkline child
                            // in document order. The outer loop then resumes with the Read after
                            // the switch.
                            if (!reader.XmlReader.IsEmptyElement)
                            {
                                while (true)
                                {
                                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sparkline" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                                    {
                                        sparklines.Add(new X14Sparkline(reader));
                                    }

                                    if (reader.XmlReader.LocalName == "sparklines" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }

                                    reader.XmlReader.Read();
                                }
                            }
                            break;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    // The formula text lives in the excel/2006/main namespace, written with the xm
                    // prefix, and not in the x14 namespace handled above.
                    formula = reader.ReadString();
                }

                // Ends on the closing sparklineGroup tag; a self-closing group was already handled
                // by the early return.
                if (reader.XmlReader.LocalName == currentNode && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Scalars and strings are assigned directly. Each extra attribute gets a new four-element
        /// array, so editing the copy's arrays does not touch the original. Colors and sparklines
        /// are copied through their own Clone, and colors only when they are set.
        /// </summary>
        public X14SparklineGroup Clone()
        {
            X14SparklineGroup newValue = new X14SparklineGroup();

            newValue.manualMax = this.manualMax;
            newValue.manualMin = this.manualMin;
            newValue.lineWeight = this.lineWeight;
            newValue.type = this.type;
            newValue.dateAxis = this.dateAxis;
            newValue.displayEmptyCellsAs = this.displayEmptyCellsAs;
            newValue.markers = this.markers;
            newValue.high = this.high;
            newValue.low = this.low;
            newValue.first = this.first;
            newValue.last = this.last;
            newValue.negative = this.negative;
            newValue.displayXAxis = this.displayXAxis;
            newValue.displayHidden = this.displayHidden;
            newValue.minAxisType = this.minAxisType;
            newValue.maxAxisType = this.maxAxisType;
            newValue.rightToLeft = this.rightToLeft;
            newValue.formula = this.formula;

            foreach (string[] array in this.extraAttributes)
            {
                newValue.extraAttributes.Add(new string[] { array[0], array[1], array[2], array[3] });
            }

            if (this.colorSeries != null)
            {
                newValue.colorSeries = this.colorSeries.Clone();
            }

            if (this.colorNegative != null)
            {
                newValue.colorNegative = this.colorNegative.Clone();
            }

            if (this.colorAxis != null)
            {
                newValue.colorAxis = this.colorAxis.Clone();
            }

            if (this.colorMarkers != null)
            {
                newValue.colorMarkers = this.colorMarkers.Clone();
            }

            if (this.colorFirst != null)
            {
                newValue.colorFirst = this.colorFirst.Clone();
            }

            if (this.colorLast != null)
            {
                newValue.colorLast = this.colorLast.Clone();
            }

            if (this.colorHigh != null)
            {
                newValue.colorHigh = this.colorHigh.Clone();
            }

            if (this.colorLow != null)
            {
                newValue.colorLow = this.colorLow.Clone();
            }

            // Sparklines are cloned in order, so the copy writes them in the same sequence.
            foreach (X14Sparkline item in this.sparklines)
            {
                newValue.sparklines.Add(item.Clone());
            }

            return newValue;
        }

        /// <summary>
        /// Builds the start tag from the set attributes in a fixed order, then the extras. It then
        /// adds the children: the eight colors in a fixed order, the formula and the sparklines
        /// wrapper.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (this.manualMax != null)
            {
                // The nullable value is cast and formatted with the invariant culture, so the
                // decimal separator is always a dot, which matches how Parse reads it back.
                attributes += " manualMax=\"" + ((double)this.manualMax).ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.manualMin != null)
            {
                attributes += " manualMin=\"" + ((double)this.manualMin).ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.lineWeight != null)
            {
                attributes += " lineWeight=\"" + ((double)this.lineWeight).ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.type != null)
            {
                attributes += " type=\"" + Util.EncodeEscapeCharacters(this.type) + "\"";
            }

            if (this.dateAxis != null)
            {
                // Booleans are written as "1" and "0"; a null flag writes nothing.
                attributes += " dateAxis=\"" + (((bool)this.dateAxis) ? "1" : "0") + "\"";
            }

            if (this.displayEmptyCellsAs != null)
            {
                attributes += " displayEmptyCellsAs=\"" + Util.EncodeEscapeCharacters(this.displayEmptyCellsAs) + "\"";
            }

            if (this.markers != null)
            {
                attributes += " markers=\"" + (((bool)this.markers) ? "1" : "0") + "\"";
            }

            if (this.high != null)
            {
                attributes += " high=\"" + (((bool)this.high) ? "1" : "0") + "\"";
            }

            if (this.low != null)
            {
                attributes += " low=\"" + (((bool)this.low) ? "1" : "0") + "\"";
            }

            if (this.first != null)
            {
                attributes += " first=\"" + (((bool)this.first) ? "1" : "0") + "\"";
            }

            if (this.last != null)
            {
                attributes += " last=\"" + (((bool)this.last) ? "1" : "0") + "\"";
            }

            if (this.negative != null)
            {
                attributes += " negative=\"" + (((bool)this.negative) ? "1" : "0") + "\"";
            }

            if (this.displayXAxis != null)
            {
                attributes += " displayXAxis=\"" + (((bool)this.displayXAxis) ? "1" : "0") + "\"";
            }

            if (this.displayHidden != null)
            {
                attributes += " displayHidden=\"" + (((bool)this.displayHidden) ? "1" : "0") + "\"";
            }

            if (this.minAxisType != null)
            {
                attributes += " minAxisType=\"" + Util.EncodeEscapeCharacters(this.minAxisType) + "\"";
            }

            if (this.maxAxisType != null)
            {
                attributes += " maxAxisType=\"" + Util.EncodeEscapeCharacters(this.maxAxisType) + "\"";
            }

            if (this.rightToLeft != null)
            {
                attributes += " rightToLeft=\"" + (((bool)this.rightToLeft) ? "1" : "0") + "\"";
            }

            // Tracks the prefixes already declared, so each extra prefix gets exactly one xmlns
            // declaration even when several extra attributes share it.
            IList<string> namespaces = new List<string>();

            string namespaceString = "";

            foreach (string[] array in this.extraAttributes)
            {
                // For example, extras { "p", "a", u, "1" } and { "p", "b", u, "2" } give one
                // xmlns:p="u" and the attributes p:a="1" p:b="2". The declaration uses the URI of
                // the first attribute seen with that prefix. Extras without a prefix add no
                // declaration.
                if (array[0].Length > 0 && !namespaces.Contains(array[0]))
                {
                    namespaces.Add(array[0]);
                    namespaceString += " xmlns:" + array[0] + "=\"" + array[2] + "\"";
                }

                string attributeName = array[0].Length > 0 ? array[0] + ":" + array[1] : array[1];

                // Only the value is escaped; the prefix and local name are written as stored.
                attributes += " " + attributeName + "=\"" + Util.EncodeEscapeCharacters(array[3]) + "\"";
            }

            // Namespace declarations go before the attributes in the start tag.
            string value = "<x14:sparklineGroup" + namespaceString + attributes + ">";

            if (this.colorSeries != null)
            {
                value += this.colorSeries.ToString();
            }

            if (this.colorNegative != null)
            {
                value += this.colorNegative.ToString();
            }

            if (this.colorAxis != null)
            {
                value += this.colorAxis.ToString();
            }

            if (this.colorMarkers != null)
            {
                value += this.colorMarkers.ToString();
            }

            if (this.colorFirst != null)
            {
                value += this.colorFirst.ToString();
            }

            if (this.colorLast != null)
            {
                value += this.colorLast.ToString();
            }

            if (this.colorHigh != null)
            {
                value += this.colorHigh.ToString();
            }

            if (this.colorLow != null)
            {
                value += this.colorLow.ToString();
            }

            // The formula is XML-escaped and wrapped in xm:f; the xm prefix is declared by the
            // enclosing sparklineGroups element.
            if (this.formula != null)
            {
                value += "<xm:f>" + Util.EncodeEscapeCharacters(this.formula) + "</xm:f>";
            }

            // The sparklines wrapper is written even when the list is empty, which gives an empty
            // x14:sparklines pair.
            value += "<x14:sparklines>";

            foreach (X14Sparkline item in this.sparklines)
            {
                value += item.ToString();
            }

            value += "</x14:sparklines>";

            value += "</x14:sparklineGroup>";

            return value;
        }


        /// <summary>
        /// Gets or sets the manual max.
        /// </summary>
        public double? ManualMax
        {
            // Setting null removes the attribute from the output. Any value, including 0, is
            // written.
            get { return manualMax; }
            set { manualMax = value; }
        }

        /// <summary>
        /// Gets or sets the manual min.
        /// </summary>
        public double? ManualMin
        {
            get { return manualMin; }
            set { manualMin = value; }
        }

        /// <summary>
        /// Gets or sets the line weight.
        /// </summary>
        public double? LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Specifies whether the sparklines use a date axis
        /// </summary>
        public bool? DateAxis
        {
            // Null omits dateAxis, while false writes dateAxis="0".
            get { return dateAxis; }
            set { dateAxis = value; }
        }

        /// <summary>
        /// Gets or sets the way in which the blank cells are plotted.
        /// </summary>
        public string DisplayEmptyCellsAs
        {
            get { return displayEmptyCellsAs; }
            set { displayEmptyCellsAs = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the markers are shown.
        /// </summary>
        public bool? Markers
        {
            get { return markers; }
            set { markers = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the high point is shown.
        /// </summary>
        public bool? High
        {
            get { return high; }
            set { high = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the low point is shown.
        /// </summary>
        public bool? Low
        {
            get { return low; }
            set { low = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the first point is shown.
        /// </summary>
        public bool? First
        {
            get { return first; }
            set { first = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the last point is shown.
        /// </summary>
        public bool? Last
        {
            get { return last; }
            set { last = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the negative point is shown.
        /// </summary>
        public bool? Negative
        {
            get { return negative; }
            set { negative = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the x axis is shown.
        /// </summary>
        public bool? DisplayXAxis
        {
            get { return displayXAxis; }
            set { displayXAxis = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the hidden cells are shown.
        /// </summary>
        public bool? DisplayHidden
        {
            get { return displayHidden; }
            set { displayHidden = value; }
        }

        /// <summary>
        /// Gets or sets the min axis type.
        /// </summary>
        public string MinAxisType
        {
            get { return minAxisType; }
            set { minAxisType = value; }
        }

        /// <summary>
        /// Gets or sets the max axis type.
        /// </summary>
        public string MaxAxisType
        {
            get { return maxAxisType; }
            set { maxAxisType = value; }
        }

        /// <summary>
        /// Specifies whether the sparklines are plotted right to left.
        /// </summary>
        public bool? RightToLeft
        {
            get { return rightToLeft; }
            set { rightToLeft = value; }
        }

        /// <summary>
        /// Specifies the color of the line.
        /// </summary>
        public X14Color ColorSeries
        {
            // Setting a color to null drops its element from the output.
            get { return colorSeries; }
            set { colorSeries = value; }
        }

        /// <summary>
        /// Specifies the color of the negative data points.
        /// </summary>
        public X14Color ColorNegative
        {
            get { return colorNegative; }
            set { colorNegative = value; }
        }

        /// <summary>
        /// Specifies the color of the axis.
        /// </summary>
        public X14Color ColorAxis
        {
            get { return colorAxis; }
            set { colorAxis = value; }
        }

        /// <summary>
        /// Specifies the color of the markers.
        /// </summary>
        public X14Color ColorMarkers
        {
            get { return colorMarkers; }
            set { colorMarkers = value; }
        }

        /// <summary>
        /// Specifies the color of the first point.
        /// </summary>
        public X14Color ColorFirst
        {
            get { return colorFirst; }
            set { colorFirst = value; }
        }

        /// <summary>
        /// Specifies the color of the last point.
        /// </summary>
        public X14Color ColorLast
        {
            get { return colorLast; }
            set { colorLast = value; }
        }

        /// <summary>
        /// Specifies the color of the high point.
        /// </summary>
        public X14Color ColorHigh
        {
            get { return colorHigh; }
            set { colorHigh = value; }
        }

        /// <summary>
        /// Specifies the color of the low point.
        /// </summary>
        public X14Color ColorLow
        {
            get { return colorLow; }
            set { colorLow = value; }
        }

        /// <summary>
        /// Raw formula text, escaped only when it is written.
        /// </summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        /// <summary>
        /// Gets a list of sparklines.
        /// </summary>
        public IList<X14Sparkline> Sparklines
        {
            // No setter is exposed; the list is created once per instance and changed in place.
            get { return this.sparklines; }
        }
    }
}
