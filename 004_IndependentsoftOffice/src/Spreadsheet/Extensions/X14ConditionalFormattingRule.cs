/*
 * Represents one x14 cfRule element: string and nullable attributes, a list of formulas from xm:f
 * children, an optional dataBar, iconSet and dxf format, and the raw XML of any extLst child.
 * Parse reads the attributes, then walks the children. It hands the reader to the nested parsers,
 * each of which leaves it on its own end tag, until the cfRule end tag. Clone deep-copies the
 * nested objects. ToString writes the attributes and children in a fixed order. A null field
 * always means the attribute or child is absent.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Office.Spreadsheet.Styles;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14ConditionalFormattingRule
    {
        public X14ConditionalFormattingRule()
        {
        }

        /// <summary>
        /// The reader must be on the cfRule start tag.
        /// </summary>
        internal X14ConditionalFormattingRule(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The string attributes are stored as read, with null when absent. An attribute
            // present but empty is kept as an empty string, and ToString writes it back as type=""
            // because it checks only for null.
            type = reader.XmlReader.GetAttribute("type");
            string priorityAttribute = reader.XmlReader.GetAttribute("priority");
            string stopIfTrueAttribute = reader.XmlReader.GetAttribute("stopIfTrue");
            string aboveAverageAttribute = reader.XmlReader.GetAttribute("aboveAverage");
            string percentAttribute = reader.XmlReader.GetAttribute("percent");
            string bottomAttribute = reader.XmlReader.GetAttribute("bottom");
            ruleOperator = reader.XmlReader.GetAttribute("operator");
            text = reader.XmlReader.GetAttribute("text");
            timePeriod = reader.XmlReader.GetAttribute("timePeriod");
            id = reader.XmlReader.GetAttribute("id");
            string rankAttribute = reader.XmlReader.GetAttribute("rank");
            string stdDevAttribute = reader.XmlReader.GetAttribute("stdDev");
            string equalAverageAttribute = reader.XmlReader.GetAttribute("equalAverage");
            string activePresentAttribute = reader.XmlReader.GetAttribute("activePresent");

            // Numeric attributes are parsed with the invariant culture, and a missing or empty
            // value leaves the field null. A non-numeric value throws FormatException out of the
            // constructor.
            if (priorityAttribute != null && priorityAttribute.Length > 0)
            {
                priority = int.Parse(priorityAttribute, CultureInfo.InvariantCulture);
            }

            if (stopIfTrueAttribute != null && stopIfTrueAttribute.Length > 0)
            {
                stopIfTrue = SpreadsheetEnumUtil.ParseBoolean(stopIfTrueAttribute);
            }

            if (aboveAverageAttribute != null && aboveAverageAttribute.Length > 0)
            {
                aboveAverage = SpreadsheetEnumUtil.ParseBoolean(aboveAverageAttribute);
            }

            if (percentAttribute != null && percentAttribute.Length > 0)
            {
                percent = SpreadsheetEnumUtil.ParseBoolean(percentAttribute);
            }
            
            if (bottomAttribute != null && bottomAttribute.Length > 0)
            {
                bottom = SpreadsheetEnumUtil.ParseBoolean(bottomAttribute);
            }

            if (rankAttribute != null && rankAttribute.Length > 0)
            {
                rank = int.Parse(rankAttribute, CultureInfo.InvariantCulture);
            }

            if (stdDevAttribute != null && stdDevAttribute.Length > 0)
            {
                // The stdDev attribute is parsed as an integer into standardDeviation, so a
                // fractional value such as 1.5 throws.
                standardDeviation = int.Parse(stdDevAttribute, CultureInfo.InvariantCulture);
            }

            if (equalAverageAttribute != null && equalAverageAttribute.Length > 0)
            {
                equalAverage = SpreadsheetEnumUtil.ParseBoolean(equalAverageAttribute);
            }
            if (activePresentAttribute != null && activePresentAttribute.Length > 0)
            {
                activePresent = SpreadsheetEnumUtil.ParseBoolean(activePresentAttribute);
            }

            // A self-closing cfRule has no children or end tag, so the child loop is skipped.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // Each f child is appended in document order, so a rule with two formulas keeps
                // both in sequence.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    formulas.Add(reader.ReadString());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataBar" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    dataBar = new X14DataBar(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "iconSet" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    iconSet = new X14IconSet(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dxf" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    // Format receives the element name and namespace so it can recognise its own
                    // end; ToString writes it back as x14:dxf.
                    format = new Format(reader, "dxf", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    // ReadOuterXml returns the whole extLst subtree and leaves the reader on the
                    // node after its end tag. The continue skips the Read below, which would
                    // otherwise step over that node, possibly the cfRule end tag itself, and the
                    // loop would then run past this element.
                    extensionListXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // Only the cfRule end tag ends the loop; child end tags fall through to Read.
                if (reader.XmlReader.LocalName == "cfRule" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Nested objects are cloned when present and formulas are copied into the clone's own
        /// list. The strings, including the extLst XML, are shared as they cannot change.
        /// </summary>
        public X14ConditionalFormattingRule Clone()
        {
            X14ConditionalFormattingRule clone = new X14ConditionalFormattingRule();
            clone.type = type;
            clone.id = id;
            clone.priority = priority;
            clone.stopIfTrue = stopIfTrue;
            clone.aboveAverage = aboveAverage;
            clone.percent = percent;
            clone.bottom = bottom;
            clone.ruleOperator = ruleOperator;
            clone.text = text;
            clone.timePeriod = timePeriod;
            clone.rank = rank;
            clone.standardDeviation = standardDeviation;
            clone.equalAverage = equalAverage;
            clone.activePresent = activePresent;
            clone.extensionListXml = extensionListXml;

            foreach (string item in formulas)
            {
                clone.formulas.Add(item);
            }

            if (dataBar != null)
            {
                clone.dataBar = dataBar.Clone();
            }

            if (iconSet != null)
            {
                clone.iconSet = iconSet.Clone();
            }

            if (format != null)
            {
                clone.format = format.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Writes the attributes in a fixed order regardless of input order, with id last. For
        /// example, type "expression", priority 3 and stopIfTrue true give &lt;x14:cfRule
        /// type="expression" priority="3" stopIfTrue="1"&gt;. That tag is followed by each formula
        /// inside xm:f, then dataBar, iconSet, dxf, extLst and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (type != null)
            {
                str += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            // Nullable numbers are written only when set, so priority 0 is still written.
            if (priority != null)
            {
                str += " priority=\"" + priority.Value.ToString() + "\"";
            }

            if (stopIfTrue != null)
            {
                str += " stopIfTrue=\"" + (stopIfTrue.Value == true ? "1" : "0") + "\"";
            }

            if (aboveAverage != null)
            {
                str += " aboveAverage=\"" + (aboveAverage.Value == true ? "1" : "0") + "\"";
            }

            if (percent != null)
            {
                str += " percent=\"" + (percent.Value == true ? "1" : "0") + "\"";
            }

            if (bottom != null)
            {
                str += " bottom=\"" + (bottom.Value == true ? "1" : "0") + "\"";
            }

            if (ruleOperator != null)
            {
                str += " operator=\"" + Util.EncodeEscapeCharacters(ruleOperator) + "\"";
            }

            if (text != null)
            {
                str += " text=\"" + Util.EncodeEscapeCharacters(text) + "\"";
            }

            if (timePeriod != null)
            {
                str += " timePeriod=\"" + Util.EncodeEscapeCharacters(timePeriod) + "\"";
            }

            if (rank != null)
            {
                str += " rank=\"" + rank.Value.ToString() + "\"";
            }

            if (standardDeviation != null)
            {
                str += " stdDev=\"" + standardDeviation.Value.ToString() + "\"";
            }

            if (equalAverage != null)
            {
                str += " equalAverage=\"" + (equalAverage.Value == true ? "1" : "0") + "\"";
            }

            if (activePresent != null)
            {
                str += " activePresent=\"" + (activePresent.Value == true ? "1" : "0") + "\"";
            }
            
            if (id != null)
            {
                str += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            // The x14 and xm prefixes are not declared here; the enclosing conditionalFormatting
            // and conditionalFormattings elements declare them.
            string value = "<x14:cfRule" + str + ">";

            foreach (string item in formulas)
            {
                // Each formula is passed through Util.EncodeEscapeCharacters before being placed
                // inside an xm:f element.
                value += "<xm:f>" + Util.EncodeEscapeCharacters(item) + "</xm:f>";
            }

            if(dataBar != null)
            {
                value += dataBar.ToString();
            }

            if (iconSet != null)
            {
                value += iconSet.ToString();
            }

            if (format != null)
            {
                value += format.ToString("x14:dxf");
            }

            // The extLst XML is appended verbatim without escaping, since it is already markup. An
            // empty string is treated like null.
            if (extensionListXml != null && extensionListXml.Length > 0)
            {
                value += extensionListXml;
            }

            value += "</x14:cfRule>";

            return value;
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public int? Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public bool? StopIfTrue
        {
            get { return stopIfTrue; }
            set { stopIfTrue = value; }
        }

        public bool? AboveAverage
        {
            get { return aboveAverage; }
            set { aboveAverage = value; }
        }

        public bool? Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public bool? Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public string Operator
        {
            get { return ruleOperator; }
            set { ruleOperator = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string TimePeriod
        {
            get { return timePeriod; }
            set { timePeriod = value; }
        }

        public int? Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public int? StandardDeviation
        {
            get { return standardDeviation; }
            set { standardDeviation = value; }
        }

        public bool? EqualAverage
        {
            get { return equalAverage; }
            set { equalAverage = value; }
        }

        public bool? ActivePresent
        {
            get { return activePresent; }
            set { activePresent = value; }
        }

        /// <summary>
        /// No setter, so formulas are changed through this list in place.
        /// </summary>
        public IList<string> Formulas
        {
            get { return formulas; }
        }

        public X14DataBar DataBar
        {
            get { return dataBar; }
            set { dataBar = value; }
        }

        public X14IconSet IconSet
        {
            get { return iconSet; }
            set { iconSet = value; }
        }

        public Format Format
        {
            get { return format; }
            set { format = value; }
        }

        private string type;
        private string id;
        private int? priority;
        private bool? stopIfTrue;
        private bool? aboveAverage;
        private bool? percent;
        private bool? bottom;
        private string ruleOperator;
        private string text;
        private string timePeriod;
        private int? rank;
        private int? standardDeviation;
        private bool? equalAverage;
        private bool? activePresent;
        private X14DataBar dataBar;
        private X14IconSet iconSet;
        private Format format;
        /// <summary>
        /// Starts empty rather than null, so Clone and ToString can iterate it without a check.
        /// </summary>
        private IList<string> formulas = new List<string>();
        /// <summary>
        /// Holds the whole extLst element, tags included, as read by ReadOuterXml; it is null when
        /// the rule has none.
        /// </summary>
        private string extensionListXml;
    }
}
