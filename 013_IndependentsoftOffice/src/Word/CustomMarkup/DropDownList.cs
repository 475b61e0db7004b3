using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{ 
    /// <summary>
    /// Represents a drop-down list of a structured document tag.
    /// </summary>
    public class DropDownList
    {
        /// <summary>
        /// Starts empty and is exposed through Items, so callers add or remove entries in place;
        /// there is no setter.
        /// </summary>
        private IList<DropDownListItem> items = new List<DropDownListItem>();
        private string   lastValue;

        public DropDownList()
        {
        }

        internal DropDownList(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Read while the reader is still on the dropDownList start tag, before the loop moves
            // past it.
            lastValue = reader.XmlReader.GetAttribute("lastValue", Namespace.W);

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "listItem" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The item constructor leaves the reader on the item's own end or self-closing
                    // tag, so the following Read moves on to the next sibling.
                    DropDownListItem listItem = new DropDownListItem(reader);
                    items.Add(listItem);
                }

                // Checked after the listItem test so that a self-closing dropDownList, which has
                // no items, ends the loop at once.
                if (reader.XmlReader.LocalName == "dropDownList" && reader.XmlReader.NamespaceURI == Namespace.W)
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
        /// Creates a new instance of DropDownList class that is the exact copy of the current object.
        /// </summary>
        /// <returns>A new DropDownList object that is the exact copy of the current object.</returns>
        public DropDownList Clone()
        {
            DropDownList dropDownList = new DropDownList();

            // Each item is cloned, so editing the copy's items leaves this list unchanged.
            foreach (DropDownListItem item in items)
            {
                dropDownList.items.Add(item.Clone());
            }

            dropDownList.lastValue = lastValue;
            
            return dropDownList;
        }

        /// <summary>
        /// Returns an XML fragment representing the current object.
        /// </summary>
        /// <returns>An XML fragment representing the current object.</returns>
        public override string ToString()
        {
            string xml="";

            if (lastValue != null)
            {
                 xml = xml + " w:lastValue=\"" + Util.EncodeEscapeCharacters(lastValue) + "\"";
            }

            // The element is always written with an open and a close tag, even when there are no
            // items.
            xml = "<w:dropDownList" + xml + ">";

            // Items are written in list order, which is the order they were parsed or added.
            for (int i = 0; i < items.Count; i++)
            {
                xml = xml + items[i].ToString();
            }

            xml = xml + "</w:dropDownList>";

            return xml;
        }

        /// <summary>
        /// Gets the list of allowable replacement values for the parent structured document tag.
        /// </summary>
        public IList<DropDownListItem> Items
        {
            get{ return items;}
        }

        /// <summary>
        /// Gets or sets the last user value for the drop-down list.
        /// </summary>
        public string LastValue
        {
            get{return lastValue;}
            set{lastValue=value;}
        }
    }
}
