/*
 * Represents one x14 dataBar element: length bounds, border and gradient flags, direction and
 * axis-position strings, flags for negative bars, a list of cfvo value objects and four optional
 * colours. Parse reads the attributes, then hands the reader to
 * X14ConditionalFormattingValueObject for each cfvo and to X14Color, with a fixed element name,
 * for each colour child. Each leaves the reader on its own end, so the loop resumes after it until
 * the dataBar end tag. ToString writes attributes and children in a fixed order, and Clone copies
 * nested objects deeply.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14DataBar
    {
        public X14DataBar()
        {
        }

        /// <summary>
        /// The reader must be on the dataBar start tag.
        /// </summary>
        internal X14DataBar(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string minLengthAttribute = reader.XmlReader.GetAttribute("minLength");
            string maxLengthAttribute = reader.XmlReader.GetAttribute("maxLength");
            string borderAttribute = reader.XmlReader.GetAttribute("border");
            string gradientAttribute = reader.XmlReader.GetAttribute("gradient");
            // Direction and axisPosition are kept as raw strings and written back escaped; their
            // values are not checked.
            direction = reader.XmlReader.GetAttribute("direction");
            string negativeBarColorSameAsPositiveAttribute = reader.XmlReader.GetAttribute("negativeBarColorSameAsPositive");
            string negativeBarBorderColorSameAsPositiveAttribute = reader.XmlReader.GetAttribute("negativeBarBorderColorSameAsPositive");
            axisPosition = reader.XmlReader.GetAttribute("axisPosition");

            // The lengths are parsed with the invariant culture, and a missing or empty value
            // leaves them null. A non-numeric value throws FormatException out of the constructor.
            if (minLengthAttribute != null && minLengthAttribute.Length > 0)
            {
                minLength = int.Parse(minLengthAttribute, CultureInfo.InvariantCulture);
            }

            if (maxLengthAttribute != null && maxLengthAttribute.Length > 0)
            {
                maxLength = int.Parse(maxLengthAttribute, CultureInfo.InvariantCulture);
            }

            if (borderAttribute != null && borderAttribute.Length > 0)
            {
                border = SpreadsheetEnumUtil.ParseBoolean(borderAttribute);
            }

            if (gradientAttribute != null && gradientAttribute.Length > 0)
            {
                gradient = SpreadsheetEnumUtil.ParseBoolean(gradientAttribute);
            }

            if (negativeBarColorSameAsPositiveAttribute != null && negativeBarColorSameAsPositiveAttribute.Length > 0)
            {
                negativeBarColorSameAsPositive = SpreadsheetEnumUtil.ParseBoolean(negativeBarColorSameAsPositiveAttribute);
            }

            if (negativeBarBorderColorSameAsPositiveAttribute != null && negativeBarBorderColorSameAsPositiveAttribute.Length > 0)
            {
                negativeBarBorderColorSameAsPositive = SpreadsheetEnumUtil.ParseBoolean(negativeBarBorderColorSameAsPositiveAttribute);
            }

            // A self-closing dataBar has no cfvo or colour children and no end tag.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // Value objects are appended in document order, and ToString writes them back in
                // that same order.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    valueObjects.Add(new X14ConditionalFormattingValueObject(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderColor" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    // The name passed in lets X14Color find its end and write itself back under
                    // the same element name. A repeated borderColor replaces the earlier one.
                    borderColor = new X14Color(reader, "borderColor");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "negativeFillColor" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    negativeFillColor = new X14Color(reader, "negativeFillColor");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "negativeBorderColor" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    negativeBorderColor = new X14Color(reader, "negativeBorderColor");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "axisColor" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    axisColor = new X14Color(reader, "axisColor");
                }

                // Only the dataBar end tag ends the loop; the end tags of children fall through to
                // Read.
                if (reader.XmlReader.LocalName == "dataBar" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value objects and colours are cloned rather than shared, so changing the copy's colours
        /// or cfvo list leaves the original unchanged.
        /// </summary>
        public X14DataBar Clone()
        {
            X14DataBar clone = new X14DataBar();
            clone.minLength = minLength;
            clone.maxLength = maxLength;
            clone.border = border;
            clone.gradient = gradient;
            clone.direction = direction;
            clone.negativeBarColorSameAsPositive = negativeBarColorSameAsPositive;
            clone.negativeBarBorderColorSameAsPositive = negativeBarBorderColorSameAsPositive;
            clone.axisPosition = axisPosition;

            foreach (X14ConditionalFormattingValueObject item in valueObjects)
            {
                clone.valueObjects.Add(item.Clone());
            }

            if (borderColor != null)
            {
                clone.borderColor = borderColor.Clone();
            }

            if (negativeFillColor != null)
            {
                clone.negativeFillColor = negativeFillColor.Clone();
            }

            if (negativeBorderColor != null)
            {
                clone.negativeBorderColor = negativeBorderColor.Clone();
            }

            if (axisColor != null)
            {
                clone.axisColor = axisColor.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Null attributes are skipped. For example, minLength 0, maxLength 100 and gradient false
        /// give &lt;x14:dataBar minLength="0" maxLength="100" gradient="0"&gt;, followed by the
        /// children and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (minLength != null)
            {
                str += " minLength=\"" + minLength.Value.ToString() + "\"";
            }

            if (maxLength != null)
            {
                str += " maxLength=\"" + maxLength.Value.ToString() + "\"";
            }

            if (border != null)
            {
                str += " border=\"" + (border.Value == true ? "1" : "0") + "\"";
            }

            if (gradient != null)
            {
                str += " gradient=\"" + (gradient.Value == true ? "1" : "0") + "\"";
            }

            if (direction != null)
            {
                str += " direction=\"" + Util.EncodeEscapeCharacters(direction) + "\"";
            }

            if (negativeBarColorSameAsPositive != null)
            {
                str += " negativeBarColorSameAsPositive=\"" + (negativeBarColorSameAsPositive.Value == true ? "1" : "0") + "\"";
            }

            if (negativeBarBorderColorSameAsPositive != null)
            {
                str += " negativeBarBorderColorSameAsPositive=\"" + (negativeBarBorderColorSameAsPositive.Value == true ? "1" : "0") + "\"";
            }

            if (axisPosition != null)
            {
                str += " axisPosition=\"" + Util.EncodeEscapeCharacters(axisPosition) + "\"";
            }

            // The element is always written with an opening and closing tag, even when it has no
            // children.
            string value = "<x14:dataBar" + str + ">";

            foreach (X14ConditionalFormattingValueObject item in valueObjects)
            {
                value += item.ToString();
            }

            // Colours are written in the order borderColor, negativeFillColor,
            // negativeBorderColor, axisColor, whatever their order in the source.
            if (borderColor != null)
            {
                value += borderColor.ToString();
            }

            if (negativeFillColor != null)
            {
                value += negativeFillColor.ToString();
            }

            if (negativeBorderColor != null)
            {
                value += negativeBorderColor.ToString();
            }

            if (axisColor != null)
            {
                value += axisColor.ToString();
            }

            value += "</x14:dataBar>";

            return value;
        }

        public int? MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        public int? MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public bool? Border
        {
            get { return border; }
            set { border = value; }
        }

        public bool? Gradient
        {
            get { return gradient; }
            set { gradient = value; }
        }

        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public bool? NegativeBarColorSameAsPositive
        {
            get { return negativeBarColorSameAsPositive; }
            set { negativeBarColorSameAsPositive = value; }
        }

        public bool? NegativeBarBorderColorSameAsPositive
        {
            get { return negativeBarBorderColorSameAsPositive; }
            set { negativeBarBorderColorSameAsPositive = value; }
        }

        public string AxisPosition
        {
            get { return axisPosition; }
            set { axisPosition = value; }
        }

        /// <summary>
        /// No setter; value objects are edited through this list in place.
        /// </summary>
        public IList<X14ConditionalFormattingValueObject> ValueObjects
        {
            get { return valueObjects; }
        }

        public X14Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public X14Color NegativeFillColor
        {
            get { return negativeFillColor; }
            set { negativeFillColor = value; }
        }

        public X14Color NegativeBorderColor
        {
            get { return negativeBorderColor; }
            set { negativeBorderColor = value; }
        }

        public X14Color AxisColor
        {
            get { return axisColor; }
            set { axisColor = value; }
        }

        /// <summary>
        /// Null lengths are neither read from empty attributes nor written.
        /// </summary>
        private int? minLength;
        private int? maxLength;
        private bool? border;
        private bool? gradient;
        private string direction;
        private bool? negativeBarColorSameAsPositive;
        private bool? negativeBarBorderColorSameAsPositive;
        private string axisPosition;
        /// <summary>
        /// A null colour writes no element; each one is set by Parse or by the caller.
        /// </summary>
        private X14Color borderColor;
        private X14Color negativeFillColor;
        private X14Color negativeBorderColor;
        private X14Color axisColor;
        /// <summary>
        /// Starts empty rather than null, so Clone and ToString iterate it without a check.
        /// </summary>
        private IList<X14ConditionalFormattingValueObject> valueObjects = new List<X14ConditionalFormattingValueObject>();
    }
}
