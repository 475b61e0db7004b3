/*
 * Holds the chart formatting attributes of an ODF style:chart-properties element, reading them
 * from an XmlReader and writing them back as one self-closing element string. Each setting has an
 * "unset" state: false for the flags, None for the enumerations and MinValue for the numbers.
 * ToString writes an attribute only when the value differs from that state. Parsing reads every
 * attribute up front, converts the non-empty ones, then moves the reader to the element's end.
 * Clone copies every field into a new instance, and IsNullOrEmpty lets a containing style spot a
 * serialized block with no attributes.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ChartProperties
	{
		/// <summary>
		/// Flags start as false, and because ToString writes only true values, a false flag
		/// produces the same output as a missing attribute.
		/// </summary>
		private bool displayLabel = false;
        private bool textOverlap = false;
        private bool lineBreak = false;
        /// <summary>
        /// None marks an enumeration as unset; ToString writes no attribute for it.
        /// </summary>
        private LabelArrangement labelArrangement = LabelArrangement.None;
        private bool scaleText = false;
        private bool threeDimensional = false;
        private bool deep = false;
        private bool autoPosition = false;
        private bool logarithmic = false;
        private bool reverseDirection = false;
        private bool autoSize = false;
        private AxisLabelPosition axisLabelPosition = AxisLabelPosition.None;
        private bool connectBars = false;
        private DataLabelNumber dataLabelNumber = DataLabelNumber.None;
        private bool dataLabelSymbol = false;
        private bool dataLabelText = false;
        private bool vertical = false;
        private bool visible = false;
        private bool stacked = false;
        private bool percentage = false;
        private LabelPosition labelPosition = LabelPosition.None;
        private LabelPosition labelPositionNegative = LabelPosition.None;
        /// <summary>
        /// double.MinValue means "not set": ToString writes maximum, minimum and origin only when
        /// strictly greater, so this exact value is never written out.
        /// </summary>
        private double maximum = double.MinValue;
        private double minimum = double.MinValue;
        private bool meanValue = false;
        private double origin = double.MinValue;
        /// <summary>
        /// int.MinValue likewise marks overlap and pie offset as unset; any other integer, zero and
        /// negatives included, is written, e.g. overlap -20 gives chart:overlap="-20".
        /// </summary>
        private int overlap = int.MinValue;
        private int pieOffset = int.MinValue;

        /// <summary>
        /// Leaves every setting unset, so ToString returns the bare element and IsNullOrEmpty on
        /// that string is true.
        /// </summary>
        public ChartProperties()
        {
        }

        /// <summary>
        /// Called by a parent parser that has reached a chart-properties start element; Read
        /// decides where the reader is left.
        /// </summary>
        internal ChartProperties(XmlReader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Every attribute is looked up in the chart namespace while the reader is still on the
        /// start element, because the skip loop at the end moves the reader to other nodes.
        /// </summary>
        private void Read(XmlReader reader)
        {
            String displayLabelText = reader.GetAttribute("display-label", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String textOverlapText = reader.GetAttribute("text-overlap", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String lineBreakText = reader.GetAttribute("line-break", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String labelArrangementText = reader.GetAttribute("label-arrangement", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String scaleTextText = reader.GetAttribute("scale-text", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String threeDimensionalText = reader.GetAttribute("three-dimensional", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String deepText = reader.GetAttribute("deep", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String autoPositionText = reader.GetAttribute("auto-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String logarithmicText = reader.GetAttribute("logarithmic", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String reverseDirectionText = reader.GetAttribute("reverse-direction", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String autoSizeText = reader.GetAttribute("auto-size", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String axisLabelPositionText = reader.GetAttribute("axis-label-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String connectBarsText = reader.GetAttribute("connect-bars", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String dataLabelNumberText = reader.GetAttribute("data-label-number", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String dataLabelSymbolText = reader.GetAttribute("data-label-symbol", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String dataLabelTextText = reader.GetAttribute("data-label-text", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String verticalText = reader.GetAttribute("vertical", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String visibleText = reader.GetAttribute("visible", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String stackedText = reader.GetAttribute("stacked", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String percentageText = reader.GetAttribute("percentage", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String labelPositionText = reader.GetAttribute("label-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String labelPositionNegativeText = reader.GetAttribute("label-position-negative", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String maximumText = reader.GetAttribute("maximum", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String minimumText = reader.GetAttribute("minimum", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String meanValueText = reader.GetAttribute("mean-value", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String originText = reader.GetAttribute("origin", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String overlapText = reader.GetAttribute("overlap", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            String pieOffsetText = reader.GetAttribute("pie-offset", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

            // Each attribute follows the same rule: a null or empty value keeps the field's
            // default, so chart:display-label="" leaves displayLabel false.
            if (displayLabelText != null && displayLabelText.Length > 0)
            {
                displayLabel = OdfConverter.ToBool(displayLabelText);
            }

            if (textOverlapText != null && textOverlapText.Length > 0)
            {
                textOverlap = OdfConverter.ToBool(textOverlapText);
            }

            if (lineBreakText != null && lineBreakText.Length > 0)
            {
                lineBreak = OdfConverter.ToBool(lineBreakText);
            }

            // Enumerated values are converted by OdfEnumConverter rather than parsed in this
            // class.
            if (labelArrangementText != null && labelArrangementText.Length > 0)
            {
                labelArrangement = OdfEnumConverter.ParseLabelArrangement(labelArrangementText);
            }

            if (scaleTextText != null && scaleTextText.Length > 0)
            {
                scaleText = OdfConverter.ToBool(scaleTextText);
            }

            if (threeDimensionalText != null && threeDimensionalText.Length > 0)
            {
                threeDimensional = OdfConverter.ToBool(threeDimensionalText);
            }

            if (deepText != null && deepText.Length > 0)
            {
                deep = OdfConverter.ToBool(deepText);
            }

            if (autoPositionText != null && autoPositionText.Length > 0)
            {
                autoPosition = OdfConverter.ToBool(autoPositionText);
            }

            if (logarithmicText != null && logarithmicText.Length > 0)
            {
                logarithmic = OdfConverter.ToBool(logarithmicText);
            }

            if (reverseDirectionText != null && reverseDirectionText.Length > 0)
            {
                reverseDirection = OdfConverter.ToBool(reverseDirectionText);
            }

            if (autoSizeText != null && autoSizeText.Length > 0)
            {
                autoSize = OdfConverter.ToBool(autoSizeText);
            }

            if (axisLabelPositionText != null && axisLabelPositionText.Length > 0)
            {
                axisLabelPosition = OdfEnumConverter.ParseAxisLabelPosition(axisLabelPositionText);
            }

            if (connectBarsText != null && connectBarsText.Length > 0)
            {
                connectBars = OdfConverter.ToBool(connectBarsText);
            }

            if (dataLabelNumberText != null && dataLabelNumberText.Length > 0)
            {
                dataLabelNumber = OdfEnumConverter.ParseDataLabelNumber(dataLabelNumberText);
            }

            if (dataLabelSymbolText != null && dataLabelSymbolText.Length > 0)
            {
               dataLabelSymbol = OdfConverter.ToBool(dataLabelSymbolText);
            }

            if (dataLabelTextText != null && dataLabelTextText.Length > 0)
            {
                dataLabelText = OdfConverter.ToBool(dataLabelTextText);
            }

            if (verticalText != null && verticalText.Length > 0)
            {
                vertical = OdfConverter.ToBool(verticalText);
            }

            if (visibleText != null && visibleText.Length > 0)
            {
                visible = OdfConverter.ToBool(visibleText);
            }

            if (stackedText != null && stackedText.Length > 0)
            {
                stacked = OdfConverter.ToBool(stackedText);
            }

            if (percentageText != null && percentageText.Length > 0)
            {
                percentage = OdfConverter.ToBool(percentageText);
            }

            if (labelPositionText != null && labelPositionText.Length > 0)
            {
                labelPosition = OdfEnumConverter.ParseLabelPosition(labelPositionText);
            }

            // The negative-value label position uses the same LabelPosition parser as the normal
            // one but is stored in its own field.
            if (labelPositionNegativeText != null && labelPositionNegativeText.Length > 0)
            {
                labelPositionNegative = OdfEnumConverter.ParseLabelPosition(labelPositionNegativeText);
            }

            // Parsing with the invariant culture makes "12.5" read the same under any thread
            // culture; text such as "abc" makes Double.Parse throw FormatException, which escapes
            // Read and the constructor.
            if (maximumText != null && maximumText.Length > 0)
            {
                maximum = Double.Parse(maximumText, CultureInfo.InvariantCulture);
            }

            if (minimumText != null && minimumText.Length > 0)
            {
                minimum = Double.Parse(minimumText, CultureInfo.InvariantCulture);
            }

            if (meanValueText != null && meanValueText.Length > 0)
            {
                meanValue = OdfConverter.ToBool(meanValueText);
            }

            if (originText != null && originText.Length > 0)
            {
                origin = Double.Parse(originText, CultureInfo.InvariantCulture);
            }

            // Integers go through OdfConverter.ToInt; a result equal to int.MinValue would be
            // treated as unset when written back.
            if (overlapText != null && overlapText.Length > 0)
            {
                overlap = OdfConverter.ToInt(overlapText);
            }

            if (pieOffsetText != null && pieOffsetText.Length > 0)
            {
                pieOffset = OdfConverter.ToInt(pieOffsetText);
            }

            // Moves the reader to the end of this element. The loop stops on a chart-properties
            // end tag in the style namespace or, for a self-closing element, at once on the start
            // tag, where IsEmptyElement is true. Child nodes are stepped over without being read,
            // and the reader is left on the element's last node for the caller.
            while (!(reader.LocalName == "chart-properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && reader.NodeType == XmlNodeType.EndElement) && !(reader.LocalName == "chart-properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && reader.IsEmptyElement))
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Copies every field one by one into a new instance, so a field added to the class must
        /// also be added here, in Read and in ToString to survive a round trip.
        /// </summary>
        public ChartProperties Clone()
        {
            ChartProperties chartProperties = new ChartProperties();

            chartProperties.displayLabel = displayLabel;
            chartProperties.textOverlap = textOverlap;
            chartProperties.lineBreak = lineBreak;
            chartProperties.labelArrangement = labelArrangement;
            chartProperties.scaleText = scaleText;
            chartProperties.threeDimensional = threeDimensional;
            chartProperties.deep = deep;
            chartProperties.autoPosition = autoPosition;
            chartProperties.logarithmic = logarithmic;
            chartProperties.reverseDirection = reverseDirection;
            chartProperties.autoSize = autoSize;
            chartProperties.axisLabelPosition = axisLabelPosition;
            chartProperties.connectBars = connectBars;
            chartProperties.dataLabelNumber = dataLabelNumber;
            chartProperties.dataLabelSymbol = dataLabelSymbol;
            chartProperties.dataLabelText = dataLabelText;
            chartProperties.vertical = vertical;
            chartProperties.visible = visible;
            chartProperties.stacked = stacked;
            chartProperties.percentage = percentage;
            chartProperties.labelPosition = labelPosition;
            chartProperties.labelPositionNegative = labelPositionNegative;
            chartProperties.maximum = maximum;
            chartProperties.minimum = minimum;
            chartProperties.meanValue = meanValue;
            chartProperties.origin = origin;
            chartProperties.overlap = overlap;
            chartProperties.pieOffset = pieOffset;

            return chartProperties;
        }

        /// <summary>
        /// Appends attributes in a fixed order, each with a leading space, whatever their order in
        /// the source XML. Example: parsing chart:maximum="100" chart:stacked="true" gives back
        /// &lt;style:chart-properties chart:stacked="true" chart:maximum="100"/&gt; because stacked
        /// is checked first.
        /// </summary>
        public override string ToString()
        {
            string properties = "";

            // Flags are written only when true, and always as the literal "true".
            if (displayLabel)
            {
                properties = properties + " chart:display-label=\"" + "true" + "\"";
            }

            if (textOverlap)
            {
                properties = properties + " chart:text-overlap=\"" + "true" + "\"";
            }

            if (lineBreak)
            {
                properties = properties + " chart:line-break=\"" + "true" + "\"";
            }

            // Enumerations are written through OdfEnumConverter.ConvertToString and left out when
            // None.
            if (labelArrangement != LabelArrangement.None)
            {
                properties = properties + " chart:label-arrangement=\"" + OdfEnumConverter.ConvertToString(labelArrangement) + "\"";
            }

             if (scaleText)
            {
                properties = properties + " chart:scale-text=\"" + "true" + "\"";
            }

             if (threeDimensional)
            {
                properties = properties + " chart:three-dimensional=\"" + "true" + "\"";
            }

             if (deep)
            {
                properties = properties + " chart:deep=\"" + "true" + "\"";
            }

             if (autoPosition)
            {
                properties = properties + " chart:auto-position=\"" + "true" + "\"";
            }

             if (logarithmic)
            {
                properties = properties + " chart:logarithmic=\"" + "true" + "\"";
            }

             if (reverseDirection)
            {
                properties = properties + " chart:reverse-direction=\"" + "true" + "\"";
            }

             if (autoSize)
            {
                properties = properties + " chart:auto-size=\"" + "true" + "\"";
            }

             if (axisLabelPosition != AxisLabelPosition.None)
            {
                properties = properties + " chart:axis-label-position=\"" + OdfEnumConverter.ConvertToString(axisLabelPosition) + "\"";
            }

             if (connectBars)
            {
                properties = properties + " chart:connect-bars=\"" + "true" + "\"";
            }

             if (dataLabelNumber != DataLabelNumber.None)
            {
                properties = properties + " chart:data-label-number=\"" + OdfEnumConverter.ConvertToString(dataLabelNumber) + "\"";
            }

             if (dataLabelSymbol)
            {
                properties = properties + " chart:data-label-symbol=\"" + "true" + "\"";
            }

             if (dataLabelText)
            {
                properties = properties + " chart:data-label-text=\"" + "true" + "\"";
            }

             if (vertical)
            {
                properties = properties + " chart:vertical=\"" + "true" + "\"";
            }

             if (visible)
            {
                properties = properties + " chart:visible=\"" + "true" + "\"";
            }

             if (stacked)
            {
                properties = properties + " chart:stacked=\"" + "true" + "\"";
            }

             if (percentage)
            {
                properties = properties + " chart:percentage=\"" + "true" + "\"";
            }

             if (labelPosition != LabelPosition.None)
            {
                properties = properties + " chart:label-position=\"" + OdfEnumConverter.ConvertToString(labelPosition) + "\"";
            }

             if (labelPositionNegative != LabelPosition.None)
            {
                properties = properties + " chart:label-position-negative=\"" + OdfEnumConverter.ConvertToString(labelPositionNegative) + "\"";
            }

             // The strict greater-than test lets zero and negative values through and drops only
             // the MinValue marker; a NaN also fails the comparison and is left out. The invariant
             // culture keeps a dot separator, so 2.5 is written as "2.5".
             if (maximum > Double.MinValue)
            {
                properties = properties + " chart:maximum=\"" + maximum.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (minimum > Double.MinValue)
            {
                properties = properties + " chart:minimum=\"" + minimum.ToString(CultureInfo.InvariantCulture) + "\"";
            }

             if (meanValue)
            {
                properties = properties + " chart:mean-value=\"" + "true" + "\"";
            }

            if (origin > Double.MinValue)
            {
                properties = properties + " chart:origin=\"" + origin.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // Integers follow the same pattern: -1 is written, while int.MinValue is not.
            if (overlap > Int32.MinValue)
            {
                properties = properties + " chart:overlap=\"" + overlap.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (pieOffset > Int32.MinValue)
            {
                properties = properties + " chart:pie-offset=\"" + pieOffset.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // The element is always self-closing, so no child content is written; with nothing set
            // the result is exactly "<style:chart-properties/>".
            return "<style:chart-properties" + properties + "/>";
		}

        /// <summary>
        /// Matches only the exact bare string that ToString returns when nothing is set; any other
        /// text, including one with extra whitespace or a null argument, gives false.
        /// </summary>
        internal static bool IsNullOrEmpty(string text)
        {
            if (text == "<style:chart-properties/>")
            {
                return true;
            }

            return false;
        }   

		/// <summary>
		/// Setting false removes the attribute from ToString output rather than writing a false
		/// value; the other flag properties behave the same way.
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
        /// Assign None to drop chart:label-arrangement from the output.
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
        /// Assign None to drop chart:axis-label-position from the output.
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
        /// Assign None to drop chart:data-label-number from the output.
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
        /// Set separately from LabelPositionNegative; None leaves chart:label-position out.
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

        /// <summary>
        /// Set separately from LabelPosition; None leaves chart:label-position-negative out.
        /// </summary>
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
        /// Assign double.MinValue to clear the setting; any larger value is written. Maximum and
        /// Minimum are stored on their own, with no link between them.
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
        /// Uses the same double.MinValue convention as Maximum.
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
        /// Uses the same double.MinValue convention; zero is a real origin and is written as "0".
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
        /// int.MinValue clears the setting; 0 is a real value and is written as chart:overlap="0".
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
        /// Uses the same int.MinValue convention as Overlap.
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
