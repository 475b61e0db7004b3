/*
 * Holds a search query string and a list of mailbox search scopes, read from and written to
 * Exchange Web Services XML in the 2006 types namespace. Parse moves the reader forward from its
 * current node, taking the Query text and each MailboxSearchScope child, until it reaches the
 * MailboxQuery end tag or an empty MailboxQuery element. ToXml writes the same structure back
 * using the t: prefix.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class MailboxQuery
    {
        /// <summary>
        /// Starts empty so the single-scope constructor and Parse can append to it; the list
        /// constructor replaces it with the caller's own list, so later changes through either
        /// reference affect the same list.
        /// </summary>
        private IList<MailboxSearchScope> mailboxSearchScopes = new List<MailboxSearchScope>();
        private string query;

        public MailboxQuery()
        {
        }

        public MailboxQuery(string query, MailboxSearchScope mailboxSearchScope)
        {
            this.query = query;
            mailboxSearchScopes.Add(mailboxSearchScope);
        }

        public MailboxQuery(string query, IList<MailboxSearchScope> mailboxSearchScopes)
        {
            this.query = query;
            this.mailboxSearchScopes = mailboxSearchScopes;
        }

        internal MailboxQuery(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            do
            {
                if (reader.IsStartElement("Query", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    query = reader.ReadString();
                }
                else if (reader.IsStartElement("MailboxSearchScopes", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    // Loops until the MailboxSearchScopes end tag, or until it reaches that
                    // element if it is empty, so an empty scopes element adds nothing.
                    while (!(reader.LocalName == "MailboxSearchScopes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement("MailboxSearchScope", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            // The scope is built from the reader while the reader is positioned on
                            // its start element.
                            MailboxSearchScope mailboxSearchScope = new MailboxSearchScope(reader);
                            mailboxSearchScopes.Add(mailboxSearchScope);
                        }

                        reader.Read();
                    }
                }

                // Stops on the MailboxQuery end node and leaves the reader there for the caller.
                if (reader.LocalName == "MailboxQuery" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (true);
        }

        internal string ToXml()
        {
            string xml = "<t:MailboxQuery>";

            if (query != null)
            {
                xml += "<t:Query>" + Framework.ConvertToXmlString(query) + "</t:Query>";
            }

            // The scopes wrapper is written even when the list is empty, giving an empty
            // MailboxSearchScopes pair, while Query is left out when it is null.
            xml += "<t:MailboxSearchScopes>";
            foreach (MailboxSearchScope mailboxSearchScope in mailboxSearchScopes)
            {
                xml += mailboxSearchScope.ToXml();
            }
            xml += "</t:MailboxSearchScopes>";

            xml += "</t:MailboxQuery>";

            return xml;
        }

        public string Query
        {
            get
            {
                return query;
            }
            set
            {
                query = value;
            }
        }

        public IList<MailboxSearchScope> MailboxSearchScopes
        {
            get
            {
                return mailboxSearchScopes;
            }
        }
    }
}
