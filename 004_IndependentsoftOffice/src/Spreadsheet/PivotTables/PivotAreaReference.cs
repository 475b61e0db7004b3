/*
 * Describes one <reference> inside a pivot area: a field index, an optional count, selection and
 * positioning flags, one flag per subtotal function, and an ordered list of SharedItemIndex
 * entries read from its <x> children. The internal reader constructor fills the fields from
 * attributes, then builds each <x> child through the SharedItemIndex reader constructor until the
 * closing tag. ToString rebuilds the element with only non-default attributes, and Clone copies
 * the item list along with every flag. PivotArea in this namespace creates, clones and writes
 * these objects as part of its references block.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotAreaReference
    {
        /// <summary>
        /// Exposed as-is through Items; entries keep their XML order and are written back in that
        /// order.
        /// </summary>
        private IList<SharedItemIndex> items = new List<SharedItemIndex>();
        private bool averageSubtotal = false;
        private bool positionalReference = false;
        /// <summary>
        /// -1 means the count attribute was absent. Parse stores the attribute as given without
        /// comparing it with the number of x children, and ToString writes count from this field,
        /// not from items.Count.
        /// </summary>
        private int count = -1;
        private bool countASubtotal = false;
        private bool countSubtotal = false;
        private bool defaultSubtotal = false;
        /// <summary>
        /// Field index held as a long with -1 meaning unset; ToString writes it only when it is 0
        /// or more, so any negative value is dropped.
        /// </summary>
        private long fieldIndex = -1;
        private bool maxSubtotal = false;
        private bool minSubtotal = false;
        private bool productSubtotal = false;
        private bool relativeReference = false;
        /// <summary>
        /// Defaults to true, unlike every other flag, so ToString writes selected="0" only when it
        /// has been turned off and never writes selected="1".
        /// </summary>
        private bool isSelected = true;
        private bool standardDeviationPopulationSubtotal = false;
        private bool standardDeviationSubtotal = false;
        private bool sumSubtotal = false;
        private bool variancePopulationSubtotal = false;
        private bool varianceSubtotal = false;

        public PivotAreaReference()
        {
        }

        /// <summary>
        /// The reader must be on the &lt;reference&gt; start tag; afterwards it rests on
        /// &lt;/reference&gt; or on the empty &lt;reference/&gt;.
        /// </summary>
        internal PivotAreaReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementLocalName = "reference";

            string averageSubtotal_string = reader.XmlReader.GetAttribute("avgSubtotal");
            string positionalReference_string = reader.XmlReader.GetAttribute("byPosition");
            string count_string = reader.XmlReader.GetAttribute("count");
            string countASubtotal_string = reader.XmlReader.GetAttribute("countASubtotal");
            string countSubtotal_string = reader.XmlReader.GetAttribute("countSubtotal");
            string defaultSubtotal_string = reader.XmlReader.GetAttribute("defaultSubtotal");
            string fieldIndex_string = reader.XmlReader.GetAttribute("field");
            string maxSubtotal_string = reader.XmlReader.GetAttribute("maxSubtotal");
            string minSubtotal_string = reader.XmlReader.GetAttribute("minSubtotal");
            string productSubtotal_string = reader.XmlReader.GetAttribute("productSubtotal");
            string relativeReference_string = reader.XmlReader.GetAttribute("relative");
            string isSelected_string = reader.XmlReader.GetAttribute("selected");
            string standardDeviationPopulationSubtotal_string = reader.XmlReader.GetAttribute("stdDevPSubtotal");
            string standardDeviationSubtotal_string = reader.XmlReader.GetAttribute("stdDevSubtotal");
            string sumSubtotal_string = reader.XmlReader.GetAttribute("sumSubtotal");
            string variancePopulationSubtotal_string = reader.XmlReader.GetAttribute("varPSubtotal");
            string varianceSubtotal_string = reader.XmlReader.GetAttribute("varSubtotal");

            // Each attribute is optional; an absent or empty string keeps the field initializer's
            // value, which for selected means true.
            if (averageSubtotal_string != null && averageSubtotal_string.Length > 0)
            {
                averageSubtotal = SpreadsheetEnumUtil.ParseBoolean(averageSubtotal_string);
            }

            if (positionalReference_string != null && positionalReference_string.Length > 0)
            {
                positionalReference = SpreadsheetEnumUtil.ParseBoolean(positionalReference_string);
            }

            // When count or field is present, it must be an integer in range for its type,
            // otherwise Parse throws and the object is left partly filled.
            if (count_string != null && count_string.Length > 0)
            {
                count = int.Parse(count_string);
            }

            if (countASubtotal_string != null && countASubtotal_string.Length > 0)
            {
                countASubtotal = SpreadsheetEnumUtil.ParseBoolean(countASubtotal_string);
            }

            if (countSubtotal_string != null && countSubtotal_string.Length > 0)
            {
                countSubtotal = SpreadsheetEnumUtil.ParseBoolean(countSubtotal_string);
            }

            if (defaultSubtotal_string != null && defaultSubtotal_string.Length > 0)
            {
                defaultSubtotal = SpreadsheetEnumUtil.ParseBoolean(defaultSubtotal_string);
            }

            if (fieldIndex_string != null && fieldIndex_string.Length > 0)
            {
                fieldIndex = long.Parse(fieldIndex_string);
            }

            if (maxSubtotal_string != null && maxSubtotal_string.Length > 0)
            {
                maxSubtotal = SpreadsheetEnumUtil.ParseBoolean(maxSubtotal_string);
            }

            if (minSubtotal_string != null && minSubtotal_string.Length > 0)
            {
                minSubtotal = SpreadsheetEnumUtil.ParseBoolean(minSubtotal_string);
            }

            if (productSubtotal_string != null && productSubtotal_string.Length > 0)
            {
                productSubtotal = SpreadsheetEnumUtil.ParseBoolean(productSubtotal_string);
            }

            if (relativeReference_string != null && relativeReference_string.Length > 0)
            {
                relativeReference = SpreadsheetEnumUtil.ParseBoolean(relativeReference_string);
            }

            if (isSelected_string != null && isSelected_string.Length > 0)
            {
                isSelected = SpreadsheetEnumUtil.ParseBoolean(isSelected_string);
            }

            if (standardDeviationPopulationSubtotal_string != null && standardDeviationPopulationSubtotal_string.Length > 0)
            {
                standardDeviationPopulationSubtotal = SpreadsheetEnumUtil.ParseBoolean(standardDeviationPopulationSubtotal_string);
            }

            if (standardDeviationSubtotal_string != null && standardDeviationSubtotal_string.Length > 0)
            {
                standardDeviationSubtotal = SpreadsheetEnumUtil.ParseBoolean(standardDeviationSubtotal_string);
            }

            if (sumSubtotal_string != null && sumSubtotal_string.Length > 0)
            {
                sumSubtotal = SpreadsheetEnumUtil.ParseBoolean(sumSubtotal_string);
            }

            if (variancePopulationSubtotal_string != null && variancePopulationSubtotal_string.Length > 0)
            {
                variancePopulationSubtotal = SpreadsheetEnumUtil.ParseBoolean(variancePopulationSubtotal_string);
            }

            if (varianceSubtotal_string != null && varianceSubtotal_string.Length > 0)
            {
                varianceSubtotal = SpreadsheetEnumUtil.ParseBoolean(varianceSubtotal_string);
            }

            // Each <x> start tag yields one SharedItemIndex, in document order; an empty
            // <reference/> breaks before any child is read, leaving Items empty.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Built from the reader while it is on the <x> tag; the Read at the bottom of
                    // the loop then moves on to the next node.
                    SharedItemIndex item = new SharedItemIndex(reader);
                    items.Add(item);
                }

                // Stops only on the matching reference end tag or an empty reference start tag in
                // namespace Util.S.
                if (reader.XmlReader.LocalName == elementLocalName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PivotAreaReference Clone()
        {
            // Each item is cloned rather than the same instances being added, so the copy's list
            // can be edited without touching this one.
            PivotAreaReference clone = new PivotAreaReference();

            foreach (SharedItemIndex item in this.items)
            {
                clone.items.Add(item.Clone());
            }

            clone.averageSubtotal = this.averageSubtotal;
            clone.positionalReference = this.positionalReference;
            clone.count = this.count;
            clone.countASubtotal = this.countASubtotal;
            clone.countSubtotal = this.countSubtotal;
            clone.defaultSubtotal = this.defaultSubtotal;
            clone.fieldIndex = this.fieldIndex;
            clone.maxSubtotal = this.maxSubtotal;
            clone.minSubtotal = this.minSubtotal;
            clone.productSubtotal = this.productSubtotal;
            clone.relativeReference = this.relativeReference;
            clone.isSelected = this.isSelected;
            clone.standardDeviationPopulationSubtotal = this.standardDeviationPopulationSubtotal;
            clone.standardDeviationSubtotal = this.standardDeviationSubtotal;
            clone.sumSubtotal = this.sumSubtotal;
            clone.variancePopulationSubtotal = this.variancePopulationSubtotal;
            clone.varianceSubtotal = this.varianceSubtotal;

            return clone;
        }

        public override string ToString()
        {
            // Writes field, count, selected, byPosition and relative first, then the subtotal
            // flags in a fixed order that differs from the parse order. Parse looks each attribute
            // up by name, so the order is not significant when the text is read back.
            string attributes = "";

            if (fieldIndex > -1)
            {
                attributes += " field=\"" + fieldIndex.ToString() + "\"";
            }

            if (count > -1)
            {
                attributes += " count=\"" + count.ToString() + "\"";
            }

            // selected is the only attribute written because a flag is false; a true value relies
            // on the default when read back.
            if (!isSelected)
            {
                attributes += " selected=\"0\"";
            }

            if (positionalReference)
            {
                attributes += " byPosition=\"1\"";
            }

            if (relativeReference)
            {
                attributes += " relative=\"1\"";
            }

            // Every subtotal flag below is written as "1" only when set; false flags are left out,
            // matching their false defaults in Parse.
            if (defaultSubtotal)
            {
                attributes += " defaultSubtotal=\"1\"";
            }

            if (sumSubtotal)
            {
                attributes += " sumSubtotal=\"1\"";
            }

            if (countASubtotal)
            {
                attributes += " countASubtotal=\"1\"";
            }

            if (averageSubtotal)
            {
                attributes += " avgSubtotal=\"1\"";
            }

            if (maxSubtotal)
            {
                attributes += " maxSubtotal=\"1\"";
            }

            if (minSubtotal)
            {
                attributes += " minSubtotal=\"1\"";
            }

            if (productSubtotal)
            {
                attributes += " productSubtotal=\"1\"";
            }

            if (countSubtotal)
            {
                attributes += " countSubtotal=\"1\"";
            }

            if (standardDeviationSubtotal)
            {
                attributes += " stdDevSubtotal=\"1\"";
            }

            if (standardDeviationPopulationSubtotal)
            {
                attributes += " stdDevPSubtotal=\"1\"";
            }

            if (varianceSubtotal)
            {
                attributes += " varSubtotal=\"1\"";
            }

            if (variancePopulationSubtotal)
            {
                attributes += " varPSubtotal=\"1\"";
            }

            // Always written with a separate closing tag. For example, FieldIndex 0, Count 1,
            // SumSubtotal true and one item give <reference field="0" count="1" sumSubtotal="1">,
            // then that item's text, then </reference>.
            string xml = "<reference" + attributes + ">";

            for (int i = 0; i < items.Count; i++)
            {
                xml += items[i].ToString();
            }

            xml += "</reference>";

            return xml;
        }

        public IList<SharedItemIndex> Items
        {
            // No setter; callers add or remove items directly on this list.
            get { return items; }
        }

        public bool AverageSubtotal
        {
            get { return averageSubtotal; }
            set { averageSubtotal = value; }
        }

        public bool PositionalReference
        {
            get { return positionalReference; }
            set { positionalReference = value; }
        }

        public int Count
        {
            // Independent of Items.Count; changing Items does not update it, and -1 means it is
            // left out.
            get { return count; }
            set { count = value; }
        }

        public bool CountASubtotal
        {
            get { return countASubtotal; }
            set { countASubtotal = value; }
        }

        public bool CountSubtotal
        {
            get { return countSubtotal; }
            set { countSubtotal = value; }
        }

        public bool DefaultSubtotal
        {
            get { return defaultSubtotal; }
            set { defaultSubtotal = value; }
        }

        public long FieldIndex
        {
            // -1 when no field attribute was read or set.
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        public bool MaxSubtotal
        {
            get { return maxSubtotal; }
            set { maxSubtotal = value; }
        }

        public bool MinSubtotal
        {
            get { return minSubtotal; }
            set { minSubtotal = value; }
        }

        public bool ProductSubtotal
        {
            get { return productSubtotal; }
            set { productSubtotal = value; }
        }

        public bool RelativeReference
        {
            get { return relativeReference; }
            set { relativeReference = value; }
        }

        public bool IsSelected
        {
            // True unless a selected attribute parsed to false or the property was set to false.
            get { return isSelected; }
            set { isSelected = value; }
        }

        public bool StandardDeviationPopulationSubtotal
        {
            get { return standardDeviationPopulationSubtotal; }
            set { standardDeviationPopulationSubtotal = value; }
        }

        public bool StandardDeviationSubtotal
        {
            get { return standardDeviationSubtotal; }
            set { standardDeviationSubtotal = value; }
        }

        public bool SumSubtotal
        {
            get { return sumSubtotal; }
            set { sumSubtotal = value; }
        }

        public bool VariancePopulationSubtotal
        {
            get { return variancePopulationSubtotal; }
            set { variancePopulationSubtotal = value; }
        }

        public bool VarianceSubtotal
        {
            get { return varianceSubtotal; }
            set { varianceSubtotal = value; }
        }
    }
}
