using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// The shared items of a pivot cache field: type flags, value ranges and the list of item
    /// values.
    /// </summary>
    public class SharedItems
    {
        private bool containsBlank;
        private bool containsDate;
        private bool containsInteger;
        private bool containsMixedDataTypes;
        private bool containsNonDate;
        private bool containsNumber;
        private bool containsLongText;
        /// <summary>
        /// These two flags default to true, matching how ToString writes them only when false.
        /// </summary>
        private bool containsSemiMixedDataTypes = true;
        private bool containsString = true;
        /// <summary>
        /// -1 means the count attribute was absent; the written count comes from the list size
        /// instead.
        /// </summary>
        private int count = -1;
        /// <summary>
        /// DateTime.MinValue and Double.MinValue mark unset bounds; ToString writes a bound only
        /// when it is greater than these.
        /// </summary>
        private DateTime maximumDateTimeValue = DateTime.MinValue;
        private double maximumNumericValue = Double.MinValue;
        private DateTime minimumDateTimeValue = DateTime.MinValue;
        private double minimumNumericValue = Double.MinValue;

        private IList<ItemValue> values = new List<ItemValue>();

        public SharedItems()
        {

        }

        internal SharedItems(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String endElement = "sharedItems";

            string containsBlankValue = reader.XmlReader.GetAttribute("containsBlank");
            string containsDateValue = reader.XmlReader.GetAttribute("containsDate");
            string containsIntegerValue = reader.XmlReader.GetAttribute("containsInteger");
            string containsMixedTypesValue = reader.XmlReader.GetAttribute("containsMixedTypes");
            string containsNonDateValue = reader.XmlReader.GetAttribute("containsNonDate");
            string containsNumberValue = reader.XmlReader.GetAttribute("containsNumber");
            string containsSemiMixedTypesValue = reader.XmlReader.GetAttribute("containsSemiMixedTypes");
            string containsStringValue = reader.XmlReader.GetAttribute("containsString");
            string countValue = reader.XmlReader.GetAttribute("count");
            string longTextValue = reader.XmlReader.GetAttribute("longText");
            string maxDateValue = reader.XmlReader.GetAttribute("maxDate");
            string maxValueValue = reader.XmlReader.GetAttribute("maxValue");
            string minDateValue = reader.XmlReader.GetAttribute("minDate");
            string minValueValue = reader.XmlReader.GetAttribute("minValue");

            if (containsBlankValue != null && containsBlankValue.Length > 0)
            {
                containsBlank = SpreadsheetEnumUtil.ParseBoolean(containsBlankValue);
            }


            if (containsDateValue != null && containsDateValue.Length > 0)
            {
                containsDate = SpreadsheetEnumUtil.ParseBoolean(containsDateValue);
            }

            if (containsIntegerValue != null && containsIntegerValue.Length > 0)
            {
                containsInteger = SpreadsheetEnumUtil.ParseBoolean(containsIntegerValue);
            }

            if (containsMixedTypesValue != null && containsMixedTypesValue.Length > 0)
            {
                containsMixedDataTypes = SpreadsheetEnumUtil.ParseBoolean(containsMixedTypesValue);
            }

            if (containsNonDateValue != null && containsNonDateValue.Length > 0)
            {
                containsNonDate = SpreadsheetEnumUtil.ParseBoolean(containsNonDateValue);
            }

            if (containsNumberValue != null && containsNumberValue.Length > 0)
            {
                containsNumber = SpreadsheetEnumUtil.ParseBoolean(containsNumberValue);
            }

            if (containsSemiMixedTypesValue != null && containsSemiMixedTypesValue.Length > 0)
            {
                containsSemiMixedDataTypes = SpreadsheetEnumUtil.ParseBoolean(containsSemiMixedTypesValue);
            }

            if (containsStringValue != null && containsStringValue.Length > 0)
            {
                containsString = SpreadsheetEnumUtil.ParseBoolean(containsStringValue);
            }

            if (countValue != null && countValue.Length > 0)
            {
                count = Int32.Parse(countValue);
            }

            if (longTextValue != null && longTextValue.Length > 0)
            {
                containsLongText = SpreadsheetEnumUtil.ParseBoolean(longTextValue);
            }

            if (maxDateValue != null && maxDateValue.Length > 0)
            {
                // Date text is read by Util.ParseDateTime and written back by
                // Util.ToRoundTripDateTimeString.
                maximumDateTimeValue = Util.ParseDateTime(maxDateValue);
            }

            if (maxValueValue != null && maxValueValue.Length > 0)
            {
                // Invariant culture keeps the decimal point fixed, so "1.5" parses the same under
                // any system locale.
                maximumNumericValue = Double.Parse(maxValueValue, CultureInfo.InvariantCulture);
            }

            if (minDateValue != null && minDateValue.Length > 0)
            {
                minimumDateTimeValue = Util.ParseDateTime(minDateValue);
            }

            if (minValueValue != null && minValueValue.Length > 0)
            {
                minimumNumericValue = Double.Parse(minValueValue, CultureInfo.InvariantCulture);
            }
          
            // Each recognised child in the spreadsheet namespace becomes an item, kept in document
            // order; unknown children are skipped.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "b" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    BooleanValue booleanValue = new BooleanValue(reader);
                    values.Add(booleanValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    DateTimeValue dateTimeValue = new DateTimeValue(reader);
                    values.Add(dateTimeValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    ErrorValue errorValue = new ErrorValue(reader);
                    values.Add(errorValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    MissingValue missingValue = new MissingValue(reader);
                    values.Add(missingValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "n" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    NumericValue numericValue = new NumericValue(reader);
                    values.Add(numericValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "s" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    StringValue stringValue = new StringValue(reader);
                    values.Add(stringValue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    SharedItemIndex sharedItemIndex = new SharedItemIndex(reader);
                    values.Add(sharedItemIndex);
                }

                // Stops on the end of sharedItems, or on sharedItems itself when it is
                // self-closing and has no items.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of SharedItems.
        /// <returns>Returns a new copy of SharedItems.</returns>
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

            foreach (ItemValue value in values)
            {
                // Each item is cloned through CloneItemValue so the copy shares no item objects
                // with the original.
                copy.values.Add(value.CloneItemValue());
            }

            return copy;
        }

        public override string ToString()
        {
            String attributes = "";

            // Flags whose default is true are written only as "0", the others only as "1", so
            // defaults are omitted.
            if (!containsSemiMixedDataTypes)
            {
                attributes += " containsSemiMixedTypes=\"0\"";
            }

            if (containsNonDate)
            {
                attributes += " containsNonDate=\"1\"";
            }

            if (containsDate)
            {
                attributes += " containsDate=\"1\"";
            }

            if (!containsString)
            {
                attributes += " containsString=\"0\"";
            }

            if (containsBlank)
            {
                attributes += " containsBlank=\"1\"";
            }

            if (containsMixedDataTypes)
            {
                attributes += " containsMixedTypes=\"1\"";
            }

            if (containsNumber)
            {
                attributes += " containsNumber=\"1\"";
            }

            if (containsInteger)
            {
                attributes += " containsInteger=\"1\"";
            }

            if (minimumNumericValue > Double.MinValue)
            {
                attributes += " minValue=\"" + minimumNumericValue.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (maximumNumericValue > Double.MinValue)
            {
                attributes += " maxValue=\"" + maximumNumericValue.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (minimumDateTimeValue.CompareTo(DateTime.MinValue) > 0)
            {
                attributes += " minDate=\"" + Util.ToRoundTripDateTimeString(minimumDateTimeValue) + "\"";
            }

            if (maximumDateTimeValue.CompareTo(DateTime.MinValue) > 0)
            {
                attributes += " maxDate=\"" + Util.ToRoundTripDateTimeString(maximumDateTimeValue) + "\"";
            }

            // Count is taken from the current list, not the parsed count field; for three items it
            // writes count="3", and none when empty.
            if (values.Count > 0)
            {
                attributes += " count=\"" + values.Count + "\"";
            }

            if (containsLongText)
            {
                attributes += " longText=\"1\"";
            }

            // Always written with a closing tag, also when there are no items.
            String str = "<sharedItems" + attributes + ">";

            for (int i = 0; i < values.Count; i++)
            {
                str += values[i].ToString();
            }

            str += "</sharedItems>";

            return str;
        }
               
        /// <summary>
        /// Gets the list of all items.
        /// </summary>
        public IList<ItemValue> Values
        {
            get { return values; }
        }

        /// <summary>
        /// Gets or sets the blank attribute. The blank attribute indicates that the field is based on a cache field that contains at least one blank item.
        /// </summary>
        public bool ContainsBlank
        {
            get { return containsBlank; }
            set { containsBlank = value; }
        }

        /// <summary>
        /// Gets or sets the date attribute. The date attribute indicates that the field is based on a cache field that contains at least one date item.
        /// </summary>
        public bool ContainsDate
        {
            get { return containsDate; }
            set { containsDate = value; }
        }

        /// <summary>
        /// Gets or sets the integer attribute. The integer attribute indicates that the field is based on a cache field that contains at least one numeric item that has an integer value.
        /// </summary>
        public bool ContainsInteger
        {
            get { return containsInteger; }
            set { containsInteger = value; }
        }

        /// <summary>
        /// Gets or sets the mixed types attribute. The mixed types attribute indicates that the field is based on a cache field that contains more than one data type. If this attribute is omitted, the value shall be assumed to be false.
        /// </summary>
        public bool ContainsMixedDataTypes
        {
            get { return containsMixedDataTypes; }
            set { containsMixedDataTypes = value; }
        }

        /// <summary>
        /// Gets or sets the non date attribute. The non date attribute indicates that the field is based on a cache field that contains at least one non-date item.
        /// </summary>
        public bool ContainsNonDate
        {
            get { return containsNonDate; }
            set { containsNonDate = value; }
        }

        /// <summary>
        /// Gets or sets the number attribute. The number attribute indicates that the field is based on a cache field that contains at least one numeric item.
        /// </summary>
        public bool ContainsNumber
        {
            get { return containsNumber; }
            set { containsNumber = value; }
        }

        /// <summary>
        /// Gets or sets the semi mixed types attribute. The semi mixed types attribute indicates that the field is based on a cache field that contains both numbers and non-numbers.
        /// </summary>
        public bool ContainsSemiMixedDataTypes
        {
            get { return containsSemiMixedDataTypes; }
            set { containsSemiMixedDataTypes = value; }
        }

        /// <summary>
        /// Gets or sets the string attribute. The string attribute indicates that the field is based on a cache field that contains at least one string item.
        /// </summary>
        public bool ContainsString
        {
            get { return containsString; }
            set { containsString = value; }
        }

        /// <summary>
        /// Gets or sets the count attribute. The count attribute indicates the total number of individual child elements of this collection persisted including any duplicates.
        /// </summary>
        public int Count
        {
            // Holds the parsed count only; ToString ignores it and uses the number of items.
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Gets or sets the long text attribute. The contains long text attribute indicates that the field is based on 
        /// a cache field containing at least one string item that has a length of 256 or greater.
        /// </summary>
        public bool ContainsLongText
        {
            get { return containsLongText; }
            set { containsLongText = value; }
        }

        /// <summary>
        /// Gets or sets the maximum date value attribute. The maximum date value attribute indicates that specifies the maximum date in the source data.
        /// </summary>
        public DateTime MaximumDateTimeValue
        {
            get { return maximumDateTimeValue; }
            set { maximumDateTimeValue = value; }
        }

        /// <summary>
        /// Gets or sets the maximum numeric value attribute. The maximum numeric value attribute indicates the maximum numeric value in the source data.
        /// </summary>
        public double MaximumNumericValue
        {
            get { return maximumNumericValue; }
            set { maximumNumericValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum date value attribute. The minimum date value attribute indicates the minimus date in the source data.
        /// </summary>
        public DateTime MinimumDateTimeValue
        {
            get { return minimumDateTimeValue; }
            set { minimumDateTimeValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum numeric value attribute. The minimum numeric value attribute indicates the min numeric value in the source data.
        /// </summary>
        public double MinimumNumericValue
        {
            get { return minimumNumericValue; }
            set { minimumNumericValue = value; }
        }
    }
}
