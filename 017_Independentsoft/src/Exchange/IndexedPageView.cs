namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the parameters for paging the result set of a search operation.
    /// </summary>
    public class IndexedPageView : PageView
    {
        private int any { get { return maxEntriesReturned; } set { maxEntriesReturned = value; } }

        private int offset;
        private IndexBasePoint basePoint;

        /// <summary>
        /// Creates new IndexPageView object.
        /// </summary>
        public IndexedPageView()
        {
        }

        /// <summary>
        /// Creates new IndexPageView object with specified offset.
        /// </summary>
        /// <param name="offset">Offset from base point. If offset is less than zero, search results return the items backwards. If offset is greater than or equal to zero, search results return the items forward.</param>
        public IndexedPageView(int offset)
        {
            this.offset = offset;
        }

        /// <summary>
        /// Creates new IndexPageView object with specified offset and base point.
        /// </summary>
        /// <param name="offset">Offset from base point. If offset is less than zero, search results return the items backwards. If offset is greater than or equal to zero, search results return the items forward.</param>
        /// <param name="basePoint">Base point for the offset.</param>
        public IndexedPageView(int offset, IndexBasePoint basePoint)
        {
            this.offset = offset;
            this.basePoint = basePoint;
        }

        /// <summary>
        /// Creates new IndexPageView object with specified offset, base point and maximum entries returned.
        /// </summary>
        /// <param name="offset">Offset from base point. If offset is less than zero, search results return the items backwards. If offset is greater than or equal to zero, search results return the items forward.</param>
        /// <param name="basePoint">Base point for the offset.</param>
        /// <param name="maxEntriesReturned">Maximum number of entries to return after the base point and the offset have been calculated.</param>
        public IndexedPageView(int offset, IndexBasePoint basePoint, int maxEntriesReturned)
        {
            // any holds the maximum entry count from the base PageView.
            this.offset = offset;
            this.basePoint = basePoint;
            this.any = maxEntriesReturned;
        }

        /// <summary>
        /// Writes a self-closing element named by uri. MaxEntriesReturned appears only when above
        /// zero. Offset appears only when zero or more, so a negative offset is dropped from the
        /// XML. BasePoint is always written. For example, any 10, offset 5 and uri
        /// IndexedPageItemView give &lt;t:IndexedPageItemView MaxEntriesReturned="10" Offset="5"
        /// BasePoint="..." /&gt;.
        /// </summary>
        internal override string ToXml(string uri)
        {
            string xml = "<t:" + uri;

            if (any > 0)
            {
                xml += " MaxEntriesReturned=\"" + any + "\"";
            }

            if (offset > -1)
            {
                xml += " Offset=\"" + offset + "\"";
            }

            xml += " BasePoint=\"" + global::EnumStrings.GetIndexBasePoint(basePoint) + "\" />";

            return xml;
        }

        /// <summary>
        /// Gets or sets offset from base point. If offset is less than zero, search results return the items backwards. If offset is greater than or equal to zero, search results return the items forward.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Gets or sets base point for the offset.
        /// </summary>
        public IndexBasePoint BasePoint
        {
            get { return basePoint; }
            set { basePoint = value; }
        }
    }
}
