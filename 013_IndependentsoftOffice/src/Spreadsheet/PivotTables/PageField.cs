using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// A page field of the pivot table.
    /// </summary>
	public class PageField
    {
        private string displayName;
        /// <summary>
        /// long fields use Int64.MinValue for "not set", so 0 and negative numbers can still be
        /// written.
        /// </summary>
        private long fieldIndex = Int64.MinValue;
        private long olapHierarchyIndex = Int64.MinValue;
        private long itemIndex = Int64.MinValue;
        private string hierarchyUniqueName;

        /// <summary>
        /// Construct new PageField.
        /// </summary>
        public PageField()
		{
		}

        /// <summary>
        /// Expects the reader on the pageField start tag; reads the attributes before the loop moves
        /// the reader.
        /// </summary>
        internal PageField(XmlReader reader)
        {
            displayName = reader.GetAttribute("caption");
            hierarchyUniqueName = reader.GetAttribute("name");

            string fieldIndexString = reader.GetAttribute("fld");
            string ohiString = reader.GetAttribute("hier");
            string itemIndexString = reader.GetAttribute("item");

            // Absent or empty attributes stay at Int64.MinValue; other non-numeric text makes
            // Int64.Parse throw.
            if (fieldIndexString != null && fieldIndexString.Length > 0)
            {
                fieldIndex = Int64.Parse(fieldIndexString);
            }
            if (ohiString != null && ohiString.Length > 0)
            {
                olapHierarchyIndex = Int64.Parse(ohiString);
            }
            if (itemIndexString != null && itemIndexString.Length > 0)
            {
                itemIndex = Int64.Parse(itemIndexString);
            }

            // Skips to the end of pageField, or stops at once when it is self-closing, so the
            // caller goes on after this element.
            while (true)
            {
                if (reader.LocalName == "pageField" && reader.NamespaceURI == SpreadsheetSchema.Main)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Create a new PageField as copy of an existing one.
        /// </summary>
        /// <returns>A new PageField</returns>
        public PageField Clone()
        {
            return new PageField() { displayName = displayName, fieldIndex = fieldIndex, olapHierarchyIndex = olapHierarchyIndex, itemIndex = itemIndex, hierarchyUniqueName = hierarchyUniqueName };
        }

        /// <summary>
        /// Writes a self-closing pageField, and only with the attributes that are set.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (fieldIndex > Int64.MinValue)
            {
                attributes = attributes + "fld=\"" + fieldIndex.ToString() + "\" ";
            }
            if (itemIndex > Int64.MinValue)
            {
                attributes = attributes + "item=\"" + itemIndex.ToString() + "\" ";
            }
            if (olapHierarchyIndex > Int64.MinValue)
            {
                attributes = attributes + "hier=\"" + olapHierarchyIndex.ToString() + "\" ";
            }
            // String attributes are written only when not null; an empty string still gives an
            // empty attribute.
            if (hierarchyUniqueName != null)
            {
                attributes = attributes + "name=\"" + SpreadsheetUtil.EncodeXml(hierarchyUniqueName) + "\" ";
            }
            if (displayName != null)
            {
                attributes = attributes + "caption=\"" + SpreadsheetUtil.EncodeXml(displayName) + "\" ";
            }

            return "<pageField " + attributes + "/>";
        }

        /// <summary>
        /// The display name of the page field.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// The index of the page field in the pivot cache.
        /// </summary>
        public long FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        /// <summary>
        /// When not empty, this attribute contains the 0-based index of the OLAP hierarchy into the collection of hierarchies returned by the OLAP server.
        /// </summary>
        public long OlapHierarchyIndex
        {
            get { return olapHierarchyIndex; }
            set { olapHierarchyIndex = value; }
        }
        /// <summary>
        /// Indicates the 0-based index of the item employed as a page item of the page field.
        /// </summary>
        public long ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        /// <summary>
        /// The page item name as it appears in the cache definition.
        /// </summary>
        public string HierarchyUniqueName
        {
            get { return hierarchyUniqueName; }
            set { hierarchyUniqueName = value; }
        }
    }
}
