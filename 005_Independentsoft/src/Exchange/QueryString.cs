namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the query syntax for an outbound Search Folder Service operation.
    /// </summary>
    public class QueryString
    {
        private string query;
        private bool resetCache;
        private bool returnHighlightTerms;
        private bool returnDeletedItems;

        /// <summary>
        /// Initializes a new instance of the QueryString class.
        /// </summary>
        public QueryString()
        {
        }

        /// <summary>
        /// Initializes a new instance of the QueryString class.
        /// </summary>
        /// <param name="query">A string value that represents the OPath query syntax.</param>
        public QueryString(string query)
        {
            this.query = query;
        }

        /// <summary>
        /// Builds the QueryString element. Each flag appears as an attribute only when true, so the
        /// server's defaults apply when a flag is false.
        /// </summary>
        internal string GetValue()
        {
            string value = "<m:QueryString";

            // The attributes are written in a fixed order: ResetCache, ReturnHighlightTerms,
            // ReturnDeletedItems.
            if(resetCache)
            {
                value += " ResetCache=\"true\"";
            }

            if(returnHighlightTerms)
            {
                value += " ReturnHighlightTerms=\"true\"";
            }

            if(returnDeletedItems)
            {
                value += " ReturnDeletedItems=\"true\"";
            }

            // The query text is escaped because it is placed inside element text. Whatever
            // EscapeXml returns for a null query becomes the element body.
            value += ">" + SerializeHelper.EscapeXml(query) + "</m:QueryString>";

            return value;
        }

        /// <summary>
        /// Gets or sets a string value that represents the OPath query syntax.
        /// </summary>
        public string Query
        {
            get{ return query;}
            set{ query = value;}
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to clear the search index cache before running the search query. The default value is false.
        /// </summary>
        public bool ResetCache
        {
            get{ return resetCache;}
            set{ resetCache = value;}
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the server should return highlight terms as part of the search results. The default value is false.
        /// </summary>
        public bool ReturnHighlightTerms
        {
            get{ return returnHighlightTerms;}
            set{ returnHighlightTerms = value;}
        }

        /// <summary>
        /// Gets or sets a value that indicates whether hard-deleted items should be searched. The default value is false.
        /// </summary>
        public bool ReturnDeletedItems
        {
            get{ return returnDeletedItems;}
            set{ returnDeletedItems = value;}
        }
    }
}
