/*
 * Builds a description of one searchable mailbox from the matching XML element of an Exchange Web
 * Services response, holding its identifiers, addresses, display name and two flags. The internal
 * constructor passes the reader to Parse. Parse advances node by node, stores the text of each
 * recognised child in the types namespace, and returns once the reader sits on the closing or
 * self-closing SearchableMailbox element. The public constructor creates an instance with null
 * strings and both flags false, and no member sets the fields afterwards.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class SearchableMailbox
    {
        /// <summary>
        /// Kept as the raw text of the Guid element; it is not parsed into a System.Guid.
        /// </summary>
        private string guid = null;
        private string primarySmtpAddress = null;
        private bool isExternalMailbox = false;
        private string externalEmailAddress = null;
        private string displayName = null;
        private bool isMembershipGroup = false;
        private string referenceId = null;

        public SearchableMailbox()
        {
        }

        internal SearchableMailbox(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {                
                // Text children are stored exactly as read, so an empty element yields an empty
                // string while an absent one leaves null.
                if (reader.IsStartElement() && reader.LocalName == "Guid" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    guid = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PrimarySmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    primarySmtpAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsExternalMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    // Empty text keeps the false default; bool.Parse accepts only True or False,
                    // ignoring case and surrounding white space, and throws FormatException for
                    // anything else such as 1 or 0.
                    if (val != null && val.Length > 0)
                    {
                        isExternalMailbox = bool.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExternalEmailAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    externalEmailAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsMembershipGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        isMembershipGroup = bool.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ReferenceId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    referenceId = reader.ReadString();
                }

                // Reaching the parent's end tag, or its start tag when self-closing, ends the loop
                // without consuming that node.
                if (reader.LocalName == "SearchableMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advancing happens only after the end test, so a node on which ReadString stopped
                // is still examined.
                reader.Read();
            }
        }

        public string Guid
        {
            get { return guid; }
        }

        public string PrimarySmtpAddress
        {
            get { return primarySmtpAddress; }
        }

        public bool IsExternalMailbox
        {
            get { return isExternalMailbox; }
        }

        public string ExternalEmailAddress
        {
            get { return externalEmailAddress; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public bool IsMembershipGroup
        {
            get { return isMembershipGroup; }
        }

        public string ReferenceId
        {
            get { return referenceId; }
        }        
    }
}
