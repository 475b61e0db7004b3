namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: one row of a SearchResult, made from one multistatus response.
    /// </summary>
    public class SearchResultRecord
    {
        private string address;
        private string status;
        private string description;
        private Property[] property;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public Property[] Property
        {
            get { return property; }
            set { property = value; }
        }
    }
}
