using System.Collections;

namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>
    /// Added for the WebDAV client: an Exchange item as CreateItem and SaveItem write it. Each set
    /// field becomes one property of the PROPPATCH body; attachments are sent after the properties.
    /// </summary>
    public class Item
    {
        private string address;
        private string messageClass;
        private string subject;
        private string body;

        // Each entry is object[] { path, url or Stream, optional name }, as InnerSaveAttachmentPrivate reads it.
        internal ArrayList attachment = new ArrayList();

        public Item()
        {
        }

        public Item(string address)
        {
            this.address = address;
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string MessageClass
        {
            get { return messageClass; }
            set { messageClass = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public object[] Attachment
        {
            get { return attachment.ToArray(); }
        }

        public Property[] GetAllProperties()
        {
            ArrayList properties = new ArrayList();
            AddProperties(properties);

            return (Property[])properties.ToArray(typeof(Property));
        }

        internal virtual void AddProperties(ArrayList properties)
        {
            Add(properties, "outlookmessageclass", "http://schemas.microsoft.com/exchange/", messageClass);
            Add(properties, "subject", "urn:schemas:httpmail:", subject);
            Add(properties, "textdescription", "urn:schemas:httpmail:", body);
        }

        internal static void Add(ArrayList properties, string name, string ns, string value)
        {
            if (value != null)
            {
                properties.Add(new Property(name, ns, value));
            }
        }
    }
}
