/*
 * Represents one pivot table page field, the <pageField> element: a field index, an optional
 * selected item index, an OLAP hierarchy index and name, and a display caption. The internal
 * reader constructor reads the attributes and advances to the element's end. ToString writes the
 * element back as a self-closing tag, and Clone copies all five fields. Numeric fields use
 * long.MinValue to mean not set, and such fields, like null strings, are left out of the output.
 */
using System.Xml;

namespace  Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PageField
    {
        private string displayName = null;
        /// <summary>
        /// long.MinValue marks a missing fld attribute; any other value, including negatives, is
        /// written by ToString.
        /// </summary>
        private long fieldIndex = long.MinValue;
        private string hierarchyUniqueName = null;
        private long olapHierarchyIndex = long.MinValue;
        private long itemIndex = long.MinValue;

        public PageField()
        {
        }

        /// <summary>
        /// The reader must be on the &lt;pageField&gt; start tag; afterwards it rests on that
        /// element's end tag or on the empty tag itself.
        /// </summary>
        internal PageField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementLocalName = "pageField";

            displayName = reader.XmlReader.GetAttribute("cap");
            hierarchyUniqueName = reader.XmlReader.GetAttribute("name");
            string fieldIndex_string = reader.XmlReader.GetAttribute("fld");
            string olapHierarchyIndex_string = reader.XmlReader.GetAttribute("hier");
            string itemIndex_string = reader.XmlReader.GetAttribute("item");

            // An empty or missing attribute keeps the long.MinValue sentinel; text that is not an
            // integer within long range makes long.Parse throw.
            if (fieldIndex_string != null && fieldIndex_string.Length > 0)
            {
                fieldIndex = long.Parse(fieldIndex_string);
            }

            if (olapHierarchyIndex_string != null && olapHierarchyIndex_string.Length > 0)
            {
                olapHierarchyIndex = long.Parse(olapHierarchyIndex_string);
            }

            if (itemIndex_string != null && itemIndex_string.Length > 0)
            {
                itemIndex = long.Parse(itemIndex_string);
            }

            // No child content is stored; the loop only skips nodes until the element closes, so
            // any children are consumed and dropped.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementLocalName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PageField Clone()
        {
            // All fields are values or strings, so this flat copy is independent of the original.
            return new PageField() { displayName = displayName, fieldIndex = fieldIndex, olapHierarchyIndex = olapHierarchyIndex, itemIndex = itemIndex, hierarchyUniqueName = hierarchyUniqueName };
        }

        public override string ToString()
        {
            string attributes = "";

            if (fieldIndex > long.MinValue)
            {
                attributes += " fld=\"" + fieldIndex.ToString() + "\"";
            }

            if (itemIndex > long.MinValue)
            {
                attributes += " item=\"" + itemIndex.ToString() + "\"";
            }

            if (olapHierarchyIndex > long.MinValue)
            {
                attributes += " hier=\"" + olapHierarchyIndex.ToString() + "\"";
            }

            if (hierarchyUniqueName != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(hierarchyUniqueName) + "\"";
            }

            if (displayName != null)
            {
                attributes += " cap=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            // Output order is fld, item, hier, name, cap. For example, FieldIndex 2 and ItemIndex
            // 0 give <pageField fld="2" item="0"/>.
            return "<pageField" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets a name of a page field.
        /// </summary>
        public string DisplayName
        {
            // Stored in the cap attribute; null leaves the attribute out of the XML.
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        ///Gets or sets a zero-based field associated with the page field.
        /// </summary>
        public long FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        /// <summary>
        ///Gets or sets a name of a hierarchy.
        /// </summary>
        public string HierarchyUniqueName
        {
            // Stored in the name attribute and escaped on output; null omits it.
            get { return hierarchyUniqueName; }
            set { hierarchyUniqueName = value; }
        }

        /// <summary>
        ///Gets or sets a zero-based index of an OLAP hierarchy.
        /// </summary>
        public long OlapHierarchyIndex
        {
            get { return olapHierarchyIndex; }
            set { olapHierarchyIndex = value; }
        }

        /// <summary>
        ///Gets or sets a zero-based index of a selected item in the page field.
        /// </summary>
        public long ItemIndex
        {
            // long.MinValue when no item attribute was read or set.
            get { return itemIndex; }
            set { itemIndex = value; }
        }
    }
}
