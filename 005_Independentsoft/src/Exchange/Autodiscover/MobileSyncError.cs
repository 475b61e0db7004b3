using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Represents an error returned by the Autodiscover service to the mobile device client that is making the Autodiscover service request.
    /// </summary>
    public class MobileSyncError
    {
        string status;
        string message;
        string debugData;

        /// <summary>
        /// Returns a machine-readable status code return to mobile device client.
        /// </summary>
        public string Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Returns a human-readable message suitable for end users.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Returns diagnostic debug data.
        /// </summary>
        public string DebugData
        {
            get
            {
                return debugData;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MobileSyncError class.
        /// </summary>
        public MobileSyncError()
        {
        }

        /// <summary>
        /// Expects the reader at or before the Error element. Parsing stops at the Error end tag,
        /// or at an empty Error element.
        /// </summary>
        internal MobileSyncError(XmlTextReader reader)
        {
            ParseResponse(reader);
        }

        /// <summary>
        /// Only elements in the base4 namespace are matched. A field left unmatched stays null, and
        /// a repeated element overwrites the earlier value.
        /// </summary>
        private void ParseResponse(XmlTextReader reader)
        {
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "Status" && reader.NamespaceURI == Constants.base4)
                {
                    this.status = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == Constants.base4)
                {
                    this.message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DebugData" && reader.NamespaceURI == Constants.base4)
                {
                    this.debugData = reader.ReadString();
                }

                // An empty Error element has no end tag, so it is tested separately to end the
                // loop.
                if (reader.LocalName == "Error" && reader.NamespaceURI == Constants.base4)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }
            }
        }
    }
}
