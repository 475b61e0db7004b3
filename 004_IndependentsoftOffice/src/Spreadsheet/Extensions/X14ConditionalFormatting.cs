/*
 * Represents one x14 conditionalFormatting element: an optional pivot flag, an ordered list of
 * rules, and the range text from the xm:sqref child. Parse hands the reader to
 * X14ConditionalFormattingRule for each cfRule child. That parser consumes up to its own end tag,
 * and Parse stops at the conditionalFormatting end tag. ToString declares the xm prefix on this
 * element for the rules' formulas and the sqref. The x14 prefix must be bound by an enclosing
 * element, as X14ConditionalFormattings does.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14ConditionalFormatting
    {
        public X14ConditionalFormatting()
        {

        }

        /// <summary>
        /// The reader must be on the conditionalFormatting start tag.
        /// </summary>
        internal X14ConditionalFormatting(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string pivotAttribute = reader.XmlReader.GetAttribute("pivot");

            if (pivotAttribute != null && pivotAttribute.Length > 0)
            {
                pivot = SpreadsheetEnumUtil.ParseBoolean(pivotAttribute);
            }

            // A self-closing element has no children and no end tag, so without this return the
            // loop would search past the element for an end tag that never comes.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // After a rule is parsed the reader sits on that rule's end tag, and the Read at
                // the bottom of the loop steps past it.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfRule" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    rules.Add(new X14ConditionalFormattingRule(reader));
                }
                else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sqref" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    sequenceOfReferences = reader.ReadString();
                }

                // Only an end tag ends the loop, which is why the self-closing case is handled
                // earlier.
                if (reader.XmlReader.LocalName == "conditionalFormatting" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Rules are cloned one by one, so edits to the copy's rules do not reach the original.
        /// </summary>
        public X14ConditionalFormatting Clone()
        {
            X14ConditionalFormatting clone = new X14ConditionalFormatting();

            clone.pivot = pivot;
            clone.sequenceOfReferences = sequenceOfReferences;

            foreach (X14ConditionalFormattingRule item in rules)
            {
                clone.rules.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Writes the rules in list order, then the sqref, which is written only when it is not
        /// null.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            // A null pivot writes nothing; true writes "1" and false writes "0".
            if (pivot != null)
            {
                str += " pivot=\"" + (pivot.Value == true ? "1" : "0") + "\"";
            }

            string value = "<x14:conditionalFormatting xmlns:xm=\"http://schemas.microsoft.com/office/excel/2006/main\"" + str + ">";

            foreach (X14ConditionalFormattingRule item in rules)
            {
                value += item.ToString();
            }

            if (sequenceOfReferences != null)
            {
                value += "<xm:sqref>" + Util.EncodeEscapeCharacters(sequenceOfReferences) + "</xm:sqref>";
            }

            value += "</x14:conditionalFormatting>";

            return value;
        }

        public bool? Pivot
        {
            get { return pivot; }
            set { pivot = value; }
        }

        public IList<X14ConditionalFormattingRule> Rules
        {
            get { return rules; }
        }

        public string SequenceOfReferences
        {
            get { return sequenceOfReferences; }
            set { sequenceOfReferences = value; }
        }

        private bool? pivot;
        /// <summary>
        /// Exposed through a getter with no setter, so callers add or remove rules on this list in
        /// place.
        /// </summary>
        private IList<X14ConditionalFormattingRule> rules = new List<X14ConditionalFormattingRule>();
        private string sequenceOfReferences;
    }
}
