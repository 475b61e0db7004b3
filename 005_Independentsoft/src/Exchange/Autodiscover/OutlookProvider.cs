/*
 * Collects the Outlook section of an Autodiscover response: user details, account settings and an
 * error, each parsed by its own class from the shared XmlTextReader.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class OutlookProvider
    {
        User user;
        Account account;
        Error error;

        private OutlookProvider()
        {
        }

        internal OutlookProvider(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Scans to the end of the input rather than to a closing tag. User and Account must be
            // in the Outlook namespace while Error must be in a different one, and a later match
            // replaces an earlier one.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "User" && reader.NamespaceURI == Namespace.Outlook)
                {
                    user = new User(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Account" && reader.NamespaceURI == Namespace.Outlook)
                {
                    account = new Account(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    error = new Error(reader);
                }
            }
        }

        public User User
        {
            get { return user; }
        }

        public Account Account
        {
            get { return account; }
        }

        internal Error Error
        {
            get { return error; }
        }
    }
}
