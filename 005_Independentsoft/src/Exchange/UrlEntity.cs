using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a URL in the body of an item.
    /// </summary>
    public class UrlEntity
    {
        /// <summary>
        /// Other stays in place when the Position element is missing or empty.
        /// </summary>
        private Position position = Position.Other;
        private string url;

        /// <summary>
        /// Initializes a new instance of the UrlEntity class.
        /// </summary>
        public UrlEntity()
        {

        }

        internal UrlEntity(XmlTextReader reader)
        {
            Parse(reader);
        }

        internal void Parse(XmlTextReader reader)
        {
            // The loop reads child elements until the closing or empty UrlEntity element in the
            // types namespace, or until the input ends. A repeated Url or Position element
            // overwrites the earlier value.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.Url && reader.NamespaceURI == Constants.NsTypes)
                {
                    url = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Position && reader.NamespaceURI == Constants.NsTypes)
                {
                    string positionString = reader.ReadString();

                    // Empty text is not passed to ParsePosition, so the default position is kept.
                    if (positionString != null && positionString.Length > 0)
                    {
                        position = Util.ParsePosition(positionString);
                    }
                }

            } while (!(reader.LocalName == Constants.UrlEntity && reader.NamespaceURI == Constants.NsTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());

        }

        /// <summary>
        /// Returns a string that represents the current entity.
        /// </summary>
        public override string ToString()
        {
            // When no URL was parsed, this falls back to the default object text.
            if (url != null)
            {
                return url;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets the position of the entity in the body of the item.
        /// </summary>
        public Position Position
        {
            get { return position; }
        }

        /// <summary>
        /// Gets the URL address.
        /// </summary>
        public string Url
        {
            get { return url; }
        }
    }

    
}
