/*
 * Models a worksheet sortState element: two flags, a range and a sort method, plus at most one
 * SortCondition child. The internal constructor parses an XML stream into the same fields the
 * public properties expose. ToString writes them back as an x:sortState fragment that embeds the
 * condition's own XML. Clone copies the flags and makes a separate copy of the condition, so
 * changing the copy leaves the original unchanged.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class SortState
    {
        private SortCondition condition;
        private bool caseSensitive;
        private bool columnSort;
        private string sortRange;
        private SortMethod method = SortMethod.None;

        public SortState()
        {
        }

        /// <summary>
        /// The reader must be positioned on the sortState start tag so that the attributes read
        /// first belong to it.
        /// </summary>
        internal SortState(XmlStreamReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlStreamReader reader)
        {
            string attribute = reader.GetAttribute("caseSensitive");
            string value = reader.GetAttribute("columnSort");
            string ss = reader.GetAttribute("ref");
            string value2 = reader.GetAttribute("sortMethod");

            // An absent or empty attribute leaves its field at the default, false or None, instead
            // of being parsed.
            if (attribute != null && attribute.Length > 0)
            {
                caseSensitive = Util.ParseBoolWithOne(attribute);
            }

            if (value != null && value.Length > 0)
            {
                columnSort = Util.ParseBoolWithOne(value);
            }

            // Unlike the other attributes, ref is kept even when it is an empty string, because
            // only null is tested here.
            if (ss != null)
            {
                sortRange = ss;
            }

            if (value2 != null && value2.Length > 0)
            {
                method = EnumUtil.ParseSortMethod(value2);
            }

            // Walks forward one node at a time and handles any sortCondition start element met
            // before the sortState end tag. The exit test comes after the element check, so an
            // empty sortState with no children ends on the first pass.
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "sortCondition" && ((reader.NamespaceURI == Namespace.Spreadsheet)))
                    {
                        string customList = reader.GetAttribute("customList");
                        string text = reader.GetAttribute("descending");
                        string formatId = reader.GetAttribute("dxfId");
                        string iconId = reader.GetAttribute("iconId");
                        string iconSet = reader.GetAttribute("iconSet");
                        string reference = reader.GetAttribute("ref");
                        string sortBy = reader.GetAttribute("sortBy");

                        // Each sortCondition found builds a new object and assigns it to the
                        // single condition field, so with several children only the last one
                        // remains.
                        condition = new SortCondition();

                        if (customList != null)
                        {
                            condition.CustomList = customList;
                        }

                        if (text != null && text.Length > 0)
                        {
                            condition.Descending = Util.ParseBoolWithOne(text);
                        }

                        if (formatId != null && formatId.Length > 0)
                        {
                            // int.Parse throws a FormatException if dxfId or iconId holds
                            // non-numeric text.
                            condition.FormatID = int.Parse(formatId);
                        }

                        if (iconId != null && iconId.Length > 0)
                        {
                            condition.IconID = int.Parse(iconId);
                        }

                        if (iconSet != null && iconSet.Length > 0)
                        {
                            condition.IconSetType = EnumUtil.ParseIconSetType(iconSet);
                        }

                        if (reference != null)
                        {
                            condition.Reference = reference;
                        }

                        if (sortBy != null && sortBy.Length > 0)
                        {
                            condition.SortBy = EnumUtil.ParseSortBy(sortBy);
                        }
                    }
                }

                // The loop stops with the reader on the sortState end tag, or on the element
                // itself when it is empty, and does not move it past that point.
                if (reader.LocalName == "sortState" && reader.NamespaceURI == Namespace.Spreadsheet &&
                    (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public SortState Clone()
        {
            SortState newSortState = new SortState();

            // A null condition stays null in the copy instead of being cloned.
            if (condition != null)
            {
                newSortState.condition = condition.Clone();
            }

            newSortState.caseSensitive = caseSensitive;
            newSortState.columnSort = columnSort;
            newSortState.sortRange = sortRange;
            newSortState.method = method;

            return newSortState;
        }

        public override string ToString()
        {
            string attributesText = "";

            if (caseSensitive != false)
            {
                attributesText += " caseSensitive=\"1\"";
            }

            if (columnSort != false)
            {
                attributesText += " columnSort=\"1\"";
            }

            if (sortRange != null)
            {
                attributesText += " ref=\"" + Util.EncodeXmlAttribute(sortRange) + "\"";
            }

            if (method != SortMethod.None)
            {
                attributesText += " sortMethod=\"" + EnumUtil.Parse(method) + "\"";
            }

            // Always emits separate start and end tags, even without a condition, so an empty
            // state writes the open tag immediately followed by the close tag.
            string returnValue = "<x:sortState " + attributesText + ">";

            if (condition != null)
            {
                returnValue += condition.ToString();
            }

            returnValue += "</x:sortState>";

            return returnValue;
        }

        public SortCondition Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public bool CaseSensitive
        {
            get { return caseSensitive; }
            set { caseSensitive = value; }
        }

        public bool ColumnSort
        {
            get { return columnSort; }
            set { columnSort = value; }
        }

        public string SortRange
        {
            get { return sortRange; }
            set { sortRange = value; }
        }

        public SortMethod Method
        {
            get { return method; }
            set { method = value; }
        }        
    }
}
