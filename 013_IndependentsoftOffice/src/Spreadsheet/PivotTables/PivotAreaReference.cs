/*
 * Represents one reference child of a pivot area: the field it points at, a stored count,
 * selection and positional flags, a set of subtotal-kind flags, and a list of SharedItemIndex
 * entries read from x children. The internal constructor reads attributes from an XML reader
 * positioned on a reference start element. It then walks forward, creating a SharedItemIndex for
 * each x element until the reference closes, and leaves the reader on that closing node so the
 * references loop in PivotArea can resume. ToString writes the state back as reference markup,
 * Clone makes a deep copy including the items, and the properties expose the fields with no
 * validation.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotAreaReference
    {
        /// <summary>
        /// All fourteen bool flags follow one pattern. Each defaults to false, is set only from its
        /// matching attribute when that attribute is present and non-empty, and is written by
        /// ToString only when true, so a false flag never appears in the output.
        /// </summary>
        private bool averageSubtotal;
        private bool positionalReference;
        private bool countASubtotal;
        private bool countSubtotal;
        private bool defaultSubtotal;
        private bool maxSubtotal;
        private bool minSubtotal;
        private bool productSubtotal;
        private bool relativeReference;
        private bool sumSubtotal;
        private bool varianceSubtotal;
        private bool standardDeviationSubtotal;
        private bool variancePopulationSubtotal;
        private bool standardDeviationPopulationSubtotal;
        /// <summary>
        /// Filled from x children during parsing and written back in list order by ToString; the
        /// list is exposed live through Items.
        /// </summary>
        private IList<SharedItemIndex> items = new List<SharedItemIndex>();
        /// <summary>
        /// Stored count attribute, -1 when absent. It is kept apart from items.Count: parsing sets
        /// it only from the attribute and ToString writes this stored value, so adding or removing
        /// items does not change it.
        /// </summary>
        private int count = -1;
        /// <summary>
        /// long, unlike the int field index in PivotArea; -1 means no field attribute, and only
        /// values of 0 or more are written.
        /// </summary>
        private long fieldIndex = -1;
        /// <summary>
        /// Defaults to true, the reverse of the other flags. Only a selected attribute changes it
        /// during parsing, and ToString writes selected="0" only when it is false.
        /// </summary>
        private bool isSelected = true;

        /// <summary>
        /// Creates a reference with every flag false except isSelected, count and fieldIndex at -1,
        /// and no items; Clone starts from this state.
        /// </summary>
        public PivotAreaReference()
        {
        }

        /// <summary>
        /// The reader must be on the reference start element; on return it sits on the reference
        /// end element, or on the element itself when it is empty.
        /// </summary>
        internal PivotAreaReference(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Attributes are handled one at a time in the same present-and-non-empty pattern.
            // Their order does not matter, because each one writes a different field.
            string averageSubtotalString = reader.reader.GetAttribute("avgSubtotal");

            if (averageSubtotalString != null && averageSubtotalString.Length > 0)
            {
                averageSubtotal = Util.ParseOnOffBooleanValue(averageSubtotalString);
            }

            string positionalReferenceString = reader.reader.GetAttribute("byPosition");

            if (positionalReferenceString != null && positionalReferenceString.Length > 0)
            {
                positionalReference = Util.ParseOnOffBooleanValue(positionalReferenceString);
            }

            string countString = reader.reader.GetAttribute("count");

            if (countString != null && countString.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException for a non-numeric or
                // out-of-range count, which stops the parse.
                count = int.Parse(countString);
            }

            string countASubtotalString = reader.reader.GetAttribute("countASubtotal");

            if (countASubtotalString != null && countASubtotalString.Length > 0)
            {
                countASubtotal = Util.ParseOnOffBooleanValue(countASubtotalString);
            }

            string countSubtotalString = reader.reader.GetAttribute("countSubtotal");

            if (countSubtotalString != null && countSubtotalString.Length > 0)
            {
                countSubtotal = Util.ParseOnOffBooleanValue(countSubtotalString);
            }

            string defaultSubtotalString = reader.reader.GetAttribute("defaultSubtotal");

            if (defaultSubtotalString != null && defaultSubtotalString.Length > 0)
            {
                defaultSubtotal = Util.ParseOnOffBooleanValue(defaultSubtotalString);
            }

            string fieldIndexString = reader.reader.GetAttribute("field");

            if (fieldIndexString != null && fieldIndexString.Length > 0)
            {
                // long.Parse accepts values up to Int64.MaxValue; bad text throws just as it does
                // for count.
                fieldIndex = long.Parse(fieldIndexString);
            }

            string maxSubtotalString = reader.reader.GetAttribute("maxSubtotal");

            if (maxSubtotalString != null && maxSubtotalString.Length > 0)
            {
                maxSubtotal = Util.ParseOnOffBooleanValue(maxSubtotalString);
            }

            string minSubtotalString = reader.reader.GetAttribute("minSubtotal");

            if (minSubtotalString != null && minSubtotalString.Length > 0)
            {
                minSubtotal = Util.ParseOnOffBooleanValue(minSubtotalString);
            }

            string productSubtotalString = reader.reader.GetAttribute("productSubtotal");

            if (productSubtotalString != null && productSubtotalString.Length > 0)
            {
                productSubtotal = Util.ParseOnOffBooleanValue(productSubtotalString);
            }

            string relativeReferenceString = reader.reader.GetAttribute("relative");

            if (relativeReferenceString != null && relativeReferenceString.Length > 0)
            {
                relativeReference = Util.ParseOnOffBooleanValue(relativeReferenceString);
            }

            string isSelectedString = reader.reader.GetAttribute("selected");

            if (isSelectedString != null && isSelectedString.Length > 0)
            {
                // This is the only place parsing can clear isSelected; when the attribute is
                // missing, the true default stands.
                isSelected = Util.ParseOnOffBooleanValue(isSelectedString);
            }

            string sumSubtotalString = reader.reader.GetAttribute("sumSubtotal");

            if (sumSubtotalString != null && sumSubtotalString.Length > 0)
            {
                sumSubtotal = Util.ParseOnOffBooleanValue(sumSubtotalString);
            }

            string varianceSubtotalString = reader.reader.GetAttribute("varSubtotal");

            if (varianceSubtotalString != null && varianceSubtotalString.Length > 0)
            {
                varianceSubtotal = Util.ParseOnOffBooleanValue(varianceSubtotalString);
            }

            string standardDeviationSubtotalString = reader.reader.GetAttribute("stdDevSubtotal");

            if (standardDeviationSubtotalString != null && standardDeviationSubtotalString.Length > 0)
            {
                standardDeviationSubtotal = Util.ParseOnOffBooleanValue(standardDeviationSubtotalString);
            }

            string variancePopulationSubtotalString = reader.reader.GetAttribute("varPSubtotal");

            if (variancePopulationSubtotalString != null && variancePopulationSubtotalString.Length > 0)
            {
                variancePopulationSubtotal = Util.ParseOnOffBooleanValue(variancePopulationSubtotalString);
            }

            string standardDeviationPopulationSubtotalString = reader.reader.GetAttribute("stdDevPSubtotal");

            if (standardDeviationPopulationSubtotalString != null && standardDeviationPopulationSubtotalString.Length > 0)
            {
                standardDeviationPopulationSubtotal = Util.ParseOnOffBooleanValue(standardDeviationPopulationSubtotalString);
            }

            // Starts on the reference start element. An empty reference is caught by the
            // IsEmptyElement branch on the first pass, before any Read, so the reader never leaves
            // that element.
            while (true)
            {
                if (reader.reader.IsStartElement())
                {
                    // Only x elements in the main namespace become items; any other child is
                    // passed over by the Read at the bottom of the loop.
                    if (reader.reader.LocalName == "x" )
                    {
                        if (reader.reader.NamespaceURI == Namespace.Main)
                        {
                            // SharedItemIndex takes the shared reader, and the loop continues from
                            // wherever that constructor leaves it.
                            SharedItemIndex item = new SharedItemIndex(reader);
                            items.Add(item);
                        }
                    }
                }

                // Breaks on the closing reference tag, so PivotArea sees a node named reference,
                // not references, and keeps scanning for further siblings.
                if (reader.reader.LocalName == "reference" && reader.reader.NamespaceURI == Namespace.Main)
                {
                    if(reader.reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(reader.reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                
                reader.reader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each SharedItemIndex is cloned through its own Clone, and every scalar field,
        /// including the stored count and isSelected, is copied by value.
        /// </summary>
        public PivotAreaReference Clone()
        {
            PivotAreaReference clone = new PivotAreaReference();

            foreach (SharedItemIndex item in items)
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

        /// <summary>
        /// Builds reference markup in a fixed order: field, count, selected, byPosition, relative,
        /// then the subtotal flags. For example, fieldIndex 0, count 1, isSelected false and one
        /// item give &lt;reference field="0" count="1" selected="0"&gt;, then that item's markup
        /// and &lt;/reference&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (fieldIndex > -1)
            {
                attributes = attributes + " field=\"" + fieldIndex.ToString() + "\"";
            }

            if (count > -1)
            {
                attributes = attributes + " count=\"" + count.ToString() + "\"";
            }

            // selected works the opposite way to the other flags: it is omitted when true, its
            // default, and written as 0 only when false.
            if(isSelected == false)
            {
                attributes = attributes + " selected=\"0\"";
            }

            if (positionalReference == true)
            {
                attributes += " byPosition=\"1\"";
            }

            if (relativeReference == true)
            {
                attributes += " relative=\"1\"";
            }

            if (defaultSubtotal == true)
            {
                attributes += " defaultSubtotal=\"1\"";
            }

            if (sumSubtotal == true)
            {
                attributes += " sumSubtotal=\"1\"";
            }

            if (countASubtotal == true)
            {
                attributes += " countASubtotal=\"1\"";
            }

            if (averageSubtotal == true)
            {
                attributes += " avgSubtotal=\"1\"";
            }

            if (maxSubtotal == true)
            {
                attributes += " maxSubtotal=\"1\"";
            }

            if (minSubtotal == true)
            {
                attributes += " minSubtotal=\"1\"";
            }

            if (productSubtotal == true)
            {
                attributes += " productSubtotal=\"1\"";
            }

            if (countSubtotal == true)
            {
                attributes += " countSubtotal=\"1\"";
            }

            if (standardDeviationSubtotal == true)
            {
                attributes += " stdDevSubtotal=\"1\"";
            }

            if (standardDeviationPopulationSubtotal == true)
            {
                attributes += " stdDevPSubtotal=\"1\"";
            }

            if (varianceSubtotal == true)
            {
                attributes += " varSubtotal=\"1\"";
            }

            if (variancePopulationSubtotal == true)
            {
                attributes += " varPSubtotal=\"1\"";
            }

            // Always written as a start and end tag pair, even with no items; no count is derived
            // from the item list here.
            string value = "<reference" + attributes + ">";

            // Each item supplies its own markup, and the items appear in Items order with no
            // separator.
            for (int i = 0; i < items.Count; i++)
            {
                value += items[i].ToString();
            }
            value += "</reference>";

            return value;
        }

        /// <summary>
        /// Returns the live list. Changes to it are seen by ToString and Clone but leave the stored
        /// count unchanged.
        /// </summary>
        public IList<SharedItemIndex> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Maps to avgSubtotal on both read and write; a false value is never written.
        /// </summary>
        public bool AverageSubtotal
        {
            get
            {
                return averageSubtotal;
            }
            set
            {
                averageSubtotal = value;
            }
        }

        /// <summary>
        /// When true, ToString emits byPosition="1" right after selected; false leaves it out.
        /// </summary>
        public bool PositionalReference
        {
            get
            {
                return positionalReference;
            }
            set 
            {
                positionalReference = value; 
            }
        }

        /// <summary>
        /// Accepts any int. Values below 0 drop the count attribute from output, and the value is
        /// never checked against Items.Count.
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

        /// <summary>
        /// Maps to countASubtotal, which is separate from CountSubtotal and its countSubtotal
        /// attribute.
        /// </summary>
        public bool CountASubtotal
        {
            get
            {
                return countASubtotal;
            }
            set
            {
                countASubtotal = value;
            }
        }

        public bool CountSubtotal
        {
            get
            {
                return countSubtotal;
            }
            set
            {
                countSubtotal = value;
            }
        }

        /// <summary>
        /// When true, written as defaultSubtotal="1", the first of the subtotal flags in the
        /// output.
        /// </summary>
        public bool DefaultSubtotal
        {
            get
            {
                return defaultSubtotal;
            }
            set 
            {
                defaultSubtotal = value; 
            }
        }

        /// <summary>
        /// Any long is accepted; negative values make ToString omit field.
        /// </summary>
        public long FieldIndex
        {
            get
            {
                return fieldIndex;
            }
            set 
            {
                fieldIndex = value; 
            }
        }

        public bool MaxSubtotal
        {
            get
            {
                return maxSubtotal;
            }
            set
            {
                maxSubtotal = value;
            }
        }

        public bool MinSubtotal
        {
            get
            {
                return minSubtotal;
            }
            set
            {
                minSubtotal = value;
            }
        }

        public bool ProductSubtotal
        {
            get
            {
                return productSubtotal;
            }
            set
            {
                productSubtotal = value;
            }
        }

        /// <summary>
        /// Written as relative="1" only when true, directly after byPosition.
        /// </summary>
        public bool RelativeReference
        {
            get
            {
                return relativeReference;
            }
            set 
            {
                relativeReference = value; 
            }
        }

        /// <summary>
        /// Setting false is the only way to get selected="0" in the output; true leaves the
        /// attribute out.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
            }
        }

        /// <summary>
        /// Maps to stdDevPSubtotal, while StandardDeviationSubtotal maps to stdDevSubtotal;
        /// ToString writes the two attributes in that order.
        /// </summary>
        public bool StandardDeviationPopulationSubtotal
        {
            get
            {
                return standardDeviationPopulationSubtotal;
            }
            set
            {
                standardDeviationPopulationSubtotal = value;
            }
        }

        public bool StandardDeviationSubtotal
        {
            get
            {
                return standardDeviationSubtotal;
            }
            set
            {
                standardDeviationSubtotal = value;
            }
        }

        public bool SumSubtotal
        {
            get
            {
                return sumSubtotal;
            }
            set
            {
                sumSubtotal = value;
            }
        }

        /// <summary>
        /// Maps to varPSubtotal, the last attribute ToString can write; VarianceSubtotal maps to
        /// varSubtotal, written just before it.
        /// </summary>
        public bool VariancePopulationSubtotal
        {
            get
            {
                return variancePopulationSubtotal;
            }
            set
            {
                variancePopulationSubtotal = value;
            }
        }

        public bool VarianceSubtotal
        {
            get
            {
                return varianceSubtotal;
            }
            set
            {
                varianceSubtotal = value;
            }
        }
    }
}
