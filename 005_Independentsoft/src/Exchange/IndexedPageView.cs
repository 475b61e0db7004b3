namespace Independentsoft.Exchange
{
    /// <summary>
    ///   Represents an indexed base view, which structures query results in a page containing a defined number of index entries with individual keys.
    /// </summary>
    public class IndexedPageView : PageView
    {
        private int offset;
        private IndexBasePoint basePoint;

        /// <summary>
        ///   Represents an indexed base view, which structures query results in a page containing a defined number of index entries with individual keys.
        /// </summary>
        public IndexedPageView()
        {
        }

        /// <summary>
        ///   Represents an indexed base view, which structures query results in a page containing a defined number of index entries with individual keys.
        /// </summary>
        /// <param name="offset">An integer value that specifies the offset.</param>
        public IndexedPageView(int offset)
        {
            // When only an offset is given, basePoint keeps the enum's default value.
            this.offset = offset;
        }

        /// <summary>
        ///   Represents an indexed base view, which structures query results in a page containing a defined number of index entries with individual keys.
        /// </summary>
        /// <param name="offset">An integer value that specifies the offset.</param>
        /// <param name="basePoint">Indicates the point in the paged query results that is used to calculate the specified offset.</param>
        public IndexedPageView(int offset, IndexBasePoint basePoint)
        {
            this.offset = offset;
            this.basePoint = basePoint;
        }

        /// <summary>
        ///   Represents an indexed base view, which structures query results in a page containing a defined number of index entries with individual keys.
        /// </summary>
        /// <param name="offset">An integer value that specifies the offset.</param>
        /// <param name="basePoint">Indicates the point in the paged query results that is used to calculate the specified offset.</param>
        /// <param name="maxEntriesReturned">The maximum number of entries to return.</param>
        public IndexedPageView(int offset, IndexBasePoint basePoint, int maxEntriesReturned)
        {
            this.offset = offset;
            this.basePoint = basePoint;
            MaxEntriesReturned = maxEntriesReturned;
        }

        /// <summary>
        /// Writes a self-closing element with an m: prefix, using the name given by itemType. It
        /// declares the types namespace as the default and binds m to the messages namespace.
        /// </summary>
        internal override string ToXml(string itemType)
        {
            string pageViewXml = "<m:" + itemType;

            // A MaxEntriesReturned of zero or less leaves the attribute out, so the limit is not
            // sent.
            if (MaxEntriesReturned > 0)
            {
                pageViewXml = pageViewXml + " MaxEntriesReturned=\"" + MaxEntriesReturned + "\"";
            }

            // An offset of -1 or less leaves out the Offset attribute. The default offset of 0 is
            // still written, as Offset="0".
            if (offset > -1)
            {
                pageViewXml = pageViewXml + " Offset=\"" + offset + "\"";
            }

            // BasePoint is always written. If it was never set, the enum default value is used.
            pageViewXml = pageViewXml + " BasePoint=\"" + Utilities.ConvertIndexBasePointToString(basePoint) + "\"";
            pageViewXml += " xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" />";

            return pageViewXml;
        }

        /// <summary>
        ///   Gets or sets an integer value that specifies the offset.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        ///   Gets or sets value that indicates the point in the paged query results that is used to calculate the specified offset.
        /// </summary>
        public IndexBasePoint BasePoint
        {
            get { return basePoint; }
            set { basePoint = value; }
        }
    }
}
