/*
 * Represents the chart-properties element of an OpenDocument style: it reads the element's
 * attributes from an XML reader and writes them back out as a self-closing XML string. The reading
 * constructor pulls the attributes from the current element and then moves the reader to that
 * element's end. Values absent from the input keep an "unset" marker: false for flags, NotSet for
 * enums, MinValue for numbers and null for the extension strings. ToString writes an attribute
 * only for a value that differs from its marker. IsEmpty recognises the string produced when no
 * attribute was written.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ChartProperties
    {
        /// <summary>
        /// Set to true only by the reader constructor; neither ToString nor the property setters
        /// change it, while Clone copies it along.
        /// </summary>
        internal bool present;
        private bool displayLabel;
        private bool textOverlap;
        private bool lineBreak;
        /// <summary>
        /// Enum fields start at the enum's default value; ToString writes them only when they
        /// differ from NotSet.
        /// </summary>
        private LabelArrangement labelArrangement;
        private bool scaleText;
        private bool threeDimensional;
        private bool deep;
        private bool autoPosition;
        private bool logarithmic;
        private bool reverseDirection;
        private bool autoSize;
        private AxisLabelPosition axisLabelPosition;
        private bool connectBars;
        private DataLabelNumber dataLabelNumber;
        private bool dataLabelSymbol;
        private bool dataLabelText;
        private bool vertical;
        private bool visible;
        private bool stacked;
        private bool percentage;
        private LabelPosition labelPosition;
        private LabelPosition labelPositionNegative;
        /// <summary>
        /// double.MinValue marks "not given" for maximum, minimum and origin. ToString writes a
        /// value only when it is strictly greater than MinValue, so assigning MinValue itself
        /// suppresses the attribute.
        /// </summary>
        private double maximum = double.MinValue;
        private double minimum = double.MinValue;
        private bool meanValue;
        private double origin = double.MinValue;
        /// <summary>
        /// int.MinValue marks "not given" for overlap and pieOffset in the same way as the double
        /// sentinels above.
        /// </summary>
        private int overlap = int.MinValue;
        private int pieOffset = int.MinValue;
        /// <summary>
        /// The extension strings are kept exactly as read, with null meaning absent. ToString
        /// writes them back under the loext prefix whenever they are non-null, including when they
        /// are empty.
        /// </summary>
        private string tryStaggeringFirst;
        private string externalData;
        private string labelStrokeColor;
        private string regressionName;
        private string regressionMaxDegree;
        private string regressionPeriod;
        private string regressionExtrapolateForward;
        private string regressionExtrapolateBackward;
        private string regressionForceIntercept;
        private string regressionInterceptValue;
        private string regressionXName;
        private string regressionYName;

        /// <summary>
        /// Creates an instance with every value unset and present false, so ToString returns just
        /// the bare element until properties are assigned.
        /// </summary>
        public ChartProperties()
        { 
        }

        /// <summary>
        /// The reader must be positioned on the start tag of style:chart-properties, because Parse
        /// reads attributes from the current node before it moves forward.
        /// </summary>
        internal ChartProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        /// <summary>
        /// Every GetAttribute call happens before the read loop at the end. Once the reader
        /// advances, the attributes of the start tag are no longer available, so new attributes
        /// must be read above that loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // These two values identify the element's own end in the loop below; both the local
            // name and the namespace must match.
            string localName = "chart-properties";
            string namespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // GetAttribute returns null when an attribute is missing and an empty string when it
            // is present with no value. These strings are stored unchanged, so an empty attribute
            // is kept and written back as an empty value.
            tryStaggeringFirst = reader.XmlReader.GetAttribute("try-staggering-first", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            externalData = reader.XmlReader.GetAttribute("external-data", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            labelStrokeColor = reader.XmlReader.GetAttribute("label-stroke-color", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionName = reader.XmlReader.GetAttribute("regression-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionMaxDegree = reader.XmlReader.GetAttribute("regression-max-degree", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionPeriod = reader.XmlReader.GetAttribute("regression-period", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionExtrapolateForward = reader.XmlReader.GetAttribute("regression-extrapolate-forward", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionExtrapolateBackward = reader.XmlReader.GetAttribute("regression-extrapolate-backward", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionForceIntercept = reader.XmlReader.GetAttribute("regression-force-intercept", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionInterceptValue = reader.XmlReader.GetAttribute("regression-intercept-value", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionXName = reader.XmlReader.GetAttribute("regression-x-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            regressionYName = reader.XmlReader.GetAttribute("regression-y-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            // The typed attributes are fetched as strings first and converted below. line-break is
            // taken from the text namespace, not the chart namespace.
            string displayLabelString = reader.XmlReader.GetAttribute("display-label", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string textOverlapString = reader.XmlReader.GetAttribute("text-overlap", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string lineBreakString = reader.XmlReader.GetAttribute("line-break", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string labelArrangementString = reader.XmlReader.GetAttribute("label-arrangement", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string scaleTextString = reader.XmlReader.GetAttribute("scale-text", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string threeDimensionalString = reader.XmlReader.GetAttribute("three-dimensional", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string deepString = reader.XmlReader.GetAttribute("deep", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string autoPositionString = reader.XmlReader.GetAttribute("auto-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string logarithmicString = reader.XmlReader.GetAttribute("logarithmic", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string reverseDirectionString = reader.XmlReader.GetAttribute("reverse-direction", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string autoSizeString = reader.XmlReader.GetAttribute("auto-size", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string axisLabelPositionString = reader.XmlReader.GetAttribute("axis-label-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string connectBarsString = reader.XmlReader.GetAttribute("connect-bars", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string dataLabelNumberString = reader.XmlReader.GetAttribute("data-label-number", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string dataLabelSymbolString = reader.XmlReader.GetAttribute("data-label-symbol", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string dataLabelTextString = reader.XmlReader.GetAttribute("data-label-text", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string verticalString = reader.XmlReader.GetAttribute("vertical", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string visibleString = reader.XmlReader.GetAttribute("visible", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string stackedString = reader.XmlReader.GetAttribute("stacked", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string percentageString = reader.XmlReader.GetAttribute("percentage", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string labelPositionString = reader.XmlReader.GetAttribute("label-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string labelPositionNegativeString = reader.XmlReader.GetAttribute("label-position-negative", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string maximumString = reader.XmlReader.GetAttribute("maximum", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string minimumString = reader.XmlReader.GetAttribute("minimum", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string meanValueString = reader.XmlReader.GetAttribute("mean-value", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string originString = reader.XmlReader.GetAttribute("origin", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            // These locals are strings and shadow the int fields of the same names. In the rest of
            // Parse, overlap and pieOffset refer to the strings, and the int fields are reached
            // only through the Overlap and PieOffset properties.
            string overlap = reader.XmlReader.GetAttribute("overlap", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string pieOffset = reader.XmlReader.GetAttribute("pie-offset", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

            // Each typed value is converted only when its attribute is present and non-empty. A
            // missing or empty attribute leaves the field at its unset marker.
            if (displayLabelString != null && displayLabelString.Length > 0)
            {
                DisplayLabel = Util.ParseBoolean(displayLabelString);
            }

            if (textOverlapString != null && textOverlapString.Length > 0)
            {
                TextOverlap = Util.ParseBoolean(textOverlapString);
            }

            if (lineBreakString != null && lineBreakString.Length > 0)
            {
                LineBreak = Util.ParseBoolean(lineBreakString);
            }

            // ParseLabelArrangement is called here with a string and in ToString with the enum.
            // The same name serves both directions, chosen by argument type.
            if (labelArrangementString != null && labelArrangementString.Length > 0)
            {
                LabelArrangement = EnumUtil.ParseLabelArrangement(labelArrangementString);
            }

            if (scaleTextString != null && scaleTextString.Length > 0)
            {
                ScaleText = Util.ParseBoolean(scaleTextString);
            }

            if (threeDimensionalString != null && threeDimensionalString.Length > 0)
            {
                ThreeDimensional = Util.ParseBoolean(threeDimensionalString);
            }

            if (deepString != null && deepString.Length > 0)
            {
                Deep = Util.ParseBoolean(deepString);
            }

            if (autoPositionString != null && autoPositionString.Length > 0)
            {
                AutoPosition = Util.ParseBoolean(autoPositionString);
            }

            if (logarithmicString != null && logarithmicString.Length > 0)
            {
                Logarithmic = Util.ParseBoolean(logarithmicString);
            }

            if (reverseDirectionString != null && reverseDirectionString.Length > 0)
            {
                ReverseDirection = Util.ParseBoolean(reverseDirectionString);
            }

            if (autoSizeString != null && autoSizeString.Length > 0)
            {
                AutoSize = Util.ParseBoolean(autoSizeString);
            }

            if (axisLabelPositionString != null && axisLabelPositionString.Length > 0)
            {
                AxisLabelPosition =  EnumUtil.ParseAxisLabelPosition(axisLabelPositionString);
            }

            if (connectBarsString != null && connectBarsString.Length > 0)
            {
                ConnectBars = Util.ParseBoolean(connectBarsString);
            }

            if (dataLabelNumberString != null && dataLabelNumberString.Length > 0)
            {
                DataLabelNumber = EnumUtil.ParseDataLabelNumber(dataLabelNumberString);
            }

            if (dataLabelSymbolString != null && dataLabelSymbolString.Length > 0)
            {
                DataLabelSymbol = Util.ParseBoolean(dataLabelSymbolString);
            }

            if (dataLabelTextString != null && dataLabelTextString.Length > 0)
            {
                DataLabelText = Util.ParseBoolean(dataLabelTextString);
            }

            if (verticalString != null && verticalString.Length > 0)
            {
                Vertical = Util.ParseBoolean(verticalString);
            }

            if (visibleString != null && visibleString.Length > 0)
            {
                Visible = Util.ParseBoolean(visibleString);
            }

            if (stackedString != null && stackedString.Length > 0)
            {
                Stacked = Util.ParseBoolean(stackedString);
            }

            if (percentageString != null && percentageString.Length > 0)
            {
                Percentage = Util.ParseBoolean(percentageString);
            }

            if (labelPositionString != null && labelPositionString.Length > 0)
            {
                LabelPosition = EnumUtil.ParseLabelPosition(labelPositionString);
            }

            if (labelPositionNegativeString != null && labelPositionNegativeString.Length > 0)
            {
                LabelPositionNegative = EnumUtil.ParseLabelPosition(labelPositionNegativeString);
            }

            // The invariant culture makes "12.5" parse as 12.5 whatever the thread culture is.
            // Text that is not a number makes double.Parse throw a FormatException, which leaves
            // Parse partway through.
            if (maximumString != null && maximumString.Length > 0)
            {
                Maximum = double.Parse(maximumString, CultureInfo.InvariantCulture);
            }

            if (minimumString != null && minimumString.Length > 0)
            {
                Minimum = double.Parse(minimumString, CultureInfo.InvariantCulture);
            }

            if (meanValueString != null && meanValueString.Length > 0)
            {
                MeanValue = Util.ParseBoolean(meanValueString);
            }

            if (originString != null && originString.Length > 0)
            {
                Origin = double.Parse(originString, CultureInfo.InvariantCulture);
            }

            // The assignment goes through the Overlap property because the name overlap here
            // refers to the shadowing string local.
            if (overlap != null && overlap.Length > 0)
            {
                Overlap = Util.ParseInteger(overlap);
            }

            if (pieOffset != null && pieOffset.Length > 0)
            {
                PieOffset = Util.ParseInteger(pieOffset);
            }

            // The loop moves the reader to the end of this element, skipping any child content, so
            // the caller continues after chart-properties.
            while (true)
            {
                // For a self-closing tag, IsEmptyElement is already true on the start node, so the
                // loop stops without reading. For a tag with content, it reads until the matching
                // end tag.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies each field one by one, including present. Every field is a bool, enum, number or
        /// string, and strings are immutable, so changing the copy's properties does not affect the
        /// original.
        /// </summary>
        public ChartProperties Clone()
        {
            return new ChartProperties()
            {
                present = present,
                displayLabel = displayLabel,
                textOverlap = textOverlap,
                lineBreak = lineBreak,
                labelArrangement = labelArrangement,
                scaleText = scaleText,
                threeDimensional = threeDimensional,
                deep = deep,
                autoPosition = autoPosition,
                logarithmic = logarithmic,
                reverseDirection = reverseDirection,
                autoSize = autoSize,
                axisLabelPosition = axisLabelPosition,
                connectBars = connectBars,
                dataLabelNumber = dataLabelNumber,
                dataLabelSymbol = dataLabelSymbol,
                dataLabelText = dataLabelText,
                vertical = vertical,
                visible = visible,
                stacked = stacked,
                percentage = percentage,
                labelPosition = labelPosition,
                labelPositionNegative = labelPositionNegative,
                maximum = maximum,
                minimum = minimum,
                meanValue = meanValue,
                origin = origin,
                overlap = overlap,
                pieOffset = pieOffset,

                tryStaggeringFirst = tryStaggeringFirst,
                externalData = externalData,
                labelStrokeColor = labelStrokeColor,
                regressionName = regressionName,
                regressionMaxDegree = regressionMaxDegree,
                regressionPeriod = regressionPeriod,
                regressionExtrapolateForward = regressionExtrapolateForward,
                regressionExtrapolateBackward = regressionExtrapolateBackward,
                regressionForceIntercept = regressionForceIntercept,
                regressionInterceptValue = regressionInterceptValue,
                regressionXName = regressionXName,
                regressionYName = regressionYName
            };
        }

        /// <summary>
        /// Builds the element as text. Each attribute is added with a leading space, so the result
        /// reads as the element name, its attributes, then "/&gt;". For example, DisplayLabel true
        /// and Maximum 10 give &lt;style:chart-properties chart:display-label="true"
        /// chart:maximum="10"/&gt;. The style, chart, text and loext prefixes appear as literals
        /// without xmlns declarations, so an enclosing element must bind them.
        /// </summary>
        public override string ToString()
		{
            // Starts empty so that an instance with nothing set yields exactly the string that
            // IsEmpty checks for.
            string chartProperties = "";

            // A flag is written only when true. A false flag and a flag never given both produce
            // no attribute, so an explicit "false" in the input is not written back.
            if (DisplayLabel)
            {
                chartProperties += " " + "chart:display-label" + "=" + "\"" + "true" + "\"";
            }

            // Extension strings are written whenever they are non-null, after being passed through
            // Util.EncodeEscapeCharacters before quoting. The typed values below are not passed
            // through it.
            if (tryStaggeringFirst != null)
            {
                chartProperties = chartProperties + " " + "loext:try-staggering-first" + "=" + "\"" + Util.EncodeEscapeCharacters(tryStaggeringFirst) + "\"";
            }

            if (externalData != null)
            {
                chartProperties = chartProperties + " " + "loext:external-data" + "=" + "\"" + Util.EncodeEscapeCharacters(externalData) + "\"";
            }

            if (labelStrokeColor != null)
            {
                chartProperties = chartProperties + " " + "loext:label-stroke-color" + "=" + "\"" + Util.EncodeEscapeCharacters(labelStrokeColor) + "\"";
            }

            if (regressionName != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-name" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionName) + "\"";
            }

            if (regressionMaxDegree != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-max-degree" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionMaxDegree) + "\"";
            }

            if (regressionPeriod != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-period" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionPeriod) + "\"";
            }

            if (regressionExtrapolateForward != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-extrapolate-forward" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionExtrapolateForward) + "\"";
            }

            if (regressionExtrapolateBackward != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-extrapolate-backward" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionExtrapolateBackward) + "\"";
            }

            if (regressionForceIntercept != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-force-intercept" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionForceIntercept) + "\"";
            }

            if (regressionInterceptValue != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-intercept-value" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionInterceptValue) + "\"";
            }

            if (regressionXName != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-x-name" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionXName) + "\"";
            }

            if (regressionYName != null)
            {
                chartProperties = chartProperties + " " + "loext:regression-y-name" + "=" + "\"" + Util.EncodeEscapeCharacters(regressionYName) + "\"";
            }

            if (TextOverlap)
            {
                chartProperties += " " + "chart:text-overlap" + "=" + "\"" + "true" + "\"";
            }

            if (LineBreak)
            {
                // This flag is written in the text namespace, the same namespace Parse reads
                // line-break from.
                chartProperties += " " + "text:line-break" + "=" + "\"" + "true" + "\"";
            }
            
            // An enum is written only when it differs from NotSet, using the enum-to-string
            // overload of the same EnumUtil method that Parse uses.
            if (LabelArrangement != LabelArrangement.NotSet)
            {
                chartProperties = chartProperties + " " + "chart:label-arrangement" + "=" + "\"" + EnumUtil.ParseLabelArrangement(LabelArrangement) + "\"";
            }

            if (ScaleText)
            {
                chartProperties = chartProperties + " " + "chart:scale-text" + "=" + "\"" + "true" + "\"";
            }

            if (ThreeDimensional)
            {
                chartProperties += " " + "chart:three-dimensional" + "=" + "\"" + "true" + "\"";
            }

            if (Deep)
            {
                chartProperties += " " + "chart:deep" + "=" + "\"" + "true" + "\"";
            }

            if (AutoPosition)
            {
                chartProperties += " " + "chart:auto-position" + "=" + "\"" + "true" + "\"";
            }

            if (Logarithmic)
            {
                chartProperties = chartProperties + " " + "chart:logarithmic" + "=" + "\"" + "true" + "\"";
            }

            if (ReverseDirection)
            {
                chartProperties = chartProperties + " " + "chart:reverse-direction" + "=" + "\"" + "true" + "\"";
            }

            if (AutoSize)
            {
                chartProperties = chartProperties + " " + "chart:auto-size" + "=" + "\"" + "true" + "\"";
            }

            if (AxisLabelPosition != AxisLabelPosition.NotSet)
            {
                chartProperties = chartProperties + " " + "chart:axis-label-position" + "=" + "\"" + EnumUtil.ParseAxisLabelPosition(AxisLabelPosition) + "\"";
            }

            if (ConnectBars)
            {
                chartProperties += " " + "chart:connect-bars" + "=" + "\"" + "true" + "\"";
            }

            if (DataLabelNumber != DataLabelNumber.NotSet)
            {
                chartProperties = chartProperties + " " + "chart:data-label-number" + "=" + "\"" + EnumUtil.ParseDataLabelNumber(DataLabelNumber) + "\"";
            }

            if (DataLabelSymbol)
            {
                chartProperties += " " + "chart:data-label-symbol" + "=" + "\"" + "true" + "\"";
            }

            if (DataLabelText)
            {
                chartProperties += " " + "chart:data-label-text" + "=" + "\"" + "true" + "\"";
            }

            if (Vertical)
            {
                chartProperties += " " + "chart:vertical" + "=" + "\"" + "true" + "\"";
            }

            if (Visible)
            {
                chartProperties += " " + "chart:visible" + "=" + "\"" + "true" + "\"";
            }

            if (Stacked)
            {
                chartProperties += " " + "chart:stacked" + "=" + "\"" + "true" + "\"";
            }

            if (Percentage)
            {
                chartProperties += " " + "chart:percentage" + "=" + "\"" + "true" + "\"";
            }

            if (LabelPosition != LabelPosition.NotSet)
            {
                chartProperties = chartProperties + " " + "chart:label-position" + "=" + "\"" + EnumUtil.ParseLabelPosition(LabelPosition) + "\"";
            }

            if (LabelPositionNegative != LabelPosition.NotSet)
            {
                chartProperties = chartProperties + " " + "chart:label-position-negative" + "=" + "\"" + EnumUtil.ParseLabelPosition(LabelPositionNegative) + "\"";
            }

            // The strict comparison with the sentinel decides whether the value was given. For
            // example, Maximum 0 or -5 is written, while MinValue is not. The invariant culture
            // keeps a dot as the decimal separator, so 0.5 is written as 0.5 and not 0,5.
            if (Maximum > double.MinValue)
            {
                chartProperties = chartProperties + " " + "chart:maximum" + "=" + "\"" + Maximum.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (Minimum > double.MinValue)
            {
                chartProperties = chartProperties + " " + "chart:minimum" + "=" + "\"" + Minimum.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (MeanValue)
            {
                chartProperties += " " + "chart:mean-value" + "=" + "\"" + "true" + "\"";
            }

            if (Origin > double.MinValue)
            {
                chartProperties = chartProperties + " " + "chart:origin" + "=" + "\"" + Origin.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // The same sentinel rule for integers: any value above int.MinValue, including 0 and
            // negatives, is written.
            if (Overlap > int.MinValue)
            {
                chartProperties = chartProperties + " " + "chart:overlap" + "=" + "\"" + Overlap.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (PieOffset > int.MinValue)
            {
                chartProperties = chartProperties + " " + "chart:pie-offset" + "=" + "\"" + PieOffset.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // The element is always self-closing, since chart-properties is written here with no
            // child content.
            return  "<style:chart-properties" + chartProperties + "/>";
        }

        /// <summary>
        /// True only for the exact text ToString returns when it adds no attribute. Any extra space
        /// or attribute, even an empty extension string, makes this false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:chart-properties/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parse sets this flag from chart:display-label, and ToString writes the flag back only
        /// when it is true.
        /// </summary>
        public bool DisplayLabel
        {
            get
            {
                return displayLabel;
            }
            set
            {
                displayLabel = value;
            }
        }

        public bool TextOverlap
        {
            get
            {
                return textOverlap;
            }
            set
            {
                textOverlap = value;
            }
        }

        public bool LineBreak
        {
            get
            {
                return lineBreak;
            }
            set
            {
                lineBreak = value;
            }
        }

        /// <summary>
        /// Leave this at NotSet to omit chart:label-arrangement from the output.
        /// </summary>
        public LabelArrangement LabelArrangement
        {
            get
            {
                return labelArrangement;
            }
            set
            {
                labelArrangement = value;
            }
        }

        public bool ScaleText
        {
            get
            {
                return scaleText;
            }
            set
            {
                scaleText = value;
            }
        }

        public bool ThreeDimensional
        {
            get
            {
                return threeDimensional;
            }
            set
            {
                threeDimensional = value;
            }
        }

        public bool Deep
        {
            get
            {
                return deep;
            }
            set
            {
                deep = value;
            }
        }

        public bool AutoPosition
        {
            get
            {
                return autoPosition;
            }
            set
            {
                autoPosition = value;
            }
        }

        public bool Logarithmic
        {
            get
            {
                return logarithmic;
            }
            set
            {
                logarithmic = value;
            }
        }

        public bool ReverseDirection
        {
            get
            {
                return reverseDirection;
            }
            set
            {
                reverseDirection = value;
            }
        }

        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
            }
        }

        /// <summary>
        /// Leave this at NotSet to omit chart:axis-label-position.
        /// </summary>
        public AxisLabelPosition AxisLabelPosition
        {
            get
            {
                return axisLabelPosition;
            }
            set
            {
                axisLabelPosition = value;
            }
        }

        public bool ConnectBars
        {
            get
            {
                return connectBars;
            }
            set
            {
                connectBars = value;
            }
        }

        /// <summary>
        /// Leave this at NotSet to omit chart:data-label-number.
        /// </summary>
        public DataLabelNumber DataLabelNumber
        {
            get
            {
                return dataLabelNumber;
            }
            set
            {
                dataLabelNumber = value;
            }
        }

        public bool DataLabelSymbol
        {
            get
            {
                return dataLabelSymbol;
            }
            set
            {
                dataLabelSymbol = value;
            }
        }

        public bool DataLabelText
        {
            get
            {
                return dataLabelText;
            }
            set
            {
                dataLabelText = value;
            }
        }

        public bool Vertical
        {
            get
            {
                return vertical;
            }
            set
            {
                vertical = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        public bool Stacked
        {
            get
            {
                return stacked;
            }
            set
            {
                stacked = value;
            }
        }

        public bool Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
            }
        }

        /// <summary>
        /// Used for chart:label-position. LabelPositionNegative below shares the same enum and
        /// parsing method but is written under its own attribute.
        /// </summary>
        public LabelPosition LabelPosition
        {
            get
            {
                return labelPosition;
            }
            set
            {
                labelPosition = value;
            }
        }

        public LabelPosition LabelPositionNegative
        {
            get
            {
                return labelPositionNegative;
            }
            set
            {
                labelPositionNegative = value;
            }
        }

        /// <summary>
        /// Holds double.MinValue until a value is given. Callers reading it should treat MinValue
        /// as "not set", not as an actual axis maximum.
        /// </summary>
        public double Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
            }
        }

        /// <summary>
        /// Minimum follows the same MinValue convention as Maximum.
        /// </summary>
        public double Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                minimum = value;
            }
        }

        public bool MeanValue
        {
            get
            {
                return meanValue;
            }
            set
            {
                meanValue = value;
            }
        }

        /// <summary>
        /// Origin follows the same MinValue convention. Any larger value, including 0, is written
        /// as chart:origin.
        /// </summary>
        public double Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }

        /// <summary>
        /// Holds int.MinValue until chart:overlap is read or a value is assigned. Parse fills it
        /// through Util.ParseInteger.
        /// </summary>
        public int Overlap
        {
            get
            {
                return overlap;
            }
            set
            {
                overlap = value;
            }
        }

        /// <summary>
        /// Holds int.MinValue until chart:pie-offset is read or a value is assigned. ToString
        /// writes any larger value in invariant-culture form.
        /// </summary>
        public int PieOffset
        {
            get
            {
                return pieOffset;
            }
            set
            {
                pieOffset = value;
            }
        }
    }
}
