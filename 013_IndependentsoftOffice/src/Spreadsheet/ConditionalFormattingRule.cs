using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Provides the description of each conditional formatting rule.
	/// </summary>
	public class ConditionalFormattingRule
	{
		/// <summary>
		/// -1 marks an unset dxfId; ToString writes the attribute only when the value is 0 or
		/// greater, so a parsed or assigned 0 is kept.
		/// </summary>
		private int formatID = -1;
		private ConditionalFormatOperator conditionalFormatOperator = ConditionalFormatOperator.None;
		/// <summary>
		/// Priority, rank and stdDev use the same -1 sentinel, and a negative value is never
		/// written back out.
		/// </summary>
		private int priority = -1;
		private int rank = -1;
		private int standardDeviationCount = -1;
		private TimePeriod timePeriod = TimePeriod.None;
		private ConditionalFormatType type = ConditionalFormatType.None;
		private ColorScale colorScale;
		private DataBar dataBar;
		private IconSet iconSet;
		/// <summary>
		/// These flags are written only when true, so an explicit "0" in the source file is dropped
		/// on output and the rule round-trips as if the attribute were absent.
		/// </summary>
		private bool isAboveAverage;
		private bool isBottom;
		private bool isEqualAverage;
		private bool formatRow;
		private bool isTopPercent;
		private bool stopIfTrue;
		private string text;
		private string formula1;
		private string formula2;
		private string formula3;

		/// <summary>
		/// Initializes a new instance of the ConditionalFormattingRule class.
		/// </summary>
		public ConditionalFormattingRule()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the cfRule start element. Attributes are read
		/// first, because the loop below moves the reader past this element.
		/// </summary>
		internal ConditionalFormattingRule(XmlReaderManager reader)
		{
			string localName = "cfRule";
			string value = reader.Reader.GetAttribute("aboveAverage");
			string value2 = reader.Reader.GetAttribute("bottom");
			string value3 = reader.Reader.GetAttribute("dxfId");
			string value4 = reader.Reader.GetAttribute("equalAverage");
			string value5 = reader.Reader.GetAttribute("format");
			string value6 = reader.Reader.GetAttribute("operator");
			string value7 = reader.Reader.GetAttribute("percent");
			string value8 = reader.Reader.GetAttribute("priority");
			string value9 = reader.Reader.GetAttribute("rank");
			string value10 = reader.Reader.GetAttribute("stdDev");
			string value11 = reader.Reader.GetAttribute("stopIfTrue");
			string value12 = reader.Reader.GetAttribute("text");
			string value13 = reader.Reader.GetAttribute("timePeriod");
			string value14 = reader.Reader.GetAttribute("type");

			// Empty attribute values are treated like missing ones and leave the defaults in
			// place. Numeric attributes go through int.Parse with the current culture and throw on
			// non-integer text.
			if (value != null && value.Length > 0)
			{
				isAboveAverage = Util.IsBoolean(value);
			}

			if (value2 != null && value2.Length > 0)
			{
				isBottom = Util.IsBoolean(value2);
			}

			if (value3 != null && value3.Length > 0)
			{
				formatID = int.Parse(value3);
			}

			if (value4 != null && value4.Length > 0)
			{
				isEqualAverage = Util.IsBoolean(value4);
			}

			if (value5 != null && value5.Length > 0)
			{
				formatRow = Util.IsBoolean(value5);
			}

			if (value6 != null && value6.Length > 0)
			{
				conditionalFormatOperator = Util.GetConditionalFormatOperator(value6);
			}

			if (value7 != null && value7.Length > 0)
			{
				isTopPercent = Util.IsBoolean(value7);
			}

			if (value8 != null && value8.Length > 0)
			{
				priority = int.Parse(value8);
			}

			if (value9 != null && value9.Length > 0)
			{
				rank = int.Parse(value9);
			}

			if (value10 != null && value10.Length > 0)
			{
				standardDeviationCount = int.Parse(value10);
			}

			if (value11 != null && value11.Length > 0)
			{
				stopIfTrue = Util.IsBoolean(value11);
			}

			// Text is kept even when empty, unlike the other attributes, so text="" is written
			// back out as text="".
			if (value12 != null)
			{
				text = value12;
			}

			if (value13 != null && value13.Length > 0)
			{
				timePeriod = Util.GetTimePeriod(value13);
			}

			if (value14 != null && value14.Length > 0)
			{
				type = Util.GetConditionalFormattingType(value14);
			}

			// Walks the children until the matching cfRule end tag. A self-closing cfRule ends on
			// the first pass because IsEmptyElement is true there.
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "colorScale" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					colorScale = new ColorScale(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "dataBar" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					dataBar = new DataBar(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "f" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					// Up to three f children fill formula1, formula2 and formula3 in document
					// order. A fourth f is not stored; the loop keeps reading until the end tag.
					if (formula1 == null)
					{
						formula1 = reader.ReadElementContentAsString();
						continue;
					}
					else if (formula2 == null)
					{
						formula2 = reader.ReadElementContentAsString();
						continue;
					}
					else if (formula3 == null)
					{
						formula3 = reader.ReadElementContentAsString();
						continue;
					}
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "iconSet" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					iconSet = new IconSet(reader);
				}

				// This check also runs right after a child constructor returns, so those
				// constructors must leave the reader on their own end tag or empty element, not on
				// cfRule's end.
				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == Namespace.Main && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				// Read() advances to the next node. A stored f element has already been consumed by
				// ReadElementContentAsString, so the loop re-examines the node it left the reader on.
				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>Copy of this instance.</returns>
		public ConditionalFormattingRule Clone()
		{
			// Child objects are cloned so the copy shares no mutable state with the original. The
			// strings and enums are copied by reference or by value.
			ConditionalFormattingRule newConditionalFormattingRule = new ConditionalFormattingRule();

			if (colorScale != null)
			{
				newConditionalFormattingRule.colorScale = colorScale.Clone();
			}

			if (dataBar != null)
			{
				newConditionalFormattingRule.dataBar = dataBar.Clone();
			}

			newConditionalFormattingRule.formula1 = formula1;
			newConditionalFormattingRule.formula2 = formula2;
			newConditionalFormattingRule.formula3 = formula3;

			if (iconSet != null)
			{
				newConditionalFormattingRule.iconSet = iconSet.Clone();
			}

			newConditionalFormattingRule.isAboveAverage = isAboveAverage;
			newConditionalFormattingRule.isBottom = isBottom;
			newConditionalFormattingRule.formatID = formatID;
			newConditionalFormattingRule.isEqualAverage = isEqualAverage;
			newConditionalFormattingRule.formatRow = formatRow;
			newConditionalFormattingRule.conditionalFormatOperator = conditionalFormatOperator;
			newConditionalFormattingRule.isTopPercent = isTopPercent;
			newConditionalFormattingRule.priority = priority;
			newConditionalFormattingRule.rank = rank;
			newConditionalFormattingRule.standardDeviationCount = standardDeviationCount;
			newConditionalFormattingRule.stopIfTrue = stopIfTrue;
			newConditionalFormattingRule.text = text;
			newConditionalFormattingRule.timePeriod = timePeriod;
			newConditionalFormattingRule.type = type;

			return newConditionalFormattingRule;
		}

		/// <summary>
		/// Builds the cfRule element by string concatenation. Attributes come out in a fixed
		/// alphabetical order, and formulas are written before the colorScale, dataBar and iconSet
		/// children regardless of the order they were read in.
		/// </summary>
		public override string ToString()
		{
			string attributeString = "";

			if (isAboveAverage == true)
			{
				attributeString += " aboveAverage=\"1\"";
			}

			if (isBottom == true)
			{
				attributeString += " bottom=\"1\"";
			}

			if (formatID > -1)
			{
				attributeString = attributeString + " dxfId=\"" + formatID.ToString() + "\"";
			}

			if (isEqualAverage == true)
			{
				attributeString += " equalAverage=\"1\"";
			}

			if (formatRow == true)
			{
				attributeString += " format=\"1\"";
			}

			if (conditionalFormatOperator != ConditionalFormatOperator.None)
			{
				attributeString = attributeString + " operator=\"" + Util.GetString(conditionalFormatOperator) + "\"";
			}

			if (isTopPercent == true)
			{
				attributeString += " percent=\"1\"";
			}

			if (priority > -1)
			{
				attributeString = attributeString + " priority=\"" + priority.ToString() + "\"";
			}

			if (rank > -1)
			{
				attributeString = attributeString + " rank=\"" + rank.ToString() + "\"";
			}

			if (standardDeviationCount > -1)
			{
				attributeString = attributeString + " stdDev=\"" + standardDeviationCount.ToString() + "\"";
			}

			if (stopIfTrue == true)
			{
				attributeString += " stopIfTrue=\"1\"";
			}

			if (text != null)
			{
				attributeString = attributeString + " text=\"" + StringHelper.EncodeXml(text) + "\"";
			}

			if (timePeriod != TimePeriod.None)
			{
				attributeString = attributeString + " timePeriod=\"" + Util.GetString(timePeriod) + "\"";
			}

			if (type != ConditionalFormatType.None)
			{
				attributeString = attributeString + " type=\"" + Util.GetString(type) + "\"";
			}

			// The element is always written with a separate end tag, even when it has no children.
			string xml = "<cfRule" + attributeString + ">";

			if (formula1 != null)
			{
				xml = xml + "<f>" + StringHelper.EncodeXml(formula1) + "</f>";
			}

			// Formulas are written independently, so formula2 set while formula1 is null is
			// emitted as the first f and shifts position on the next read.
			if (formula2 != null)
			{
				xml = xml + "<f>" + StringHelper.EncodeXml(formula2) + "</f>";
			}

			if (formula3 != null)
			{
				xml = xml + "<f>" + StringHelper.EncodeXml(formula3) + "</f>";
			}

			if (colorScale != null)
			{
				xml = xml + colorScale.ToString();
			}

			if (dataBar != null)
			{
				xml = xml + dataBar.ToString();
			}

			if (iconSet != null)
			{
				xml = xml + iconSet.ToString();
			}

			xml = xml + "</cfRule>";

			return xml;
		}

		/// <summary>
		/// Gets or sets color scale rules for this conditional formatting rule.
		/// </summary>
		public ColorScale ColorScale
		{
			get { return colorScale; }
			set { colorScale = value; }
		}

		/// <summary>
		/// Provides settings for cell background color, maximum length for data in a cell and minimum and maximum thresholds values.
		/// </summary>
		public DataBar DataBar
		{
			get { return dataBar; }
			set { dataBar = value; }
		}

		/// <summary>
		/// Gets or sets the condition for this formatting rule.
		/// </summary>
		public string Formula1
		{
			get { return formula1; }
			set { formula1 = value; }
		}

		/// <summary>
		/// Gets or sets the condition for this formatting rule.
		/// </summary>
		public string Formula2
		{
			get { return formula2; }
			set { formula2 = value; }
		}

		/// <summary>
		/// Gets or sets the condition for this formatting rule.
		/// </summary>
		public string Formula3
		{
			get { return formula3; }
			set { formula3 = value; }
		}

		/// <summary>
		/// Gets or sets a group of icons where the conditional formatting is active.
		/// </summary>
		public IconSet IconSet
		{
			get { return iconSet; }
			set { iconSet = value; }
		}

		/// <summary>
		/// Gets or sets if this value is above or below the average.
		/// </summary>
		public bool IsAboveAverage
		{
			get { return isAboveAverage; }
			set { isAboveAverage = value; }
		}

		/// <summary>
		/// Gets or sets if this conditional formatting bottom N or bottom % where N is equal to starting rank of this rule.
		/// </summary>
		public bool IsBottom
		{
			get { return isBottom; }
			set { isBottom = value; }
		}

		/// <summary>
		/// Gets or sets the zero based index of the differential format to apply.
		/// </summary>
		public int FormatID
		{
			get { return formatID; }
			set { formatID = value; }
		}

		/// <summary>
		/// Gets or sets if this value is Equal Average.
		/// </summary>
		public bool IsEqualAverage
		{
			get { return isEqualAverage; }
			set { isEqualAverage = value; }
		}

		/// <summary>
		/// Gets or sets if the differential style should affect all elements of the row.
		/// </summary>
		public bool FormatRow
		{
			get { return formatRow; }
			set { formatRow = value; }
		}

		/// <summary>
		/// Gets or sets the comparison operator to use for comparing the testValue to the value of the cell.
		/// </summary>
		public ConditionalFormatOperator ConditionalFormatOperator
		{
			get { return conditionalFormatOperator; }
			set { conditionalFormatOperator = value; }
		}

		/// <summary>
		/// Gets or sets if this value is greater or smaller than the threshold % value.
		/// </summary>
		public bool IsTopPercent
		{
			get { return isTopPercent; }
			set { isTopPercent = value; }
		}

		/// <summary>
		/// Gets or sets the priority of this conditional formatting rule.
		/// </summary>
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// Gets or sets the rank value for this conditional formatting rule.
		/// </summary>
		public int Rank
		{
			get { return rank; }
			set { rank = value; }
		}

		/// <summary>
		/// Gets or sets the number of standard deviations for this conditional formatting rule.
		/// </summary>
		public int StandardDeviationCount
		{
			get { return standardDeviationCount; }
			set { standardDeviationCount = value; }
		}

		/// <summary>
		/// Gets or sets whether if this value exists in the range or not, there should be a stop evaluating rules attached to this conditional formatting rule.
		/// </summary>
		public bool StopIfTrue
		{
			get { return stopIfTrue; }
			set { stopIfTrue = value; }
		}

		/// <summary>
		/// Gets or sets the text for this conditional formatting rule.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Gets or sets the time period for this conditional formatting rule.
		/// </summary>
		public TimePeriod TimePeriod
		{
			get { return timePeriod; }
			set { timePeriod = value; }
		}

		/// <summary>
		/// Gets or sets the conditional formatting type for this rule.
		/// </summary>
		public ConditionalFormatType Type
		{
			get { return type; }
			set { type = value; }
		}
	}
}
