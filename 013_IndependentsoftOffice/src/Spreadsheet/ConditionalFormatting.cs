/*
 * Groups a set of conditional formatting rules with the cell range they apply to and a pivot flag.
 * Parse reads pivot and sqref from the start tag, then builds a ConditionalFormattingRule for each
 * cfRule child until the conditionalFormatting element ends. ToString writes the attributes and
 * then every rule in list order.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	public class ConditionalFormatting
	{
		private bool pivotTable;
		private string reference;
		private IList<ConditionalFormattingRule> rules = new List<ConditionalFormattingRule>();

        public ConditionalFormatting()
        {
        }

        internal ConditionalFormatting(XmlStreamReader reader)
        {	
            Parse(reader);
        }

        /// <summary>
        /// Entered with the reader on the conditionalFormatting start tag. A self-closing element
        /// ends the loop on the first pass with no rules.
        /// </summary>
        private void Parse(XmlStreamReader reader)
        {
            string pivotTableAttributeValue = reader.XmlTextReader.GetAttribute("pivot");
            string referenceAttributeValue = reader.XmlTextReader.GetAttribute("sqref");

            if (pivotTableAttributeValue != null && pivotTableAttributeValue.Length > 0)
            {
                pivotTable = Utils.ParseBoolean(pivotTableAttributeValue);
            }
            // Only null is tested, so an empty sqref is kept and written back as sqref="".
            if (referenceAttributeValue != null)
            {
                reference = referenceAttributeValue;
            }

            while (true)
            {
                // The rule's constructor reads from this same reader, so the end check below runs
                // on wherever that constructor leaves it.
                if (reader.XmlTextReader.IsStartElement())
                {
                    if(reader.XmlTextReader.LocalName == "cfRule" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                    {
                        ConditionalFormattingRule conditionalFormattingRule = new ConditionalFormattingRule(reader);
                        rules.Add(conditionalFormattingRule);
                    }
                }

                if (reader.XmlTextReader.LocalName == "conditionalFormatting" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                {
                    if (reader.XmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlTextReader.Read();
            }
        }

        /// <summary>
        /// Rules are cloned one by one rather than shared, and the two scalar fields are copied
        /// after them.
        /// </summary>
        public ConditionalFormatting Clone()
        {
            ConditionalFormatting conditionalFormatting = new ConditionalFormatting();

            foreach (ConditionalFormattingRule conditionalFormattingRule in rules)
            {
                conditionalFormatting.rules.Add(conditionalFormattingRule.Clone());
            }

            conditionalFormatting.pivotTable = pivotTable;
            conditionalFormatting.reference = reference;

            return conditionalFormatting;
        }

        /// <summary>
        /// The element always gets an explicit closing tag, even with no rules. With pivot set and
        /// no rules, the output is the open tag carrying pivot="1" and the escaped sqref, followed
        /// at once by the closing tag.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (pivotTable)
            {
                attributes += " pivot=\"1\"";
            }

            if (reference != null)
            {
                attributes = attributes + " sqref=\"" + Utils.Escape(reference) + "\""; 
            }

            string content = "<conditionalFormatting" + attributes + ">";

            for (int i = 0; i < rules.Count; i++)
            {
                content += rules[i].ToString();
            }

            content += "</conditionalFormatting>";

            return content;
        }

        /// <summary>
        /// There is only a getter. Callers add or remove rules on the returned list itself, and
        /// those changes show up in ToString and Clone.
        /// </summary>
        public IList<ConditionalFormattingRule> Rules
        {
            get
            {
                return rules;
            }
        }

		public bool IsPivotTable
		{
			get
			{
				return pivotTable;
			}
			set
			{ 
				pivotTable = value;
			}
		}

		public string Reference
		{
			get
			{
				return reference; 
			}
			set
			{
				reference = value; 
			}
		}
	}
}
