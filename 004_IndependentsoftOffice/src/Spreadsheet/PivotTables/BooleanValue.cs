/*
 * Holds one boolean item of a pivot table's item list, read from and written back as a "b" element
 * in the spreadsheet namespace. The internal constructor lets Parse consume the element from a
 * reader shared with the caller and leave it on that element's end, so the caller's own loop can
 * carry on from there. The public constructors and setters build an item by hand. ToString turns
 * the fields into attributes plus an optional "x" child, and Clone and CloneItemValue copy every
 * field into a new instance.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class BooleanValue : ItemValue
    {
        private string caption;
        /// <summary>
        /// -1 marks the "cp" attribute as absent, and ToString writes it only when the value is
        /// zero or more.
        /// </summary>
        private int count = -1;
        private bool hasCalculatedValue;
        private bool isUnusedItem;
        private bool val;
        /// <summary>
        /// int.MinValue means no "x" child was read or set. Any other value, negative ones
        /// included, is written as &lt;x v="..."/&gt;.
        /// </summary>
        private int index = int.MinValue;

        public BooleanValue()
        {
        }

        public BooleanValue(bool value)
        {
            this.val = value;
        }

        internal BooleanValue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, while the reader is still on the "b" start element, because
        /// GetAttribute only sees the current node. A missing or empty attribute leaves the field
        /// at its initial value. A non-numeric "cp" or "x" value throws from int.Parse.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "b";

            this.caption = reader.XmlReader.GetAttribute("c");
            string countValue = reader.XmlReader.GetAttribute("cp");
            string hasCalculatedValueValue = reader.XmlReader.GetAttribute("f");
            string isUnusedItemValue = reader.XmlReader.GetAttribute("u");
            string value = reader.XmlReader.GetAttribute("v");

            if (countValue != null && countValue.Length > 0)
            {
                this.count = int.Parse(countValue);
            }

            if (hasCalculatedValueValue != null && hasCalculatedValueValue.Length > 0)
            {
                this.hasCalculatedValue = SpreadsheetEnumUtil.ParseBoolean(hasCalculatedValueValue);
            }

            if (isUnusedItemValue != null && isUnusedItemValue.Length > 0)
            {
                this.isUnusedItem = SpreadsheetEnumUtil.ParseBoolean(isUnusedItemValue);
            }

            if (value != null && value.Length > 0)
            {
                this.val = SpreadsheetEnumUtil.ParseBoolean(value);
            }

            // Walks forward to the end of this "b" element, or stops at once when "b" is
            // self-closing. Each "x" child met on the way sets index, so if there are several the
            // last one wins. Other children are passed over.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string id = reader.XmlReader.GetAttribute("v");

                    if (id != null && id.Length > 0)
                    {
                        this.index = int.Parse(id);
                    }
                }

                // This test comes after the "x" test so that the loop ends with the reader on the
                // closing "b" node rather than past it, leaving the next Read to the caller.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BooleanValue Clone()
        {
            BooleanValue clone = new BooleanValue();
            clone.caption = this.caption;
            clone.count = this.count;
            clone.hasCalculatedValue = this.hasCalculatedValue;
            clone.isUnusedItem = this.isUnusedItem;
            clone.val = this.val;
            clone.index = this.index;

            return clone;
        }

        /// <summary>
        /// Lets code that holds the base ItemValue copy this item without knowing its concrete
        /// type.
        /// </summary>
        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

        /// <summary>
        /// Always writes "v" as 1 or 0, and writes the other flags only when they are true.
        /// Example: val true, index 3 and all else at its initial value gives &lt;b v="1"&gt;&lt;x
        /// v="3"/&gt;&lt;/b&gt;. The element is never self-closing.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (val)
            {
                attributes += " v=\"1\"";
            }
            else
            {
                attributes += " v=\"0\"";
            }

            if (isUnusedItem)
            {
                attributes += " u=\"1\"";
            }

            if (hasCalculatedValue)
            {
                attributes += " f=\"1\"";
            }

            if (this.caption != null)
            {
                attributes += " c=\"" + Util.EncodeEscapeCharacters(this.caption) + "\"";
            }

            if (this.count > -1)
            {
                attributes += " cp=\"" + this.count.ToString() + "\"";
            }

            string itemText = "<b" + attributes + ">";

            if (this.index > int.MinValue)
            {
                itemText += "<x v=\"" + this.index.ToString() + "\"/>";
            }

            itemText += "</b>";

            return itemText;
        }

        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                this.caption = value;
            }
        }

        public int Count
        {
            get
            {
                return this.count;
            }

            set
            {
                this.count = value;
            }
        }

        public bool HasCalculatedValue
        {
            get
            {
                return this.hasCalculatedValue;
            }

            set
            {
                this.hasCalculatedValue = value;
            }
        }

        public bool IsUnusedItem
        {
            get
            {
                return this.isUnusedItem;
            }

            set
            {
                this.isUnusedItem = value;
            }
        }

        public bool Value
        {
            get
            {
                return this.val;
            }

            set
            {
                this.val = value;
            }
        }

        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                this.index = value;
            }
        }
    }
}
