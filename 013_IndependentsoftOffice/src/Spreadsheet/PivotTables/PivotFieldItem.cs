using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents a field item.
    /// </summary>
    public class PivotFieldItem
    {
        private bool hasChildItems;
        private bool isExpanded;
        private bool drillAcrossAttributes;

        private bool isCalculatedMember;
        private bool isHidden;
        private bool hasMissingValue;

        private string caption;
        private bool hasStringValue;
        private bool hideDetails;

        /// <summary>
        /// None means no type attribute is written on output.
        /// </summary>
        private PivotItemType itemType = PivotItemType.None;
        /// <summary>
        /// -1 marks an item with no cache index. ToString writes the index only when it is zero or
        /// greater.
        /// </summary>
        private int itemIndex = -1;

        /// <summary>
        /// Initializes a new instance of the PivotFieldItem class.
        /// </summary>
        public PivotFieldItem()
        {

        }

        /// <summary>
        /// Gets or sets a value indicating whether this item has child items located in the down direction.
        /// </summary>
        public bool HasChildItems
        {
            get { return hasChildItems; }
            set { hasChildItems = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether do expand or collapse a row when HasChildItems property is set to true.
        /// </summary>
        public bool Expanded
        {
            get { return isExpanded; }
            set { isExpanded = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether do enable or disable drill across attributes for a given item child.
        /// </summary>
        public bool DrillAcrossAttributes
        {
            get { return drillAcrossAttributes; }
            set { drillAcrossAttributes = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this member is a calculated member being utilized as part of the cube calculation process.
        /// </summary>
        public bool IsCalculatedMember
        {
            get { return isCalculatedMember; }
            set { isCalculatedMember = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item contains missing values.
        /// </summary>
        public bool HasMissingValue
        {
            get { return hasMissingValue; }
            set { hasMissingValue = value; }
        }

        /// <summary>
        /// Gets or sets a caption for this item.
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item contains a string value.
        /// </summary>
        public bool HasStringValue
        {
            get { return hasStringValue; }
            set { hasStringValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to expand to a level that only shows details that appears unique within the scope.
        /// </summary>
        public bool HideDetails
        {
            get { return hideDetails; }
            set { hideDetails = value; }
        }

        /// <summary>
        /// Gets or sets item type.
        /// </summary>
        public PivotItemType Type
        {
            get { return itemType; }
            set { itemType = value; }
        }

        /// <summary>
        /// Gets or sets a zero-based index of a shared item in cache item collection.
        /// </summary>
        public int Index
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the PivotFieldItem class.
        /// </summary>
        /// <param name="index">A zero-based index of a shared item in cache item collection.</param>
        public PivotFieldItem(int index)
        {
            this.itemIndex = index;
        }

        /// <summary>
        /// Initializes a new instance of the PivotFieldItem class.
        /// </summary>
        /// <param name="type">Item type.</param>
        public PivotFieldItem(PivotItemType type)
        {
            this.itemType = type;
        }

        /// <summary>
        /// The reader must be positioned on the item's start element, because every attribute is
        /// read from the current node before the reader moves on.
        /// </summary>
        internal PivotFieldItem(IXmlReadable reader)
        {
            Load(reader);
        }

        private void Load(IXmlReadable reader)
        {
            // Only used by the loop at the end to recognise where this element closes.
            string elementName = "i";

            // Stays null when the attribute is absent, and ToString then writes no caption.
            caption = reader.Reader.GetAttribute("v");

            string d = reader.Reader.GetAttribute("d");
            string e = reader.Reader.GetAttribute("e");
            string f = reader.Reader.GetAttribute("f");
            string c = reader.Reader.GetAttribute("c");
            string h = reader.Reader.GetAttribute("h");
            string m = reader.Reader.GetAttribute("m");
            string s = reader.Reader.GetAttribute("s");
            string x = reader.Reader.GetAttribute("x");
            string t = reader.Reader.GetAttribute("t");
            string i = reader.Reader.GetAttribute("i");

            // A missing or empty attribute leaves the field at its default (false, None or -1), so
            // an item whose markup has no attributes gets the same values as the parameterless
            // constructor.
            if (d != null && d.Length > 0)
            {
                hasChildItems = d.ToBool();
            }

            if (e != null && e.Length > 0)
            {
                isExpanded = e.ToBool();
            }

            if (f != null && f.Length > 0)
            {
                drillAcrossAttributes = f.ToBool();
            }

            if (c != null && c.Length > 0)
            {
                isCalculatedMember = c.ToBool();
            }

            if (h != null && h.Length > 0)
            {
                isHidden = h.ToBool();
            }

            if (m != null && m.Length > 0)
            {
                hasMissingValue = m.ToBool();
            }

            if (s != null && s.Length > 0)
            {
                hasStringValue = s.ToBool();
            }

            if (x != null && x.Length > 0)
            {
                hideDetails = x.ToBool();
            }

            if (t != null && t.Length > 0)
            {
                itemType = t.ToPivotItemType();
            }

            if (i != null && i.Length > 0)
            {
                // int.Parse throws a FormatException for non-numeric text and an OverflowException
                // for values outside the Int32 range, so malformed markup stops the load here.
                itemIndex = int.Parse(i);
            }

            // Skip ahead until the reader sits on this item's own end tag, or on the start tag
            // itself when it is self-closing, so the caller resumes just after the item. Both the
            // local name and the main namespace must match, so a nested element with the same name
            // from another namespace does not stop the loop.
            while (!(reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == Namespace.Main &&
                     (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this PivotFieldItem object.
        /// </summary>
        /// <returns>A copy of this PivotFieldItem object.</returns>
        public PivotFieldItem Clone()
        {
            // All fields are value types except the caption, which is an immutable string, so the
            // copy shares no mutable state with the source.
            return new PivotFieldItem()
            {
                hasChildItems = hasChildItems,
                isExpanded = isExpanded,
                drillAcrossAttributes = drillAcrossAttributes,
                isCalculatedMember = isCalculatedMember,
                isHidden = isHidden,
                hasMissingValue = hasMissingValue,
                caption = caption,
                hasStringValue = hasStringValue,
                hideDetails = hideDetails,
                itemType = itemType,
                itemIndex = itemIndex
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Only non-default values become attributes. Flags that are false are left out, and
            // Load reads an absent attribute back as false.
            string str = "";

            if (caption != null)
            {
                // The caption is escaped so quotes, ampersands or angle brackets inside it cannot
                // end the attribute early or corrupt the markup.
                str += " v=\"" + caption.ToEscapedXml() + '"';
            }

            if (itemType != PivotItemType.None)
            {
                str += " t=\"" + itemType.ToValue() + '"';
            }

            if (isHidden)
            {
                str += " h=\"1\"";
            }
            if (hasStringValue)
            {
                str += " s=\"1\"";
            }
            if (hideDetails)
            {
                str += " x=\"1\"";
            }
            if (isCalculatedMember)
            {
                str += " c=\"1\"";
            }
            if (hasMissingValue)
            {
                str += " m=\"1\"";
            }
            if (hasChildItems)
            {
                str += " d=\"1\"";
            }

            if (itemIndex > -1)
            {
                str += " i=\"" + itemIndex.ToString() + '"';
            }

            if (isExpanded)
            {
                str += " e=\"1\"";
            }
            if (drillAcrossAttributes)
            {
                str += " f=\"1\"";
            }

            // Always emitted as a self-closing element. Load accepts this form through the
            // IsEmptyElement check.
            return "<i" + str + "/>";
        }
    }
}
