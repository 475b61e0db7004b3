/*
 * Models the sharedItems element of pivot cache data: flags for which kinds of value occur,
 * numeric and date bounds, and an ordered list of typed item values. Parse reads every attribute
 * from the current element, then steps through its children and turns b, d, e, m, n, s and x
 * elements into the matching ItemValue types, keeping document order. ToString writes the element
 * back and leaves out each attribute that still holds its default or sentinel value. Clone copies
 * the scalar fields and clones each item through CloneItemValue.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class SharedItems
	{
		private bool containsBlank;
		private bool containsDate;
		private bool containsInteger;
		private bool containsMixedDataTypes;
		private bool containsNonDate;
		private bool containsNumber;
		/// <summary>
		/// These two flags start true and the rest start false. ToString writes these two only when
		/// they are false and the others only when they are true, so a flag appears only when it
		/// departs from its default.
		/// </summary>
		private bool containsSemiMixedDataTypes = true;
		private bool containsString = true;
		/// <summary>
		/// -1 means the count attribute was absent. ToString does not read this field; it writes
		/// the size of the values list instead.
		/// </summary>
		private int count = -1;
		private bool containsLongText;
		/// <summary>
		/// DateTime.MinValue and Double.MinValue mark an absent bound. ToString writes a bound only
		/// when it is strictly greater, so a bound equal to the sentinel is dropped on output.
		/// </summary>
		private DateTime maximumDateTimeValue = DateTime.MinValue;
		private double maximumNumericValue = Double.MinValue;
		private DateTime minimumDateTimeValue = DateTime.MinValue;
		private double minimumNumericValue = Double.MinValue;
		/// <summary>
		/// Keeps the items in the order they were parsed. Values returns this same list, so edits
		/// made through it show up in ToString and Clone.
		/// </summary>
		private IList<ItemValue> valueList = new List<ItemValue>();

		public SharedItems()
		{
		}

		/// <summary>
		/// The reader must sit on the sharedItems start element. When parsing ends, it rests on
		/// that element's end tag, or on the element itself if it was empty.
		/// </summary>
		internal SharedItems(XReader reader)
		{
			Parse(reader);
        }

		private void Parse(XReader reader)
		{
            string elementName = "sharedItems";

            // All attributes are read before the loop because Read moves the reader onto child
            // nodes, where these lookups would no longer see them.
            string xContainsBlank = reader.XmlReader.GetAttribute("containsBlank");
			string xContainsDate = reader.XmlReader.GetAttribute("containsDate");
			string xContainsInteger = reader.XmlReader.GetAttribute("containsInteger");
			string xContainsMixedDataTypes = reader.XmlReader.GetAttribute("containsMixedTypes");
			string xContainsNonDate = reader.XmlReader.GetAttribute("containsNonDate");
			string xContainsNumber = reader.XmlReader.GetAttribute("containsNumber");
			string xContainsSemiMixedDataTypes = reader.XmlReader.GetAttribute("containsSemiMixedTypes");
			string xContainsString = reader.XmlReader.GetAttribute("containsString");
			string xCount = reader.XmlReader.GetAttribute("count");
			string xContainsLongText = reader.XmlReader.GetAttribute("longText");
			string xMaximumDateTime = reader.XmlReader.GetAttribute("maxDate");
			string xMaximumNumericValue = reader.XmlReader.GetAttribute("maxValue");
			string xMinimumDateTime = reader.XmlReader.GetAttribute("minDate");
			string xMinimumNumericValue = reader.XmlReader.GetAttribute("minValue");

			if (xContainsBlank != null && xContainsBlank.Length > 0)
			{
				this.containsBlank = Util.ConvertToBoolean(xContainsBlank);
			}

			if (xContainsDate != null && xContainsDate.Length > 0)
			{
				this.containsDate = Util.ConvertToBoolean(xContainsDate);
			}

			if (xContainsInteger != null && xContainsInteger.Length > 0)
			{
				this.containsInteger = Util.ConvertToBoolean(xContainsInteger);
			}

			if (xContainsMixedDataTypes != null && xContainsMixedDataTypes.Length > 0)
			{
				this.containsMixedDataTypes = Util.ConvertToBoolean(xContainsMixedDataTypes);
			}

			if (xContainsNonDate != null && xContainsNonDate.Length > 0)
			{
				this.containsNonDate = Util.ConvertToBoolean(xContainsNonDate);
			}

			if (xContainsNumber != null && xContainsNumber.Length > 0)
			{
				this.containsNumber = Util.ConvertToBoolean(xContainsNumber);
			}

			if (xContainsSemiMixedDataTypes != null && xContainsSemiMixedDataTypes.Length > 0)
			{
				this.containsSemiMixedDataTypes = Util.ConvertToBoolean(xContainsSemiMixedDataTypes);
			}

			if (xContainsString != null && xContainsString.Length > 0)
			{
				this.containsString = Util.ConvertToBoolean(xContainsString);
			}

			if (xCount != null && xCount.Length > 0)
			{
				this.count = Int32.Parse(xCount);
			}

			if (xContainsLongText != null && xContainsLongText.Length > 0)
			{
				this.containsLongText = Util.ConvertToBoolean(xContainsLongText);
			}

			if (xMaximumDateTime != null && xMaximumDateTime.Length > 0)
			{
				// Parsing uses the invariant culture, so text in the yyyy-MM-ddTHH:mm:ss form that
				// ToString writes reads back the same value. Malformed text throws.
				this.maximumDateTimeValue = DateTime.Parse(xMaximumDateTime, CultureInfo.InvariantCulture);
			}

			if (xMaximumNumericValue != null && xMaximumNumericValue.Length > 0)
			{
				// With the invariant culture, "1.5" means one and a half whatever the thread
				// culture is.
				this.maximumNumericValue = Double.Parse(xMaximumNumericValue, CultureInfo.InvariantCulture);
			}

			if (xMinimumDateTime != null && xMinimumDateTime.Length > 0)
			{
				this.minimumDateTimeValue = DateTime.Parse(xMinimumDateTime, CultureInfo.InvariantCulture);
			}

			if (xMinimumNumericValue != null && xMinimumNumericValue.Length > 0)
			{
				this.minimumNumericValue = Double.Parse(xMinimumNumericValue, CultureInfo.InvariantCulture);
			}

			// Each item constructor gets the shared reader and may move it. Children with other
			// names are passed over one node at a time.
			while(!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "b" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					BooleanValue item = new BooleanValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					DateTimeValue item = new DateTimeValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					ErrorValue item = new ErrorValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					MissingValue item = new MissingValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "n" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					NumericValue item = new NumericValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "s" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					StringValue item = new StringValue(reader);
					valueList.Add(item);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain)
				{
					SharedItemIndex item = new SharedItemIndex(reader);
					valueList.Add(item);
				}

				// Without this break, an empty sharedItems element has no end tag to stop the
				// loop, and reading would run into the nodes that follow.
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Cloning each item through CloneItemValue keeps the copy and the original from sharing
		/// item objects.
		/// </summary>
		public SharedItems Clone()
		{
			SharedItems copy = new SharedItems();
			copy.containsBlank = containsBlank;
			copy.containsDate = containsDate;
			copy.containsInteger = containsInteger;
			copy.containsMixedDataTypes = containsMixedDataTypes;
			copy.containsNonDate = containsNonDate;
			copy.containsNumber = containsNumber;
			copy.containsSemiMixedDataTypes = containsSemiMixedDataTypes;
			copy.containsString = containsString;
			copy.count = count;
			copy.containsLongText = containsLongText;
			copy.maximumDateTimeValue = maximumDateTimeValue;
			copy.maximumNumericValue = maximumNumericValue;
			copy.minimumDateTimeValue = minimumDateTimeValue;
			copy.minimumNumericValue = minimumNumericValue;

			foreach (ItemValue value in valueList)
			{
				copy.valueList.Add(value.CloneItemValue());
			}

			return copy;
		}

		/// <summary>
		/// The attributes are collected first and then wrapped in the opening tag. The element is
		/// always written with separate start and end tags, even when there are no items.
		/// </summary>
		public override string ToString()
		{
			string value = "";

			if (containsSemiMixedDataTypes == false)
			{
				value += " containsSemiMixedTypes=\"0\"";
			}

			if (containsNonDate == true)
			{
				value += " containsNonDate=\"1\"";
			}

			if (containsDate == true)
			{
				value += " containsDate=\"1\"";
			}

			if (containsString == false)
			{
				value += " containsString=\"0\"";
			}

			if (containsBlank == true)
			{
				value += " containsBlank=\"1\"";
			}
			
			if (containsMixedDataTypes == true)
			{
				value += " containsMixedTypes=\"1\"";
			}

			if (containsNumber == true)
			{
				value += " containsNumber=\"1\"";
			}

			if (containsInteger == true)
			{
				value += " containsInteger=\"1\"";
			}

			// A minimum of 0 is greater than Double.MinValue and is written as minValue="0". An
			// unset minimum is left out.
			if (minimumNumericValue > Double.MinValue)
			{
				value += " minValue=\"" + minimumNumericValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (maximumNumericValue > Double.MinValue)
			{
				value += " maxValue=\"" + maximumNumericValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (minimumDateTimeValue.CompareTo(DateTime.MinValue) > 0)
			{
                // This format has whole-second precision, so any fractional seconds are lost when
                // the value is written.
                value += " minDate=\"" + minimumDateTimeValue.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
			}

			if (maximumDateTimeValue.CompareTo(DateTime.MinValue) > 0)
			{
                value += " maxDate=\"" + maximumDateTimeValue.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
			}

			// With three items this writes count="3", whatever the Count property holds. An empty
			// list writes no count attribute.
			if (valueList.Count > 0)
			{
				value += " count=\"" + valueList.Count + "\"";
			}

			if (containsLongText == true)
			{
				value += " longText=\"1\"";
			}

			string returnValue = "<sharedItems" + value + ">";

			for (int i = 0; i < valueList.Count; i++)
			{
				// Each item's own ToString supplies its child element, in list order.
				returnValue += valueList[i].ToString();
			}

			returnValue += "</sharedItems>";

			return returnValue;
		}

		/// <summary>
		/// There is no setter. Callers change items by editing the returned live list.
		/// </summary>
		public IList<ItemValue> Values
		{
			get
			{
				return valueList;
			}
		}

		public bool ContainsBlank
		{
			get
			{
				return containsBlank;
			}
			set
			{
				containsBlank = value;
			}
		}

		public bool ContainsDate
		{
			get
			{
				return containsDate;
			}
			set
			{
				containsDate = value;
			}
		}

		public bool ContainsInteger
		{
			get
			{
				return containsInteger;
			}
			set
			{
				containsInteger = value;
			}
		}

		public bool ContainsMixedDataTypes
		{
			get
			{
				return containsMixedDataTypes;
			}
			set
			{
				containsMixedDataTypes = value;
			}
		}

		public bool ContainsNonDate
		{
			get
			{
				return containsNonDate;
			}
			set
			{
				containsNonDate = value;
			}
		}

		public bool ContainsNumber
		{
			get
			{
				return containsNumber;
			}
			set
			{
				containsNumber = value;
			}
		}

		public bool ContainsSemiMixedDataTypes
		{
			get
			{
				return containsSemiMixedDataTypes;
			}
			set
			{
				containsSemiMixedDataTypes = value;
			}
		}

		public bool ContainsString
		{
			get
			{
				return containsString;
			}
			set
			{
				containsString = value;
			}
		}

		/// <summary>
		/// Holds the parsed count attribute, or -1. Changing it does not change what ToString
		/// emits.
		/// </summary>
		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		public bool ContainsLongText
		{
			get
			{
				return containsLongText;
			}
			set
			{
				containsLongText = value;
			}
		}

		public DateTime MaximumDateTimeValue
		{
			get
			{
				return maximumDateTimeValue;
			}
			set
			{
				maximumDateTimeValue = value;
			}
		}

		public double MaximumNumericValue
		{
			get
			{
				return maximumNumericValue;
			}
			set
			{
				maximumNumericValue = value;
			}
		}

		public DateTime MinimumDateTimeValue
		{
			get
			{
				return minimumDateTimeValue;
			}
			set
			{
				minimumDateTimeValue = value;
			}
		}

		public double MinimumNumericValue
		{
			get
			{
				return minimumNumericValue;
			}
			set
			{
				minimumNumericValue = value;
			}
		}
	}
}
