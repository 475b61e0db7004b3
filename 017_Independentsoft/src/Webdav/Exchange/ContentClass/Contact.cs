using System.Collections;

namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>Added for the WebDAV client: a contact item.</summary>
    public class Contact : Item
    {
        private string givenName;
        private string friendlyName;

        public Contact()
        {
            MessageClass = "IPM.Contact";
        }

        public string GivenName
        {
            get { return givenName; }
            set { givenName = value; }
        }

        public string FriendlyName
        {
            get { return friendlyName; }
            set { friendlyName = value; }
        }

        internal override void AddProperties(ArrayList properties)
        {
            base.AddProperties(properties);
            Add(properties, "givenName", "urn:schemas:contacts:", givenName);
            Add(properties, "cn", "urn:schemas:contacts:", friendlyName);
        }
    }
}
