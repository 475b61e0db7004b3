/*
 * Represents an x item that points by number into shared items. SharedItems.Parse builds one for
 * each x child it meets, and SharedItems.Clone copies it through CloneItemValue.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class SharedItemIndex : ItemValue
    {
        /// <summary>
        /// Int32.MinValue marks that no index is set, and ToString then writes &lt;x/&gt; with no v
        /// attribute. An index set to Int32.MinValue is therefore not written.
        /// </summary>
        private int index = Int32.MinValue;

        public SharedItemIndex()
        {

        }

        public SharedItemIndex(int index)
        {
            this.index = index;
        }
        
        internal SharedItemIndex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A missing or empty v keeps the default, and a non-numeric one makes Int32.Parse throw.
        /// The loop stops at once on an empty x element, otherwise at its end tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String endElement = "x";

            string indexValue = reader.XmlReader.GetAttribute("v");

            if (indexValue != null && indexValue.Length > 0)
            {
                index = Int32.Parse(indexValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
                      
        /// <summary>
        /// Creates a new copy of SharedItemIndex.
        /// <returns>Returns a new copy of SharedItemIndex.</returns>
        /// </summary>
        public SharedItemIndex Clone()
        {
            return new SharedItemIndex { index = index };
        }

        internal override ItemValue CloneItemValue()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // For example, index 5 gives <x v="5"/>.
            if (index > Int32.MinValue)
            {
                attributes += " v=\"" + index + "\"";
            }
      
            return "<x" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the index that is the reference to a shared item in the Shared Items.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
