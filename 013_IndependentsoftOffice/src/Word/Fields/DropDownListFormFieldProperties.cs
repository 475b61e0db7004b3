/*
 * Holds the drop-down settings of a form field (two numbers and a list of entries) and converts
 * them to and from WordprocessingML w:ddList markup. The reader constructor fills an instance from
 * the element the XmlReader is on, ToString writes it back, and IsEmpty compares markup with what
 * a fresh instance writes. Both numbers use -1 to mean unset, and an unset number is left out of
 * the output.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
    public class DropDownListFormFieldProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // A new instance has both numbers at -1 and no entries, so it writes only the opening
            // and closing ddList tags; that exact string, null or empty all count as empty.
            return xml == null || xml.Length == 0 || xml == new DropDownListFormFieldProperties().ToString();
        }

        private long dropDownResult = -1;
        private long selection = -1;
        private IList<DropDownListEntry> listEntries = new List<DropDownListEntry>();

        public DropDownListFormFieldProperties()
        {
        }

        internal DropDownListFormFieldProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks forward node by node from the reader's current position, collecting w:listEntry,
        /// w:result and w:default children, and stops on the closing w:ddList or on a self-closing
        /// w:ddList, leaving the reader on that node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endName = "ddList";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "listEntry" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // A listEntry without a w:val attribute is skipped rather than added as an
                    // empty entry.
                    if (attribute != null)
                    {
                        DropDownListEntry entry = new DropDownListEntry(attribute);
                        listEntries.Add(entry);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "result" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (attribute != null && attribute.Length > 0)
                    {
                        // int.Parse throws on text that is not an integer; a missing or empty val
                        // leaves the value at -1.
                        dropDownResult = int.Parse(attribute);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "default" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attribute = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (attribute != null && attribute.Length > 0)
                    {
                        selection = int.Parse(attribute);
                    }
                }

                // The end test runs after the child tests so that an empty w:ddList element, which
                // has no end tag, also ends the loop.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DropDownListFormFieldProperties Clone()
        {
            DropDownListFormFieldProperties item = new DropDownListFormFieldProperties();
            item.dropDownResult = dropDownResult;

            foreach (DropDownListEntry entry in listEntries)
            {
                // Each entry is copied through its own Clone into the copy's separate list.
                item.listEntries.Add(entry.Clone());
            }

            item.selection = selection;

            return item;
        }

        public override string ToString()
        {
            string value = "<w:ddList>";

            // Children are always written in this order: default, then result, then the entries in
            // list order.
            if (selection > -1)
            {
                value = value + "<w:default w:val=\"" + selection.ToString() + "\"/>";
            }

            if (dropDownResult > -1)
            {
                value = value + "<w:result w:val=\"" + dropDownResult.ToString() + "\"/>";
            }

            for (int i = 0; i < listEntries.Count; i++)
            {
                value += listEntries[i].ToString();
            }

            value += "</w:ddList>";

            return value;
        }

        internal static bool IsDropDownListProperties(string localName)
        {
            if (localName == "ddList")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the live list, so adding or removing entries through it changes this instance
        /// and its markup.
        /// </summary>
        public IList<DropDownListEntry> ListEntries
        {
            get
            {
                return listEntries;
            }
        }

        /// <summary>
        /// Reads and writes the value parsed from and written as w:result.
        /// </summary>
        public long Default
        {
            get
            {
                return dropDownResult;
            }
            set
            {
                dropDownResult = value;
            }
        }

        /// <summary>
        /// Reads and writes the value tied to w:default; any value below zero leaves that element
        /// out.
        /// </summary>
        public long Selection
        {
            get
            {
                return selection;
            }
            set
            {
                selection = value;
            }
        }
    }
}
