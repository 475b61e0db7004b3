/*
 * Parses the EWS reply to an out-of-office request straight from the response stream into fields,
 * most of them inherited from Response. Load reads the whole document once. It records
 * ServerVersionInfo, then, for each ResponseMessage, runs an inner loop that picks up the status
 * fields, the OutOfOffice settings and a message-level external audience until that message
 * closes. The properties expose the result read-only.
 */
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents the response received for the mailbox owners out-of-office information request.
	/// </summary>
	public class OutOfOfficeResponse : Response
	{
		private OutOfOffice outOfOffice;
		/// <summary>
		/// Read from the messages namespace and kept apart from the audience inside OutOfOffice,
		/// which comes from the types namespace.
		/// </summary>
		private ExternalAudience externalAudience;

        private OutOfOfficeResponse()
        {
        }

        internal OutOfOfficeResponse(Stream stream)
        {
            Load(stream);
        }

        private void Load(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // DTDs in the reply are ignored rather than processed.
            reader.DtdProcessing = DtdProcessing.Ignore;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Ews.Types)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    // Skipping the remaining test for this node moves straight on to the next
                    // Read.
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == Ews.Messages)
                {
                    string responseClassString = reader.GetAttribute("ResponseClass");

                    // A missing or empty ResponseClass attribute leaves responseClass at its prior
                    // value.
                    if (responseClassString != null && responseClassString.Length > 0)
                    {
                        responseClass = Enum.GetResponseClass(responseClassString);
                    }

                    // The first pass starts on the ResponseMessage start tag itself. The else-if
                    // chain handles at most one child per pass before the end check and the next
                    // Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Ews.Messages)
                        {
                            messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Ews.Messages)
                        {
                            string responseCodeString = reader.ReadString();
                            responseCode = Enum.GetResponseCode(responseCodeString);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Ews.Messages)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Ews.Messages)
                        {
                            messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "OutOfOffice" && reader.NamespaceURI == Ews.Types)
                        {
                            // OutOfOffice parsing returns with the reader on the OutOfOffice end
                            // tag, which matches none of the tests and is passed by the Read
                            // below.
                            outOfOffice = new OutOfOffice(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ExternalAudience" && reader.NamespaceURI == Ews.Messages)
                        {
                            string exteranalAudienceString = reader.ReadString();

                            if (exteranalAudienceString != null && exteranalAudienceString.Length > 0)
                            {
                                externalAudience = Enum.GetExternalAudience(exteranalAudienceString);
                            }
                        }

                        // A self-closing <ResponseMessage/> ends here on its first pass, since it
                        // has no end tag to wait for.
                        if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == Ews.Messages)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
            }
        }
		
		public OutOfOffice OutOfOffice
		{
			get 
			{ 
				return outOfOffice;             
			}      			
		}

		public ExternalAudience ExternalAudience
		{
			get 
			{ 
				return externalAudience;             
			}      			
		}
	}
}
