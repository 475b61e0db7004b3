/*
 * Holds one web client service URL and its authentication methods, read from a WebClientUrl
 * element by an XmlTextReader that UserSetting positions on the element's start tag.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a service URL for a web client.
	/// </summary>
	public class WebClientUrl
	{
        /// <summary>
        /// Kept as the single text string of the AuthenticationMethods element, without being split
        /// into separate methods.
        /// </summary>
        private string authenticationMethods;
        private string url;

        public WebClientUrl()
        {
        }

		internal WebClientUrl(XmlTextReader reader)
		{
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {          
            while(true)
	        {
                if (reader.IsStartElement() && reader.LocalName == "AuthenticationMethods" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    authenticationMethods = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Url" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    url = reader.ReadString();
                }

                // Stopping on the WebClientUrl end tag, or on the element itself when it is
                // written as <WebClientUrl/>, lets UserSetting's loop read on to the next sibling
                // or to the closing WebClientUrls tag.
                if (reader.LocalName == "WebClientUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
	            {                    
                    break;
	            }

                reader.Read();                                   
	        }			
        }

		/// <summary>
		/// Gets authentication methods supported by this web protocol.
		/// </summary>
        public string AuthenticationMethods
        {
            get { return authenticationMethods; }
        }

		/// <summary>
		/// Gets the URL.
		/// </summary>
        public string Url
        {
            get { return url; }
        }
	}
}
