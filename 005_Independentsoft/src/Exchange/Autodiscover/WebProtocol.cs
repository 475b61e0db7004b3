using System;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Represents a Web-based protocol.
    /// </summary>
	public class WebProtocol
	{
        /// <summary>
        /// The type is always Web, and the class offers no setter to change it.
        /// </summary>
        private ProtocolType type = ProtocolType.Web;

        private InternalAccess internalAccess;
        private ExternalAccess externalAccess;

        /// <summary>
        /// Both access objects start out null until they are assigned through the setters.
        /// </summary>
        public WebProtocol()
        {
        }

		/// <summary>
        /// Gets the protocol type.
        /// </summary>
        public ProtocolType Type
        {
            get { return type; }
        }

		/// <summary>
		/// Gets or sets an internal version of the URI from which to download the Autodiscover Mobile OAB XML file and the addressbook.
		/// </summary>
        public InternalAccess InternalAccess
        {
            get { return internalAccess; }
            set { internalAccess = value; }
        }

		/// <summary>
		/// Gets or sets a URI from which to download the Autodiscover Mobile OAB XML file and the addressbook.
		/// </summary>
        public ExternalAccess ExternalAccess
        {
            get { return externalAccess; }
            set { externalAccess = value; }
        }       
	}
}
