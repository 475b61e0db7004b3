using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Identifies an item as defined in EWS protocol.
	/// </summary>
	public class ItemId : Id
	{
        /// <summary>
        /// Initializes a new instance of the ItemId class.
        /// </summary>
        public ItemId()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ItemId class.
        /// </summary>
        /// <param name="id">The ID of the item.</param>
        public ItemId(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Initializes a new instance of the ItemId class.
        /// </summary>
        /// <param name="id">The ID of the item.</param>
        /// <param name="changeKey">The change key of the item.</param>
        public ItemId(string id, string changeKey)
        {
            this.id = id;
            this.changeKey = changeKey;
        }

        /// <summary>
        /// Expects the reader to be positioned on the id element's start tag, because its
        /// attributes are read first.
        /// </summary>
        internal ItemId(XmlTextReader reader, string endElementName)
        {
            Read(reader, endElementName);
        }

        private void Read(XmlTextReader reader, string endElementName)
        {
            ItemId itemId = this;

            // GetAttribute returns null for a missing attribute, so a missing Id or ChangeKey
            // leaves the matching field null.
            string id = reader.GetAttribute("Id");
            itemId.id = id;

            string changeKey = reader.GetAttribute("ChangeKey");
            this.changeKey = changeKey;

            // Advances until the named end element in the EWS types namespace is reached, so the
            // caller resumes after this element.
            while (!(reader.LocalName == endElementName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement))
            {
                // A self-closing element has no end tag, so the loop stops here to avoid reading
                // past it into the following content.
                if (reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        internal virtual string GetItemString()
        {
            return GetItemString("t:ItemId");
        }

        internal string GetItemString(string tagName)
        {
            string value = "";

            if (id != null)
            {
                // Attribute values are inserted as given. For id "A" and change key "B" the result
                // is <t:ItemId Id="A" ChangeKey="B"/>.
                value += @" Id=""" + id + @"""";
            }

            if (changeKey != null)
            {
                value += @" ChangeKey=""" + changeKey + @"""";
            }

            // A null field leaves its attribute out, so with both fields null the result is just
            // <t:ItemId/>.
            return "<" + tagName + value + "/>";
        }

        /// <summary>
        /// Returns a string that represents the current ItemId.
        /// </summary>
        /// <returns>A string that represents the current ItemId.</returns>
        public override string ToString()
        {
            // Falls back to the base representation only when no id has been set.
            if (id != null)
            {
                return this.Id;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets or sets the ID of the item.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
	}
}
