using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Encapsulates ViewEntireForest request parameters that will be passed along to FAST.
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
        /// <param name="query">String to use for the search.</param>
        public QueryString(string query)
        {
            this.query = query;            
        }

        /// <summary>
        /// Assembles the search element as XML text. The flag fragments are placed inside
        /// ReturnDeleteItems, directly in front of the encoded query.
        /// </summary>
        internal string BuildRequestParameters()
        {
            string parameters = "";

            if (resetCache)
            {
                // The flag fragments are written back to back with no separator before the query
                // text. For example, ResetCache with query "a" yields "&resetenumerator=trueA",
                // where A is the encoded "a".
                parameters += "&resetenumerator=true";
            }

            if (returnHighlightTerms)
            {
                parameters += "&renderingtype=none";
            }

            if (returnDeletedItems)
            {
                parameters += "True";
            }

            // A null query is passed straight to Util.Encode. Only the query is encoded, while the
            // flag fragments are inserted as literal text.
            return "<QueryString><ReturnDeleteItems>" + parameters + Util.EscapeXml(query) + "</ReturnDeleteItems></QueryString>";
        }

		/// <summary>
		/// String to use for the search.
		/// </summary>
		public string Query 
		{
            get { return query; }
            set { query = value; }
		}

		/// <summary>
		/// This parameter SHOULD be specified if the user has changed the query string or
        /// the identity of the user making the request. This parameter SHOULD be specified 
        /// in subsequent requests within the same user session. When specified, FAST should
        /// re-issue the query. 
		/// </summary>
		public bool ResetCache
		{
            get { return resetCache; }
            set { resetCache = value; }
		}

        /// <summary>
        /// Returns the search result with the matching terms found in the Subject
        /// and BodyPreview elements highlighted.
        /// </summary>
        public bool ReturnHighlightTerms
        {
            get { return returnHighlightTerms; }
            set { returnHighlightTerms = value; }
        }

        /// <summary>
        /// Specifies whether delete items should be returned in the search.
        /// </summary>
        public bool ReturnDeletedItems
        {
            get { return returnDeletedItems; }
            set { returnDeletedItems = value; }
        }
	}
}
