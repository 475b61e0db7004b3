namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Indicates that the item is a search result resource.
    /// </summary>
    public class SearchResultProperties
    {
        private readonly string onClickTelemetryUrl;

        /// <summary>
        /// Gets the URL to track item.
        /// </summary>
        public string OnClickTelemetryUrl
        {
            get { return onClickTelemetryUrl; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultProperties" /> class.
        /// </summary>
        public SearchResultProperties()
        {
        }

        /// <summary>
        /// The URL is kept exactly as received and is null when the key is absent.
        /// </summary>
        internal SearchResultProperties(Json.Parser.JsonObject e)
        {
            onClickTelemetryUrl = e.GetStringValue("onClickTelemetryUrl");
        }
    }
}
