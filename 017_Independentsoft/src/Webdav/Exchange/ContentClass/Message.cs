using System.Collections;

namespace Independentsoft.Webdav.Exchange.ContentClass
{
    /// <summary>Added for the WebDAV client: a mail message item.</summary>
    public class Message : Item
    {
        private string from;

        public Message()
        {
            MessageClass = "IPM.Note";
        }

        public string From
        {
            get { return from; }
            set { from = value; }
        }

        internal override void AddProperties(ArrayList properties)
        {
            base.AddProperties(properties);
            Add(properties, "from", "urn:schemas:httpmail:", from);
        }
    }
}
