using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
	/// <summary>
	/// Specifies the combo box content control. This is used to specify that the parent content control should be displayed as a combo box.
	/// </summary>
	public class ComboBox
    {
        private string lastValue;
        private IList<ComboBoxListItem> items = new List<ComboBoxListItem>();

        public ComboBox() 
		{     
        }

        /// <summary>
        /// Expects the reader to be positioned on the comboBox start element; parsing stops on its
        /// end tag or on the element itself if it is empty.
        /// </summary>
        internal ComboBox(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "comboBox";

            lastValue = reader.XmlReader.GetAttribute("lastValue", Namespace.W);

            // Each listItem is parsed by its own constructor, which leaves the reader on that
            // item's end tag or empty element, so the next Read moves past it.
            while (true)
            {
                if(reader.XmlReader.IsStartElement())
                {
                    if(reader.XmlReader.LocalName == "listItem" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        ComboBoxListItem item = new ComboBoxListItem(reader);
                        items.Add(item);
                    }
                }

                // The IsEmptyElement check matters because a self-closing comboBox has no end tag,
                // and without it the loop would read past the control.
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(reader.XmlReader.IsEmptyElement)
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
        public ComboBox Clone()
        {
            ComboBox copy = new ComboBox();

            // Items are cloned one by one, so editing the copy's entries leaves the original's
            // entries unchanged.
            foreach (ComboBoxListItem item in items)
            {
                copy.items.Add(item.Clone());
            }

            copy.lastValue = lastValue;

            return copy;
        }

        public override string ToString()
        {
            string value = "";
            value = "<w:comboBox";

            // A null lastValue writes no attribute, while an empty string still writes an empty
            // lastValue attribute.
            if(lastValue != null)
            {
                value += " w:lastValue=\"" + Util.EncodeEscapeCharacters(lastValue) + "\"";
            }

            // The element is always written with an explicit end tag, even when there are no
            // items.
            value += ">";

            for(int i = 0; i < items.Count; i++)
            {
                value += items[i].ToString();
            }

            value += "</w:comboBox>";

            return value;
        }

        /// <summary>
        /// Specifies the content of the list of elements for the parent combo box content control.
        /// </summary>
        public IList<ComboBoxListItem> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Specifies the value of the parent combo box content control that has been selected in the combo box.
        /// </summary>
        public string LastValue
        {
            get { return lastValue; }
            set { lastValue = value; }
        }
    }
}
