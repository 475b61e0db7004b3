/*
 * Holds the settings of a query table refresh element and converts between that XML element and
 * this object. The internal constructor reads the attributes and the queryTableFields,
 * queryTableDeletedFields and sortState children from an InternalXmlReader. Parsed values land in
 * fields that callers can then change through the properties. Clone copies everything into a new
 * instance, and ToString writes the same element back as XML text. Integer settings use -1 to mean
 * "not set", and such values are left out of the output.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    public class QueryTableRefresh
    {
        /// <summary>
        /// Boolean flags default to false, and ToString emits them only when true, so a false value
        /// and a missing attribute produce the same XML.
        /// </summary>
        private bool isNextFieldIDWrapped;
        private bool headersInLastRefresh;
        private bool preserveSortFilterLayout;
        /// <summary>
        /// -1 marks an absent attribute; ToString writes these integers only when they are greater
        /// than -1, so 0 is written but any negative value is dropped.
        /// </summary>
        private int minimumRefreshVersion = -1;
        private int nextFieldID = -1;
        private int unboundColumnsLeft = -1;
        private int unboundColumnsRight = -1;
        /// <summary>
        /// Both lists are created here and never replaced, so they are never null and the getters
        /// hand out these same instances for in-place editing.
        /// </summary>
        private IList<QueryTableDeletedField> queryTableDeletedFields = new List<QueryTableDeletedField>();
        private IList<QueryTableField> queryTableFields = new List<QueryTableField>();
        /// <summary>
        /// Stays null unless a sortState child is parsed or assigned; null means no sortState
        /// element is written.
        /// </summary>
        private SortState sortState;

        public QueryTableRefresh()
        {
        }

        /// <summary>
        /// The reader must be positioned on the queryTableRefresh start element, because Parse
        /// reads the attributes from the current node before moving.
        /// </summary>
        internal QueryTableRefresh(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used to recognise the end of this element in the child loop.
            string localName = "queryTableRefresh";

            // All attributes are read before the first Read call, since after the reader advances
            // GetAttribute would look at a different node.
            string fieldIdWrapped = reader.XmlReader.GetAttribute("fieldIdWrapped");
            string headersInLastRefresh = reader.XmlReader.GetAttribute("headersInLastRefresh");
            string minimumVersion = reader.XmlReader.GetAttribute("minimumVersion");
            string nextId = reader.XmlReader.GetAttribute("nextId");
            string preserveSortFilterLayout = reader.XmlReader.GetAttribute("preserveSortFilterLayout");
            string unboundColumnsLeft = reader.XmlReader.GetAttribute("unboundColumnsLeft");
            string unboundColumnsRight = reader.XmlReader.GetAttribute("unboundColumnsRight");

            // A missing or empty attribute keeps the field default (false, or -1 for the
            // integers).
            if (fieldIdWrapped != null && fieldIdWrapped.Length > 0)
            {
                this.isNextFieldIDWrapped = SpreadsheetEnumUtil.ParseBoolean(fieldIdWrapped);
            }

            if (headersInLastRefresh != null && headersInLastRefresh.Length > 0)
            {
                this.headersInLastRefresh = SpreadsheetEnumUtil.ParseBoolean(headersInLastRefresh);
            }

            if (minimumVersion != null && minimumVersion.Length > 0)
            {
                // int.Parse throws for non-numeric text or values outside the Int32 range, and
                // that exception ends parsing.
                this.minimumRefreshVersion = int.Parse(minimumVersion);
            }

            if (nextId != null && nextId.Length > 0)
            {
                this.nextFieldID = int.Parse(nextId);
            }

            if (preserveSortFilterLayout != null && preserveSortFilterLayout.Length > 0)
            {
                this.preserveSortFilterLayout = SpreadsheetEnumUtil.ParseBoolean(preserveSortFilterLayout);
            }

            if (unboundColumnsLeft != null && unboundColumnsLeft.Length > 0)
            {
                this.unboundColumnsLeft = int.Parse(unboundColumnsLeft);
            }

            if (unboundColumnsRight != null && unboundColumnsRight.Length > 0)
            {
                this.unboundColumnsRight = int.Parse(unboundColumnsRight);
            }

            // Walks the nodes one by one; only children in the Util.S namespace with a known name
            // are handled, and all other nodes are stepped over by the Read at the bottom.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "queryTableFields" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    while (true)
                    {
                        // The QueryTableField constructor consumes the child from the current
                        // reader position; each one found is appended in document order.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "queryTableField" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            QueryTableField queryTableField = new QueryTableField(reader);
                            this.queryTableFields.Add(queryTableField);
                        }

                        // Stops at the closing tag, or at once for a self-closing
                        // queryTableFields, which has no end tag to wait for.
                        if (reader.XmlReader.LocalName == "queryTableFields" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "queryTableDeletedFields" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    while (true)
                    {
                        // Only deletedField children are collected; other nodes inside
                        // queryTableDeletedFields are skipped.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "deletedField" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            QueryTableDeletedField queryTableDeletedField = new QueryTableDeletedField(reader);
                            this.queryTableDeletedFields.Add(queryTableDeletedField);
                        }

                        if (reader.XmlReader.LocalName == "queryTableDeletedFields" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sortState" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // If several sortState children appear, the last one replaces the earlier
                    // ones.
                    this.sortState = new SortState(reader);
                }

                // A self-closing element such as <queryTableRefresh nextId="3"/> exits on the
                // first pass; in both cases the reader is left on this element's last node,
                // without advancing past it.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Field lists and sortState are deep-copied.
        /// </summary>
        public QueryTableRefresh Clone()
        {
            // Scalar settings are copied by value; the collections are rebuilt below so the clone
            // does not share list instances with this object.
            QueryTableRefresh clone = new QueryTableRefresh();
            clone.isNextFieldIDWrapped = this.isNextFieldIDWrapped;
            clone.headersInLastRefresh = this.headersInLastRefresh;
            clone.minimumRefreshVersion = this.minimumRefreshVersion;
            clone.nextFieldID = this.nextFieldID;
            clone.preserveSortFilterLayout = this.preserveSortFilterLayout;
            clone.unboundColumnsLeft = this.unboundColumnsLeft;
            clone.unboundColumnsRight = this.unboundColumnsRight;

            foreach (QueryTableDeletedField queryTableDeletedField in this.queryTableDeletedFields)
            {
                clone.queryTableDeletedFields.Add(queryTableDeletedField.Clone());
            }

            foreach (QueryTableField queryTableField in this.queryTableFields)
            {
                clone.queryTableFields.Add(queryTableField.Clone());
            }

            // A null sortState stays null in the clone.
            if (sortState != null)
            {
                clone.sortState = this.sortState.Clone();
            }

            return clone;
        }

        public override string ToString()
        {            
            // Attributes are concatenated in a fixed order, each with a leading space, so an empty
            // string yields a bare "<queryTableRefresh>".
            string attributes = "";

            if (this.preserveSortFilterLayout)
            {
                attributes += " preserveSortFilterLayout=\"1\"";
            }

            if (this.isNextFieldIDWrapped)
            {
                attributes += " fieldIdWrapped=\"1\"";
            }

            if (this.headersInLastRefresh)
            {
                attributes += " headersInLastRefresh=\"1\"";
            }

            if (this.minimumRefreshVersion > -1)
            {
                attributes += " minimumVersion=\"" + this.minimumRefreshVersion.ToString() + "\"";
            }

            if (this.nextFieldID > -1)
            {
                attributes += " nextId=\"" + this.nextFieldID.ToString() + "\"";
            }

            if (this.unboundColumnsLeft > -1)
            {
                attributes += " unboundColumnsLeft=\"" + this.unboundColumnsLeft.ToString() + "\"";
            }

            if (this.unboundColumnsRight > -1)
            {
                attributes += " unboundColumnsRight=\"" + this.unboundColumnsRight.ToString() + "\"";
            }

            // The element always gets a separate end tag, even with no children, e.g.
            // "<queryTableRefresh nextId=\"3\"></queryTableRefresh>".
            string tableText = "<queryTableRefresh" + attributes + ">";

            // Empty lists produce no wrapper element; the count attribute equals the list size,
            // e.g. two fields give count="2".
            if (this.queryTableFields.Count > 0)
            {
                tableText += "<queryTableFields count=\"" + this.queryTableFields.Count.ToString() + "\">";

                for (int i = 0; i < this.queryTableFields.Count; i++)
                {
                    tableText += queryTableFields[i].ToString();
                }

                tableText += "</queryTableFields>";
            }

            // Deleted fields are written after the fields and before sortState, regardless of the
            // order they were parsed in.
            if (this.queryTableDeletedFields.Count > 0)
            {
                tableText += "<queryTableDeletedFields count=\"" + this.queryTableDeletedFields.Count.ToString() + "\">";

                for (int i = 0; i < this.queryTableDeletedFields.Count; i++)
                {
                    tableText += queryTableDeletedFields[i].ToString();
                }

                tableText += "</queryTableDeletedFields>";
            }

            if (sortState != null)
            {
                tableText += sortState.ToString();
            }

            tableText += "</queryTableRefresh>";

            return tableText;
        }

        /// <summary>
        /// Returns the live list with no setter; adding or removing items changes what ToString and
        /// Clone produce.
        /// </summary>
        public IList<QueryTableDeletedField> QueryTableDeletedFields
        {
            get
            {
                return this.queryTableDeletedFields;
            }
        }

        public IList<QueryTableField> QueryTableFields
        {
            get
            {
                return this.queryTableFields;
            }
        }

        /// <summary>
        /// Assigning null removes the sortState element from the output.
        /// </summary>
        public SortState SortState
        {
            get
            {
                return this.sortState;
            }

            set
            {
                this.sortState = value;
            }
        }

        public bool IsNextFieldIDWrapped
        {
            get
            {
                return this.isNextFieldIDWrapped;
            }

            set
            {
                this.isNextFieldIDWrapped = value;
            }
        }

        public bool HeadersInLastRefresh
        {
            get
            {
                return this.headersInLastRefresh;
            }

            set
            {
                this.headersInLastRefresh = value;
            }
        }

        /// <summary>
        /// Set -1, or any negative number, to leave minimumVersion out of the written XML.
        /// </summary>
        public int MinimumRefreshVersion
        {
            get
            {
                return this.minimumRefreshVersion;
            }

            set
            {
                this.minimumRefreshVersion = value;
            }
        }

        /// <summary>
        /// Written as nextId only when greater than -1; IsNextFieldIDWrapped is stored separately
        /// and is not changed when this value is set.
        /// </summary>
        public int NextFieldID
        {
            get
            {
                return this.nextFieldID;
            }

            set
            {
                this.nextFieldID = value;
            }
        }

        public bool PreserveSortFilterLayout
        {
            get
            {
                return this.preserveSortFilterLayout;
            }

            set
            {
                this.preserveSortFilterLayout = value;
            }
        }

        /// <summary>
        /// Written as unboundColumnsLeft only when greater than -1, so 0 is kept.
        /// </summary>
        public int UnboundColumnsLeft
        {
            get
            {
                return this.unboundColumnsLeft;
            }

            set
            {
                this.unboundColumnsLeft = value;
            }
        }

        /// <summary>
        /// Written as unboundColumnsRight only when greater than -1, so 0 is kept.
        /// </summary>
        public int UnboundColumnsRight
        {
            get
            {
                return this.unboundColumnsRight;
            }

            set
            {
                this.unboundColumnsRight = value;
            }
        }
    }
}
