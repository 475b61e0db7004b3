/*
 * Reads and writes the dataBar element of a conditional formatting rule. The reader constructor
 * takes maxLength, minLength and showValue from the start tag. It then walks the child nodes: the
 * first cfvo fills one value object, later cfvo elements fill a second, a color element becomes a
 * DataBarColor, and extLst is kept as raw XML, until the dataBar end tag. ToString writes
 * attributes only when they are set, then the children in a fixed order: first cfvo, second cfvo,
 * color, extLst. Clone copies nested objects through their own Clone methods.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
	/// Specifies that the parent conditional formatting rule should be evaluated
	/// using a data bar and specifies how that data bar should be displayed.
	/// </summary>
    public class DataBar
    {
        private ConditionalFormatValueObject firstConditionalFormatValueObject;
        /// <summary>
        /// Set for every cfvo after the first, so it ends up holding the last such cfvo read.
        /// </summary>
        private ConditionalFormatValueObject secondConditionalFormatValueObject;
        private DataBarColor color;
        private string extensionListXml;
        /// <summary>
        /// -1 means unset; ToString writes maxLength only when it is greater than -1, so an
        /// explicit 0 is still written.
        /// </summary>
        private int maxLength = -1;
        private int minLength = -1;
        /// <summary>
        /// Nullable so that a missing showValue attribute stays distinct from an explicit false;
        /// while null, the ShowValue getter reports true and ToString omits the attribute.
        /// </summary>
        private bool? showValue;

        /// <summary>
        /// Initializes a new instance of the DataBar class.
        /// </summary>
        public DataBar()
        {

        }

        /// <summary>
        /// The reader must be positioned on the dataBar start element, because the attributes are
        /// read from the current node; parsing stops on the dataBar end node, or on the start node
        /// itself if it is empty.
        /// </summary>
        internal DataBar(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            const string elementName = "dataBar";

            // All attributes are read before the loop below moves the reader, since GetAttribute
            // only sees the current element.
            string maxLengthValue = reader.XmlReader.GetAttribute("maxLength");
            string minLengthValue = reader.XmlReader.GetAttribute("minLength");
            string showValueValue = reader.XmlReader.GetAttribute("showValue");

            // Null or empty attributes keep the -1 marker; any other text goes to int.Parse, which
            // throws if it is not a number.
            if (maxLengthValue != null && maxLengthValue.Length > 0)
            {
                maxLength = int.Parse(maxLengthValue);
            }

            if (minLengthValue != null && minLengthValue.Length > 0)
            {
                minLength = int.Parse(minLengthValue);
            }

            if (showValueValue != null && showValueValue.Length > 0)
            {
                showValue = SpreadsheetEnumUtil.ParseBoolean(showValueValue);
            }

            // Advances one node at a time and dispatches on cfvo, color and extLst start tags
            // until the dataBar closing condition below is met.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string greaterThanOrEqualValue = reader.XmlReader.GetAttribute("gte");
                    string valueValue = reader.XmlReader.GetAttribute("val");
                    string typeValue = reader.XmlReader.GetAttribute("type");

                    // Example: a cfvo with type="min" followed by a cfvo with type="max". The
                    // first pass finds no first object and fills it with min; the second pass
                    // finds it set and fills the second object with max.
                    if (firstConditionalFormatValueObject == null)
                    {
                        firstConditionalFormatValueObject = new ConditionalFormatValueObject();

                        if (greaterThanOrEqualValue != null && greaterThanOrEqualValue.Length > 0)
                        {
                            firstConditionalFormatValueObject.IsGreaterThanOrEqual = SpreadsheetEnumUtil.ParseBoolean(greaterThanOrEqualValue);
                        }

                        if (typeValue != null && typeValue.Length > 0)
                        {
                            firstConditionalFormatValueObject.Type = SpreadsheetEnumUtil.ParseConditionalFormatValueObjectType(typeValue);
                        }

                        // Unlike the other attributes, val is kept even when it is empty, so
                        // val="" is stored as an empty string rather than left null.
                        if (valueValue != null)
                        {
                            firstConditionalFormatValueObject.Value = valueValue;
                        }
                    }
                    else
                    {
                        secondConditionalFormatValueObject = new ConditionalFormatValueObject();

                        if (greaterThanOrEqualValue != null && greaterThanOrEqualValue.Length > 0)
                        {
                            secondConditionalFormatValueObject.IsGreaterThanOrEqual = SpreadsheetEnumUtil.ParseBoolean(greaterThanOrEqualValue);
                        }

                        if (typeValue != null && typeValue.Length > 0)
                        {
                            secondConditionalFormatValueObject.Type = SpreadsheetEnumUtil.ParseConditionalFormatValueObjectType(typeValue);
                        }

                        if (valueValue != null)
                        {
                            secondConditionalFormatValueObject.Value = valueValue;
                        }
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // DataBarColor's reader constructor consumes nodes up to its own closing color
                    // node; the Read at the bottom of this loop then moves past it.
                    color = new DataBarColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // ReadOuterXml already leaves the reader on the node after extLst, so continue
                    // skips the Read below; without it, that next node would be skipped unseen.
                    extensionListXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // For an empty dataBar element this matches on the first pass, so no children are
                // read.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a deep copy of this instance.
        /// </summary>
        public DataBar Clone()
        {
            // Starts from default markers (-1 lengths, null showValue); every field is overwritten
            // below.
            DataBar copy = new DataBar();

            if (this.firstConditionalFormatValueObject != null)
            {
                copy.firstConditionalFormatValueObject = this.firstConditionalFormatValueObject.Clone();
            }

            if (this.secondConditionalFormatValueObject != null)
            {
                copy.secondConditionalFormatValueObject = this.secondConditionalFormatValueObject.Clone();
            }

            if (this.color != null)
            {
                copy.color = this.color.Clone();
            }

            // Value fields and strings are assigned directly; .NET strings are immutable, so
            // sharing the extension XML reference behaves like a copy.
            copy.maxLength = this.maxLength;
            copy.minLength = this.minLength;
            copy.showValue = this.showValue;
            copy.extensionListXml = this.extensionListXml;

            return copy;
        }


        /// <summary>
        /// Example: maxLength 90, minLength -1, showValue false and one cfvo produce &lt;dataBar
        /// maxLength="90" showValue="0"&gt;, then that cfvo's XML, then &lt;/dataBar&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (maxLength > -1)
            {
                attributes = attributes + " maxLength=\"" + maxLength.ToString() + "\"";
            }

            if (minLength > -1)
            {
                attributes = attributes + " minLength=\"" + minLength.ToString() + "\"";
            }

            if (showValue.HasValue)
            {
                attributes = attributes + " showValue=\"" + ((showValue.Value == true) ? "1" : "0") + "\"";
            }

            // An opening and closing tag are always written, even when there are no children.
            string value = "<dataBar" + attributes + ">";

            if (this.firstConditionalFormatValueObject != null)
            {
                value = value + this.firstConditionalFormatValueObject.ToString();
            }

            if (this.secondConditionalFormatValueObject != null)
            {
                value = value + this.secondConditionalFormatValueObject.ToString();
            }

            if (this.color != null)
            {
                value = value + this.color.ToString();
            }

            // The stored extLst markup is appended exactly as it was read, with no escaping.
            if (extensionListXml != null && extensionListXml.Length > 0)
            {
                value = value + extensionListXml;
            }

            value = value + "</dataBar>";
            return value;
        }



        /// <summary>
        /// Gets or sets the first conditional format value object.
        /// </summary>
        public ConditionalFormatValueObject FirstConditionalFormatValueObject
        {
            get
            {
                return firstConditionalFormatValueObject;
            }
            set
            {
                firstConditionalFormatValueObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the second conditional format value object.
        /// </summary>
        public ConditionalFormatValueObject SecondConditionalFormatValueObject
        {
            get
            {
                return secondConditionalFormatValueObject;
            }
            set
            {
                secondConditionalFormatValueObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the data bar color.
        /// </summary>
        public DataBarColor Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Gets or sets the max length of the data bar.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                maxLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the min length of the data bar.
        /// </summary>
        public int MinLength
        {
            get
            {
                return minLength;
            }
            set
            {
                minLength = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the cell value is displayed in a conditional formatting data bar.
        /// </summary>
        public bool ShowValue
        {
            get
            {
                // With no value read or set, the getter reports true rather than false.
                if (showValue.HasValue)
                {
                    return (bool)showValue;
                }

                return true;
            }
            set
            {
                showValue = value;
            }
        }
    }
}
