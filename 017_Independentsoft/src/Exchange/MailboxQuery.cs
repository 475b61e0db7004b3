using System.Collections.Generic;
using System.Security;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains mailbox query information.
    /// </summary>
    public class MailboxQuery
    {
        private string query;
        private IList<MailboxSearchScope> mailboxSearchScopes = new List<MailboxSearchScope>();

        /// <summary>
        /// Empty constructor of MailboxQuery class.
        /// </summary>
        public MailboxQuery()
        {
                
        }

        /// <summary>
        /// Constructor of MailboxQuery class with specified query and MailboxSearchScope object.
        /// </summary>
        /// <param name="query">A string describing the mailbox search query.</param>
        /// <param name="mailboxSearchScope">The mailbox search scope to apply the query to.</param>
        public MailboxQuery(string query, MailboxSearchScope mailboxSearchScope)
        {
            this.query = query;
            this.mailboxSearchScopes.Add(mailboxSearchScope);
        }

        /// <summary>
        /// Constructor of MailboxQuery class with specified query and MailboxSearchScope objects.
        /// </summary>
        /// <param name="query">A string describing the mailbox search query.</param>
        /// <param name="mailboxSearchScopes">The mailbox search scopes to apply the query to.</param>
        public MailboxQuery(string query, IList<MailboxSearchScope> mailboxSearchScopes)
        {
            this.query = query;
            // The caller's list is stored as it is, not copied, so later changes to it show in
            // MailboxSearchScopes and in ToXml; a null list makes ToXml throw.
            this.mailboxSearchScopes = mailboxSearchScopes;
        }

        internal MailboxQuery(XmlTextReader reader)
        {
            FromXmlInternal(reader);
        }

        private void FromXmlInternal(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Query" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    query = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MailboxSearchScopes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MailboxSearchScope" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            MailboxSearchScope mailboxSearchScope = new MailboxSearchScope(reader);
                            // Scopes read from XML are appended to the list that already exists,
                            // so they follow any entries already present.
                            mailboxSearchScopes.Add(mailboxSearchScope);
                        }

                        // An empty MailboxSearchScopes element ends the inner loop straight away
                        // and no scope is added.
                        if (reader.LocalName == "MailboxSearchScopes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Unlike MailboxHoldResult, the closing MailboxQuery tag is expected in the types
                // namespace.
                if (reader.LocalName == "MailboxQuery" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        internal string ToXml()
        {
            // The t prefix must already be declared by the enclosing request, because this
            // fragment declares none.
            StringBuilder builder = new StringBuilder("<t:MailboxQuery>");

            if (query != null)
            {
                // The query text is escaped so that characters such as less-than or ampersand
                // cannot break the markup.
                builder.Append("<t:Query>" + SecurityElement.Escape(query) + "</t:Query>");
            }

            // The scopes wrapper is always written, even when the list is empty.
            builder.Append("<t:MailboxSearchScopes>");

            foreach (MailboxSearchScope mailboxSearchScope in mailboxSearchScopes)
            {
                builder.Append(mailboxSearchScope.ToXml());
            }

            builder.Append("</t:MailboxSearchScopes>");
            builder.Append("</t:MailboxQuery>");

            return builder.ToString();
        }

        /// <summary>
        /// Gets or sets a string describing the mailbox search query.
        /// </summary>
        public string Query
        {
            get { return query; }
            set { query = value; }
        }

        /// <summary>
        /// Gets a list of MailboxSearchScope objects.
        /// </summary>
        public IList<MailboxSearchScope> MailboxSearchScopes
        {
            get { return mailboxSearchScopes; }
        }
    }
}
