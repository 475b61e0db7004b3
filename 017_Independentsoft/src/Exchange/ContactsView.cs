namespace Independentsoft.Exchange
{
    /// <summary>
    /// The contacts view is a list of contacts that are presented to the user sorted in alphabetical order by first name.
    /// </summary>
    public class ContactsView : View
    {
        /// <summary>
        /// Null means the InitialName attribute is left out of the view element. The string is sent
        /// as given, with no check of its order against finalName.
        /// </summary>
        private string initialName;
        /// <summary>
        /// Null means the FinalName attribute is left out of the view element.
        /// </summary>
        private string finalName;

        /// <summary>
        /// Initializes a new instance of the ContactsView class.
        /// </summary>
        public ContactsView()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ConstactsView class.
        /// </summary>
        /// <param name="initialName">The initial name to match</param>
        /// <param name="finalName">The final name to match</param>
        public ContactsView(string initialName, string finalName)
        {
            this.initialName = initialName;
            this.finalName = finalName;
        }

        /// <summary>
        /// Initializes a new instance of the ContactsView class.
        /// </summary>
        /// <param name="initialName">The initial name to match</param>
        /// <param name="finalName">The final name to match</param>
        /// <param name="maxEntriesReturned">The maximum number of entries to return in a FindItem response</param>
        public ContactsView(string initialName, string finalName, int maxEntriesReturned)
        {
            this.initialName = initialName;
            this.finalName = finalName;
            this.maxEntriesReturned = maxEntriesReturned;
        }	

        /// <summary>
        /// Builds a self-closing element named by the caller, with attributes only for the values
        /// that are set. For example, a view named ContactsView with maxEntriesReturned 50,
        /// initialName "A" and finalName "M" gives &lt;ContactsView MaxEntriesReturned="50"
        /// InitialName="A" FinalName="M" /&gt;.
        /// </summary>
        internal override string ToXml(string itemName)
        {
            string xml = "<" + itemName;

            // Zero or a negative value means no limit is sent, so the server's own default
            // applies.
            if (maxEntriesReturned > 0)
            {
                xml += " MaxEntriesReturned=\"" + maxEntriesReturned + "\"";
            }

            if (initialName != null)
            {
                // The names go inside attribute quotes, so they are escaped. A quote or ampersand
                // in a name would otherwise break the XML.
                xml += " InitialName=\"" + Util.EscapeXml(initialName) + "\"";
            }

            if (finalName != null)
            {
                xml += " FinalName=\"" + Util.EscapeXml(finalName) + "\"";
            }

            xml += " />";
            return xml;
        }

        /// <summary>
        /// Gets or sets the initial name to match.
        /// </summary>
        public string InitialName
        {
            get { return initialName; }
            set { initialName = value; }
        }

        /// <summary>
        /// Gets or sets the final name to match.
        /// </summary>
        public string FinalName
        {
            get { return finalName; }
            set { finalName = value; }
        }
    }
}
