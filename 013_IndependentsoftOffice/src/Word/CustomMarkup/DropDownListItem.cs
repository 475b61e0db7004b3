using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Represents the drop-down list items.
    /// </summary>
    public class DropDownListItem
    {
        private string  displayText;
        private string  value;

        public DropDownListItem() 
        {
        }

        internal DropDownListItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Both attributes must be read before the loop moves the reader off the start tag; an
            // absent one stays null.
            displayText = reader.XmlReader.GetAttribute("displayText", Namespace.W);
            value = reader.XmlReader.GetAttribute("value", Namespace.W);

            // Moves to the end of this listItem so the parent parser resumes at the next sibling.
            while (true)
            {
                if (reader.XmlReader.LocalName == "listItem" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        // Items are normally self-closing, and this break is what stops the loop
                        // for them.
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of DropDownListItem class that is the exact copy of the current object.
        /// </summary>
        /// <returns>A new DropDownListItem object that is the exact copy of the current object.</returns>
        public DropDownListItem Clone()
        {
            DropDownListItem dropDownListItem = new DropDownListItem();
            dropDownListItem.displayText = displayText;
            dropDownListItem.value       = value;
            
            return dropDownListItem;
        }

        /// <summary>
        /// Returns an XML fragment representing the current object.
        /// </summary>
        /// <returns>An XML fragment representing the current object.</returns>
        public override string ToString()
        {
            // Null fields are left out; if both are null the output is a bare listItem element.
            string xml = "";

            if (displayText != null)
            {
                xml = xml + " w:displayText=\"" + Util.EncodeEscapeCharacters(displayText) + "\"";
            }

            if (value != null)
            {
                xml = xml + " w:value=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }
            
            return "<w:listItem" + xml + "/>";
        }

        /// <summary>
        /// Gets or sets the displayed text for a list item.
        /// </summary>
        public string DisplayText
        {
            get{return displayText;}
            set{displayText=value;}
        }

        /// <summary>
        /// Gets or sets the value to replace corresponding to a drop-down list item.
        /// </summary>
        public string Value
        {
            get{return value;}
            // this is needed because the setter's implicit parameter is also called value.
            set{this.value=value;}
        }
    }
}
