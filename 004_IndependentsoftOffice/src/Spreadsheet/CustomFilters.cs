/*
 * Holds up to two CustomFilter comparisons joined by a logical operator. The internal constructor
 * reads the and attribute and the customFilter children of a customFilters element, filling first
 * and then second. ToString writes them back, and Clone copies each filter that is present.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class CustomFilters
	{
        /// <summary>
        /// Or is the default. Parse switches to And only when the and attribute parses as true, so
        /// and="0" and a missing attribute both give Or.
        /// </summary>
        private LogicalOperator logicalOperator = LogicalOperator.Or;
        private CustomFilter first;
        private CustomFilter second;

		public CustomFilters()
		{
		}

		internal CustomFilters(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string end = "customFilters";

			string andValue = reader.XmlReader.GetAttribute("and");

			if(andValue != null && andValue.Length > 0 && SpreadsheetEnumUtil.ParseBoolean(andValue))
			{
				logicalOperator = LogicalOperator.And;
			}
			
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customFilter" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string operatorValue = reader.XmlReader.GetAttribute("operator");
					string valValue = reader.XmlReader.GetAttribute("val");

					// The first customFilter fills first, and every later one creates a new
					// second, so with three children second holds the third.
					if(first == null)
					{
						first = new CustomFilter();

						if(operatorValue != null && operatorValue.Length > 0)
						{
                            first.FilterOperator = SpreadsheetEnumUtil.ParseFilterOperator(operatorValue);
						}

						// Only null is checked, so an empty val is kept as an empty string.
						if(valValue != null)
						{
                            first.Value = valValue;
						}
					}
					else
					{
						second = new CustomFilter();

						if(operatorValue != null && operatorValue.Length > 0)
						{
                            second.FilterOperator = SpreadsheetEnumUtil.ParseFilterOperator(operatorValue);
						}

						if(valValue != null)
						{
                            second.Value = valValue;
						}
					}
				}

				if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public CustomFilters Clone()
		{
			CustomFilters copy = new CustomFilters();

			if (this.first != null)
			{
				copy.first = this.first.Clone();
			}

			if (this.second != null)
			{
				copy.second = this.second.Clone();
			}

			copy.logicalOperator = this.logicalOperator;

			return copy;
		}

		public override string ToString()
		{
			string text = "";

			// With only one filter the operator has nothing to join, so no and attribute is
			// written. With two filters, And gives and="1" and Or gives and="0".
			if(first != null && second != null)
			{
				if(logicalOperator == LogicalOperator.And)
					text += " and=\"1\"";
				else
					text += " and=\"0\"";
			}
            
            string xml = "<customFilters" + text + ">";
			
			if(first != null)
			{
                xml += first.ToString();
			}
					
			if(second != null)
			{
                xml += second.ToString();
			}
            
            xml += "</customFilters>";
			
			return xml;
		}

        public CustomFilter First
        {
            get { return first; }
            set { first = value; }
        }

        public CustomFilter Second
        {
            get { return second; }
            set { second = value; }
        }

        public LogicalOperator LogicalOperator
        {
            get { return logicalOperator; }
            set { logicalOperator = value; }
        }       
	}
}
