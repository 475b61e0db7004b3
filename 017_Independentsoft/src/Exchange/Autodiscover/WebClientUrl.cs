using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents the web client URL.
	/// </summary>
	public class WebClientUrl
	{
		private string authenticationMethods;
		private string url;

		/// <summary>
		/// Creates a new web client URL object.
		/// </summary>
		public WebClientUrl() 
		{ 
		}

		internal WebClientUrl(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads AuthenticationMethods and Url until the WebClientUrl end tag. An empty element
		/// leaves both fields null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            while(true)
            {
                if (reader.IsStartElement() && reader.LocalName == "AuthenticationMethods" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    authenticationMethods = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "Url" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    url = reader.ReadString();
                }

                // This test runs after ReadString, which stops on the child's end tag, so the
                // check never matches a child by mistake.
                if (reader.LocalName == "WebClientUrl" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }		
		}
		
		/// <summary>
		/// Gets the authentication methods supported by the server.
		/// </summary>
		public string AuthenticationMethods
		{
			get{return authenticationMethods;}
		}

		/// <summary>
		/// Gets the URL.
		/// </summary>
		public string Url
		{
			get{return url;}
		}
	}
}
