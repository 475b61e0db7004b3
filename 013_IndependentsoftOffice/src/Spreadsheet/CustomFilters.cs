/*
 * Holds up to two CustomFilter criteria and the logical operator that joins them. They can be read
 * from an OoxmlReader or set through the properties. Parse takes the and attribute from the
 * opening element, then walks forward through the reader, filling first and then second from each
 * customFilter child. ToString writes the children back inside a customFilters element. Clone
 * deep-copies both filters.
 */
namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents list of filter criteria.
	/// </summary>
	public class CustomFilters
	{
		private CustomFilter first;
        private CustomFilter second;
		/// <summary>
		/// The default is Or. Parse switches it to And only when the and attribute is present,
		/// non-empty and not judged false by Utils.IsFalse.
		/// </summary>
		private LogicalOperator logicalOperator = LogicalOperator.Or;

        /// <summary>
        /// Default constructor. 
        /// </summary>
		public CustomFilters()
		{
		}

		/// <summary>
		/// The reader must be positioned on the customFilters start tag, because Parse reads its
		/// attributes before it advances. On return, the reader rests on the closing tag, or on the
		/// element itself if that element is empty.
		/// </summary>
		internal CustomFilters(OoxmlReader xmlTextReader)
        {
			Parse(xmlTextReader);
        }

        private void Parse(OoxmlReader xmlTextReader)
        {
            string startTagName = "customFilters";

            // This is read before the loop, since each Read moves the reader away from the element
            // that carries the attribute.
            string andValue = xmlTextReader.GetAttribute("and");

            if (andValue != null && andValue.Length > 0)
            {
                if (! Utils.IsFalse(andValue))
                {
                    logicalOperator = LogicalOperator.And;
                }
            }

            while (true)
            {
                string localName = xmlTextReader.GetLocalName();

                if (xmlTextReader.IsStartElement())
                {
                    if (localName == "customFilter" && xmlTextReader.IsNamespaceUri(OpenXmlNamespaces.SpreadsheetML))
                    {
                        string filterOperatorValue = xmlTextReader.GetAttribute("operator");
                        string valueValue = xmlTextReader.GetAttribute("val");

                        // The first customFilter child fills first. Every later one creates a new
                        // second, so with three children the third replaces the second.
                        if (first == null)
                        {
                            first = new CustomFilter();

                            // An absent or empty operator attribute leaves the operator at None.
                            if(filterOperatorValue != null && filterOperatorValue.Length > 0)
                            {
                                first.FilterOperator = Utils.ParseFilterOperator(filterOperatorValue);
                            }

                            if(valueValue != null)
                            {
                                first.Value = valueValue;
                            }
                        }
                        else
                        {
                            second = new CustomFilter();

                            if(filterOperatorValue != null && filterOperatorValue.Length > 0)
                            {
                                second.FilterOperator = Utils.ParseFilterOperator(filterOperatorValue);
                            }

                            if(valueValue != null)
                            {
                                second.Value = valueValue;
                            }
                        }
                    }
                }

                // The loop stops at the matching end tag, or right away when the opening element
                // is self-closing (<customFilters/>). In that case no children are read.
                if (localName == startTagName && xmlTextReader.IsNamespaceUri(OpenXmlNamespaces.SpreadsheetML))
                {
                    if (xmlTextReader.IsEndElement(startTagName))
                    {
                        break;
                    }

                    if (xmlTextReader.IsEmptyElement())
                    {
                        break;
                    }
                }

                // This advances to the next node. Without it, the loop would examine the same node
                // forever.
                xmlTextReader.Read();
            }
        }

		/// <summary>
		/// Each filter is copied through CustomFilter.Clone rather than shared, so changing the
		/// clone's filters leaves this instance unchanged.
		/// </summary>
		public CustomFilters Clone()
		{
			CustomFilters clone = new CustomFilters();

			if(first != null)
			{
                clone.first = first.Clone();
			}

			if (second != null)
			{
                clone.second = second.Clone();
			}

			clone.logicalOperator = this.logicalOperator;

			return clone;
		}

		/// <summary>
		/// First filter.
		/// </summary>
        public CustomFilter First
		{
			get
			{
				return first;
			}
			set
			{
				first = value;
			}
		}

		/// <summary>
		/// Second filter.
		/// </summary>
        public CustomFilter Second
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		/// <summary>
		/// LogicalOperator enum that defines how to use the first and second custom filter.
		/// </summary>
		public LogicalOperator LogicalOperator
		{
			get
			{
				return logicalOperator;
			}
			set
			{
				logicalOperator = value;
			}
		}
       
        public override string ToString()
        {
            string attributes = "";

			// The and attribute only matters when two criteria exist, so it is written only then.
			// For example, And with both filters set gives and="1", and Or gives and="0".
			if (first != null && second != null)
			{
				if(logicalOperator == LogicalOperator.And)
				{
					attributes += " and=\"1\"";
				}
				else
				{
					attributes += " and=\"0\"";
				}
			}

			string output = "<customFilters" + attributes + ">";

			if (first != null)
			{
                // String concatenation calls CustomFilter.ToString, so each filter is emitted as
                // its own customFilter element, in first-then-second order.
                output = output + first;
			}
			if (second != null)
			{
                output = output + second;
			}
			
			output = output + "</customFilters>";

			return output;
        }
    }
}
