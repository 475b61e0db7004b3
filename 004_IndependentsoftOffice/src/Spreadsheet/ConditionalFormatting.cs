/*
 * Holds a worksheet's conditional formatting. A ConditionalFormatting groups the rules for one
 * sqref reference, and each ConditionalFormattingRule carries its comparison settings, up to three
 * formulas and an optional color scale, data bar or icon set. ConditionalFormatValueObject
 * describes one threshold written as cfvo. Parsing is recursive descent on one shared
 * InternalXmlReader: the group's Parse builds a rule for each cfRule child, and each rule consumes
 * its own subtree up to its closing tag before control returns. ToString nests the children's
 * output by string concatenation, and Clone deep-copies the child objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class ConditionalFormatting
	{
		/// <summary>
		/// Written as pivot="1" only when true; false and absent look the same on output.
		/// </summary>
		private bool isPivotTable;
        /// <summary>
        /// Raw sqref text, kept as read. Only null drops it from the output; an empty string still
        /// writes sqref="".
        /// </summary>
        private string reference;
        /// <summary>
        /// Text returned by Util.GetExtraNamespacedAttributes, kept as is and appended unchanged
        /// after the known attributes in ToString; it starts empty, so a new instance adds nothing.
        /// </summary>
        private string extraAttributes = "";
        /// <summary>
        /// Returned directly by Rules, so callers add or remove rules through this list; ToString
        /// writes them in list order.
        /// </summary>
        private IList<ConditionalFormattingRule> rules = new List<ConditionalFormattingRule>();

        #region Constructors

        public ConditionalFormatting()
		{
		}

		internal ConditionalFormatting(InternalXmlReader reader)
		{
			Parse(reader);
		}

        #endregion

		#region Methods

		/// <summary>
		/// The attributes must be read first, while the reader is still on the
		/// conditionalFormatting start tag.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string s = "conditionalFormatting";
			
			string isPivotTableString = reader.XmlReader.GetAttribute("pivot");
			string referenceString = reader.XmlReader.GetAttribute("sqref");
            extraAttributes = Util.GetExtraNamespacedAttributes(reader.XmlReader);

			if(isPivotTableString != null && isPivotTableString.Length > 0)
			{
                this.isPivotTable = SpreadsheetEnumUtil.ParseBoolean(isPivotTableString);
			}

            if (referenceString != null)
            {
                this.reference = referenceString;
            }

			// Each cfRule start tag goes to a new rule whose constructor reads through to that
			// rule's own end. The end check below then sees the cfRule tag rather than this
			// element's, and the loop reads on. For <conditionalFormatting
			// sqref="A1"><cfRule/></conditionalFormatting>, one rule is added and the loop stops
			// on the closing conditionalFormatting tag.
			while(true)
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfRule" && reader.XmlReader.NamespaceURI == Util.S)
				{
					ConditionalFormattingRule rule = new ConditionalFormattingRule(reader);
					rules.Add(rule);
				}

				if(reader.XmlReader.LocalName == s && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Rules are cloned one by one, so editing the copy's rules leaves the source untouched;
        /// string fields are shared, which is harmless because strings are immutable.
        /// </summary>
        public ConditionalFormatting Clone()
        {
            ConditionalFormatting conditionalFormatting = new ConditionalFormatting();

            foreach (ConditionalFormattingRule rule in this.rules)
            {
                conditionalFormatting.rules.Add(rule.Clone());
            }

            conditionalFormatting.isPivotTable = this.isPivotTable;
            conditionalFormatting.reference = this.reference;
            conditionalFormatting.extraAttributes = this.extraAttributes;

            return conditionalFormatting;
        }

        /// <summary>
        /// Always writes both an opening and a closing tag, so an instance with no rules still
        /// gives &lt;conditionalFormatting ...&gt;&lt;/conditionalFormatting&gt;. The reference
        /// goes through Util.EncodeEscapeCharacters before it is quoted.
        /// </summary>
        public override string ToString()
        {
            string atributes = "";
            string result = "";
            
            if (isPivotTable == true)
            {
                atributes += " pivot=\"1\"";
            }

            if (reference != null)
            {
                atributes += " sqref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            atributes += extraAttributes;

            result = "<conditionalFormatting" + atributes + ">";

            for (int i = 0; i < rules.Count; i++)
            {
                result += rules[i].ToString();
            }

            result += "</conditionalFormatting>";
                        
            return result;
        }

		#endregion

        #region Properties

        public IList<ConditionalFormattingRule> Rules
        {
            get { return rules; }
        }
	
        public bool IsPivotTable
        {
            get { return isPivotTable; }
            set { isPivotTable = value; }
        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        #endregion
    }

	/// <summary>
	/// One cfRule element: its attributes, up to three formula texts, optional color scale, data
	/// bar and icon set objects, and any extLst subtree kept as raw XML.
	/// </summary>
	public class ConditionalFormattingRule
	{
        private ColorScale colorScale;
        private DataBar dataBar;
        private string extensionListXml;
        private string formula1;
        private string formula2;
        private string formula3;
        private string text;
        /// <summary>
        /// As in Column, nullable flags keep an explicit 0 apart from absence, and ToString writes
        /// 1 or 0 only when a value is set.
        /// </summary>
        private bool? isAboveAverage;
		private bool? isBottom;
		private bool? isEqualAverage;
		private bool? formatRow;
		private bool? isTopPercent;
		private bool? stopIfTrue;
		/// <summary>
		/// None marks absence for both enums and suppresses the attribute; other values are turned
		/// into attribute text by SpreadsheetEnumUtil.
		/// </summary>
		private ConditionalFormatOperator formatOperator = ConditionalFormatOperator.None;
		private ConditionalFormatType type = ConditionalFormatType.None;
		private IconSet iconSet;
		/// <summary>
		/// For formatID, priority and rank, -1 means absent and any value from 0 upward is written.
		/// </summary>
		private int formatID = -1;
		private int priority = -1;
		private int rank = -1;
        /// <summary>
        /// int.MinValue marks absence here, so every other value, including -1 and other negatives,
        /// is written as stdDev.
        /// </summary>
        private int standardDeviationCount = int.MinValue;
        private TimePeriod timePeriod = TimePeriod.None;
        private string extraAttributes = "";

        #region Constructors

        public ConditionalFormattingRule()
		{
		}

        internal ConditionalFormattingRule(InternalXmlReader reader)
		{
			Parse(reader);
		}

        #endregion

        #region Methods

        /// <summary>
        /// A missing or empty attribute leaves its field at the default. The exception is text,
        /// which is kept even when empty, so text="" survives a round trip.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{
			string s = "cfRule";
			
			string isAboveAverageString = reader.XmlReader.GetAttribute("aboveAverage");
            string isBottomString = reader.XmlReader.GetAttribute("bottom");
            string formatIDString = reader.XmlReader.GetAttribute("dxfId");
            string isEqualAverageString = reader.XmlReader.GetAttribute("equalAverage");
			string formatRowString = reader.XmlReader.GetAttribute("formatRow");
			string operatorString = reader.XmlReader.GetAttribute("operator");
            string isTopPercentString = reader.XmlReader.GetAttribute("percent");
            string priorityString = reader.XmlReader.GetAttribute("priority");
			string rankString = reader.XmlReader.GetAttribute("rank");
            string standardDeviationCountString = reader.XmlReader.GetAttribute("stdDev");
			string stopIfTrueString = reader.XmlReader.GetAttribute("stopIfTrue");
            string textString = reader.XmlReader.GetAttribute("text");
            string timePeriodString = reader.XmlReader.GetAttribute("timePeriod");
			string typeString = reader.XmlReader.GetAttribute("type");
            extraAttributes = Util.GetExtraNamespacedAttributes(reader.XmlReader);

            if (isAboveAverageString != null && isAboveAverageString.Length > 0)
			{
				this.isAboveAverage = SpreadsheetEnumUtil.ParseBoolean(isAboveAverageString);

			}

            if (isBottomString != null && isBottomString.Length > 0)
            {
                this.isBottom = SpreadsheetEnumUtil.ParseBoolean(isBottomString);
            }

            if (formatIDString != null && formatIDString.Length > 0)
			{
                this.formatID = int.Parse(formatIDString);
			}

            if (isEqualAverageString != null && isEqualAverageString.Length > 0)
            {
                this.isEqualAverage = SpreadsheetEnumUtil.ParseBoolean(isEqualAverageString);
            }

            if (formatRowString != null && formatRowString.Length > 0)
			{
				this.formatRow = SpreadsheetEnumUtil.ParseBoolean(formatRowString);
			}

			if(operatorString != null && operatorString.Length > 0)
			{
                this.formatOperator = SpreadsheetEnumUtil.ParseConditionalFormatOperator(operatorString);
			}

            if (isTopPercentString != null && isTopPercentString.Length > 0)
			{
                this.isTopPercent = SpreadsheetEnumUtil.ParseBoolean(isTopPercentString);
			}

			if(priorityString != null && priorityString.Length > 0)
			{
				this.priority = int.Parse(priorityString);
			}

			if(rankString != null && rankString.Length > 0)
			{
				this.rank = int.Parse(rankString);
			}
            
            if (standardDeviationCountString != null && standardDeviationCountString.Length > 0)
            {
                this.standardDeviationCount = int.Parse(standardDeviationCountString);
            }

			if(stopIfTrueString != null && stopIfTrueString.Length > 0)
			{
                this.stopIfTrue = SpreadsheetEnumUtil.ParseBoolean(stopIfTrueString);
			}

            if (textString != null)
            {
                this.text = textString;
            }

            if (timePeriodString != null && timePeriodString.Length > 0)
            {
                this.timePeriod = SpreadsheetEnumUtil.ParseTimePeriod(timePeriodString);
            }

            if (typeString != null && typeString.Length > 0)
            {
                this.type = SpreadsheetEnumUtil.ParseConditionalFormatType(typeString);
            }

			// Each known child start tag is handed to its parser, which consumes that child; any
			// other node is just read past until the closing cfRule tag is reached.
			while(true)
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "colorScale" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    this.colorScale = new ColorScale(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataBar" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    this.dataBar = new DataBar(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formula" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Formula elements fill formula1, then formula2, then formula3 in document
                    // order, with the text taken from reader.ReadString. A fourth or later formula
                    // finds every slot taken and is not stored.
                    if (formula1 == null)
                    {
                        this.formula1 = reader.ReadString();
                    }
                    else if (formula2 == null)
                    {
                        this.formula2 = reader.ReadString();
                    }
                    else if (formula3 == null)
                    {
                        this.formula3 = reader.ReadString();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "iconSet" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    this.iconSet = new IconSet(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
				{
                    // ReadOuterXml returns the whole extLst subtree as text and leaves the reader
                    // on the node after it. That is why the loop skips its own Read through
                    // continue: an extra Read would step over that next node, which may be the
                    // closing cfRule tag.
                    this.extensionListXml = reader.XmlReader.ReadOuterXml();
                    continue;
				}

				// Same end test as in the other parsers: a closing cfRule tag, or the start tag
				// itself when it is self-closing.
				if(reader.XmlReader.LocalName == s && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Child objects are cloned only when present, so null stays null; the extension list is
        /// copied as its XML string.
        /// </summary>
        public ConditionalFormattingRule Clone()
        {
            ConditionalFormattingRule conditionalFormattingRule = new ConditionalFormattingRule();

            if (colorScale != null)
            {
                conditionalFormattingRule.colorScale = this.colorScale.Clone();
            }

            if (dataBar != null)
            {
                conditionalFormattingRule.dataBar = this.dataBar.Clone();
            }

            conditionalFormattingRule.formula1 = this.formula1;
            conditionalFormattingRule.formula2 = this.formula2;
            conditionalFormattingRule.formula3 = this.formula3;

            if (iconSet != null)
            {
                conditionalFormattingRule.iconSet = this.iconSet.Clone();
            }

            conditionalFormattingRule.isAboveAverage = this.isAboveAverage;
            conditionalFormattingRule.isBottom = this.isBottom;
            conditionalFormattingRule.formatID = this.formatID;
            conditionalFormattingRule.isEqualAverage = this.isEqualAverage;
            conditionalFormattingRule.formatRow = this.formatRow;
            conditionalFormattingRule.formatOperator = this.formatOperator;
            conditionalFormattingRule.isTopPercent = this.isTopPercent;
            conditionalFormattingRule.priority = this.priority;
            conditionalFormattingRule.rank = this.rank;
            conditionalFormattingRule.standardDeviationCount = this.standardDeviationCount;
            conditionalFormattingRule.stopIfTrue = this.stopIfTrue;
            conditionalFormattingRule.text = this.text;
            conditionalFormattingRule.timePeriod = this.timePeriod;
            conditionalFormattingRule.type = this.type;
            conditionalFormattingRule.extraAttributes = this.extraAttributes;
            conditionalFormattingRule.extensionListXml = this.extensionListXml;

            return conditionalFormattingRule;
        }

        /// <summary>
        /// Attributes appear in a fixed order with extraAttributes last. The children follow in
        /// this order: formulas by slot, then the color scale, data bar, icon set and finally the
        /// stored extLst XML, unchanged. With dxfId 0, priority 2 and only formula1 set, the output
        /// is &lt;cfRule dxfId="0" priority="2"&gt;&lt;formula&gt;…&lt;/formula&gt;&lt;/cfRule&gt;,
        /// where the formula text is passed through Util.EncodeEscapeCharacters.
        /// </summary>
        public override string ToString()
        {
            string atributes = "";
            
            if (isAboveAverage != null)
            {
                atributes += " aboveAverage=\"" + (isAboveAverage == true ? "1" : "0") + "\"";
            }

            if (isBottom != null)
            {
                atributes += " bottom=\"" + (isBottom == true ? "1" : "0") + "\"";
            }

            if (formatID > -1)
            {
                atributes += " dxfId=\"" + formatID.ToString() + "\"";
            }

            if (isEqualAverage != null)
            {
                atributes += " equalAverage=\"" + (isEqualAverage == true ? "1" : "0") + "\"";
            }

            if (formatRow != null)
            {
                atributes += " formatRow=\"" + (formatRow == true ? "1" : "0") + "\"";
            }

            if (formatOperator != ConditionalFormatOperator.None)
            {
                // The overload of ParseConditionalFormatOperator that takes the enum turns it back
                // into attribute text, and the two later enum fields are handled the same way.
                atributes += " operator=\"" + SpreadsheetEnumUtil.ParseConditionalFormatOperator(formatOperator) + "\"";
            }

            if (isTopPercent != null)
            {
                atributes += " percent=\"" + (isTopPercent == true ? "1" : "0") + "\"";
            }

            if (priority > -1)
            {
                atributes += " priority=\"" + priority.ToString() + "\"";
            }

            if (rank > -1)
            {
                atributes += " rank=\"" + rank.ToString() + "\"";
            }

            if (standardDeviationCount != int.MinValue)
            {
                atributes += " stdDev=\"" + standardDeviationCount.ToString() + "\"";
            }

            if (stopIfTrue != null)
            {
                atributes += " stopIfTrue=\"" + (stopIfTrue == true ? "1" : "0") + "\"";
            }

            if (text != null)
            {
                atributes += " text=\"" + Util.EncodeEscapeCharacters(text) + "\"";
            }

            if (timePeriod != TimePeriod.None)
            {
                atributes += " timePeriod=\"" + SpreadsheetEnumUtil.ParseTimePeriod(timePeriod) + "\"";
            }

            if (type != ConditionalFormatType.None)
            {
                atributes += " type=\"" + SpreadsheetEnumUtil.ParseConditionalFormatType(type) + "\"";
            }

            atributes += extraAttributes;

            string result = "<cfRule" + atributes + ">";

            if (formula1 != null)
            {
                result += "<formula>" + Util.EncodeEscapeCharacters(formula1) + "</formula>";
            }
            if (formula2 != null)
            {
                result += "<formula>" + Util.EncodeEscapeCharacters(formula2) + "</formula>";
            }
            if (formula3 != null)
            {
                result += "<formula>" + Util.EncodeEscapeCharacters(formula3) + "</formula>";
            }

            if (colorScale != null)
            {
                result += colorScale.ToString();
            }

            if (dataBar != null)
            {
                result += dataBar.ToString();
            }

            if (iconSet != null)
            {
                result += iconSet.ToString();
            }

            // An empty stored string counts as no extension list.
            if (extensionListXml != null && extensionListXml.Length > 0)
            {
                result += extensionListXml;
            }

            result += "</cfRule>";
                        
            return result;
        }

        #endregion

        #region Properties

        public ColorScale ColorScale
        {
            get { return colorScale; }
            set { colorScale = value; }
        }

        public DataBar DataBar
        {
            get { return dataBar; }
            set { dataBar = value; }
        }

        public string Formula1
        {
            get { return formula1; }
            set { formula1 = value; }
        }

        public string Formula2
        {
            get { return formula2; }
            set { formula2 = value; }
        }

        public string Formula3
        {
            get { return formula3; }
            set { formula3 = value; }
        }

        public IconSet IconSet
        {
            get { return iconSet; }
            set { iconSet = value; }
        }

        /// <summary>
        /// Like the other nullable flags, this reads false when never set.
        /// </summary>
        public bool IsAboveAverage
        {
            get { return isAboveAverage.GetValueOrDefault(); }
            set { isAboveAverage = value; }
        }

        public bool IsBottom
        {
            get { return isBottom.GetValueOrDefault(); }
            set { isBottom = value; }
        }

        public int FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }

        public bool IsEqualAverage
        {
            get { return isEqualAverage.GetValueOrDefault(); }
            set { isEqualAverage = value; }
        }

        public bool FormatRow
        {
            get { return formatRow.GetValueOrDefault(); }
            set { formatRow = value; }
        }

        public ConditionalFormatOperator ConditionalFormatOperator
        {
            get { return formatOperator; }
            set { formatOperator = value; }
        }

        public bool IsTopPercent
        {
            get { return isTopPercent.GetValueOrDefault(); }
            set { isTopPercent = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public int StandardDeviationCount
        {
            get { return standardDeviationCount; }
            set { standardDeviationCount = value; }
        }

        public bool StopIfTrue
        {
            get { return stopIfTrue.GetValueOrDefault(); }
            set { stopIfTrue = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        
        public TimePeriod TimePeriod
        {
            get { return timePeriod; }
            set { timePeriod = value; }
        }
        
        public ConditionalFormatType Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion
    }

	/// <summary>
	/// One cfvo threshold. Nothing here reads it from XML; it is built in code and written by
	/// ToString.
	/// </summary>
	public class ConditionalFormatValueObject
	{
		/// <summary>
		/// Null means gte was never set, which ToString treats as "leave the attribute out".
		/// </summary>
		private bool? isGreaterThanOrEqual;
		private string val;
		private ConditionalFormatValueObjectType type = ConditionalFormatValueObjectType.None;

        #region Constructors

        public ConditionalFormatValueObject()
		{
		}

        #endregion

        #region Methods

        /// <summary>
        /// All fields are value types or strings, so the copy shares no mutable state.
        /// </summary>
        public ConditionalFormatValueObject Clone()
        {
            return new ConditionalFormatValueObject()
             {
                 isGreaterThanOrEqual = isGreaterThanOrEqual,
                 type = type,
                 val = val
             };
        }

        /// <summary>
        /// Writes type, val and gte in that order as a self-closing element; with all fields unset
        /// the result is just &lt;cfvo/&gt;.
        /// </summary>
        public override string ToString()
        {
            string atributes = "";

            if (type != ConditionalFormatValueObjectType.None)
            {
                atributes += " type=\"" + SpreadsheetEnumUtil.ParseConditionalFormatValueObjectType(type) + "\"";
            }

            if (val != null)
            {
                atributes += " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            if (isGreaterThanOrEqual != null)
            {
                atributes += " gte=\"" + (isGreaterThanOrEqual == true ? "1" : "0") + "\"";
            }

            return "<cfvo" + atributes + "/>";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the other flags, an unset gte reads as true here, while ToString still omits it;
        /// setting false writes gte="0".
        /// </summary>
        public bool IsGreaterThanOrEqual
        {
            get { return isGreaterThanOrEqual.GetValueOrDefault(true); }
            set { isGreaterThanOrEqual = value; }
        }
	
		public ConditionalFormatValueObjectType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		public string Value
		{
			get{return val;}
			set{val = value;}
		}

        #endregion
    }
}
