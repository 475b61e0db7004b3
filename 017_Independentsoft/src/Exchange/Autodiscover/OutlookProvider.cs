/*
 * Collects the user, account and error sections of an Outlook provider response. Each matching
 * start element is passed to the User, Account or Error parser. User and Account are matched in
 * the main schema namespace, and Error in the error schema namespace.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class OutlookProvider
    {
        private User user;
        private Account account;
        private Error error;

        /// <summary>
        /// Private, so instances come only from the internal reader constructor.
        /// </summary>
        private OutlookProvider()
        {
        }

        internal OutlookProvider(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // This loop has no exit of its own; it reads until the reader has no more nodes, so it
            // consumes the rest of the input.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.User && reader.NamespaceURI == Constants.Schema)
                {
                    user = new User(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Account && reader.NamespaceURI == Constants.Schema)
                {
                    account = new Account(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Error && reader.NamespaceURI == Constants.ErrorSchema)
                {
                    error = new Error(reader);
                }
            }
        }

        public User User
        {
            get
            {
                return user;
            }
        }

        public Account Account
        {
            get
            {
                return account;
            }
        }

        internal Error Error
        {
            get
            {
                return error;
            }
        }
    }
}
