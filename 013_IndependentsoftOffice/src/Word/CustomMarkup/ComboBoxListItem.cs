using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
	/// <summary>
	/// Specifies a single element of content that is to be listed in a combo box content control.
	/// </summary>
	public class ComboBoxListItem
    {
        private string displayText;
        private string val;

        public ComboBoxListItem() 
		{  
        }

        /// <summary>
        /// Expects the reader on a listItem start element and leaves it on the end tag, or on the
        /// same element when it is self-closing.
        /// </summary>
        internal ComboBoxListItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "listItem";

            // Either attribute may be absent, which leaves the field null and drops that attribute
            // again on output.
            displayText = reader.XmlReader.GetAttribute("displayText", Namespace.W);
            val = reader.XmlReader.GetAttribute("value", Namespace.W);

            while (true)
            {
                // Any child content inside listItem is skipped unread until the matching end tag.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep clone of the object
        /// </summary>
        public ComboBoxListItem Clone()
        {
            // Both fields are strings, so copying the references gives a full copy.
            return new ComboBoxListItem()
            {
                displayText = this.displayText,
                val = this.val
            };
        }

        public override string ToString()
        {
            string value = "";
            value = "<w:listItem";

            if(displayText != null)
            {
                value += " w:displayText=\"" + Util.EncodeEscapeCharacters(displayText) + "\"";
            }

            if(val != null)
            {
                value += " w:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            // Always written as a self-closing element, since an item holds only attributes.
            value += "/>";

            return value;
        }

        /// <summary>
        /// Specifies the string which should be displayed for this individual list element.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return displayText;
            }

            set
            {
                displayText = value;
            }
        }

        /// <summary>
        /// Specifies the underlying value associated with this particular list item.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }

            set
            {
                val = value;
            }
        }
    }
}
