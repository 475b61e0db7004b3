using System.Security;
using System.Xml;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains mailbox search scope information.
    /// </summary>
    public class MailboxSearchScope
    {
        private string mailbox;
        /// <summary>
        /// The default location is All, used when the constructor or the reply does not give one.
        /// </summary>
        private MailboxSearchLocation searchScope = MailboxSearchLocation.All;

        /// <summary>
        /// Empty constructor of MailboxSearchScope class.
        /// </summary>
        public MailboxSearchScope()
        {
                
        }

        /// <summary>
        /// Constructor of MailboxSearchScope class with specific mailbox.
        /// </summary>
        /// <param name="mailbox">The mailbox to perform the search on. You must specify one candidate mailbox in each MailboxSearchScope object.</param>
        public MailboxSearchScope(string mailbox)
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Constructor of MailboxSearchScope class with specific mailbox and search location.
        /// </summary>
        /// <param name="mailbox">The mailbox to perform the search on. You must specify one candidate mailbox in each MailboxSearchScope object.</param>
        /// <param name="searchScope">The location to perform the search on.</param>
        public MailboxSearchScope(string mailbox, MailboxSearchLocation searchScope)
        {
            this.mailbox = mailbox;
            this.searchScope = searchScope;
        }

        internal MailboxSearchScope(XmlTextReader reader)
        {
            FromXmlInternal(reader);
        }

        private void FromXmlInternal(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    mailbox = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "SearchScope" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string searchScopeString = reader.ReadString();

                    // An empty SearchScope element keeps the current value, which is All unless
                    // set before.
                    if (searchScopeString != null && searchScopeString.Length > 0)
                    {
                        searchScope = global::EnumUtil.ParseMailboxSearchLocation(searchScopeString);
                    }
                }

                if (reader.LocalName == "MailboxSearchScope" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        internal string ToXml()
        {
            // Each scope and its children are written in the t prefix, which must
            // be declared by the enclosing request.
            StringBuilder builder = new StringBuilder("<t:MailboxSearchScope>");

            if (mailbox != null)
            {
                // The Mailbox element is omitted when mailbox is null, but SearchScope is always
                // written.
                builder.Append("<t:Mailbox>" + SecurityElement.Escape(mailbox) + "</t:Mailbox>");
            }

            // The enum value is written without escaping, so the converted string must not need
            // it.
            builder.Append("<t:SearchScope>" + global::EnumUtil.MailboxSearchLocationToString(searchScope) + "</t:SearchScope>");

            builder.Append("</t:MailboxSearchScope>");

            return builder.ToString();
        }

        /// <summary>
        /// Gets or sets the name of the mailbox.
        /// </summary>
        public string Mailbox
        {
            get { return mailbox; }
            set { mailbox = value; }
        }

        /// <summary>
        /// Gets or sets the type of mailbox folders to search and whether personal archive folders are also searched.
        /// </summary>
        public MailboxSearchLocation SearchScope
        {
            get { return searchScope; }
            set { searchScope = value; }
        }
    }
}
