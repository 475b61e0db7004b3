/*
 * Represents one sortCondition element with no parsing code of its own. Its values arrive through
 * the properties, which SortState's parser fills, and ToString serializes them as an
 * x:sortCondition fragment. Sentinel defaults mark a value as unset so it is omitted on output: -1
 * for the two ids and None for the two enums.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class SortCondition
    {
        private string customList;
        private bool descending;
        /// <summary>
        /// -1 means no differential format is set, because ToString only writes dxfId for values of
        /// zero or more.
        /// </summary>
        private int formatID = -1;
        private int iconID = -1;
        private IconSetType iconSetType = IconSetType.None;
        private string _reference;
        private SortBy sortBy = SortBy.None;

        public SortCondition()
        {            
        }

        /// <summary>
        /// Copies every field one by one. The fields are strings, bools, ints and enums, so the
        /// copy shares no mutable state with the original.
        /// </summary>
        public SortCondition Clone()
        {
            SortCondition newSortCondition = new SortCondition();

            newSortCondition.customList = customList;
            newSortCondition.descending = descending;
            newSortCondition.formatID = formatID;
            newSortCondition.iconID = iconID;
            newSortCondition.iconSetType = iconSetType;
            newSortCondition._reference = _reference;
            newSortCondition.sortBy = sortBy;
            
            return newSortCondition;
        }

        public override string ToString()
        {
            string attributesText = "";

            if (customList != null)
            {
                attributesText += " customList=\"" + Util.EncodeXmlAttribute(customList) + "\"";
            }

            // Only true is written, as "1"; false is the default and is omitted.
            if (descending != false)
            {
                attributesText += " descending=\"1\"";
            }

            // For example, FormatID 0 writes dxfId="0", while -1 or any other negative value
            // writes nothing.
            if (formatID > -1)
            {
                attributesText += " dxfId=\"" + formatID.ToString() + "\"";
            }

            if (iconID > -1)
            {
                attributesText += " iconId=\"" + iconID.ToString() + "\"";
            }

            // Enum values become attribute text through EnumUtil.Parse, and None never reaches it
            // because it is filtered out here.
            if (iconSetType != IconSetType.None)
            {
                attributesText += " iconSet=\"" + EnumUtil.Parse(iconSetType) + "\"";
            }

            if (_reference != null)
            {
                attributesText += " ref=\"" + Util.EncodeXmlAttribute(_reference) + "\"";
            }

            if (sortBy != SortBy.None)
            {
                attributesText += " sortBy=\"" + EnumUtil.Parse(sortBy) + "\"";
            }

            return "<x:sortCondition " + attributesText + " />";
        }        

        public string CustomList
        {
            get { return customList; }
            set { customList = value; }
        }

        public bool Descending
        {
            get { return descending; }
            set { descending = value; }
        }        

        public int FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }

        public int IconID
        {
            get { return iconID; }
            set { iconID = value; }
        }

        public IconSetType IconSetType
        {
            get { return iconSetType; }
            set { iconSetType = value; }
        }

        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        public SortBy SortBy
        {
            get { return sortBy; }
            set { sortBy = value; }
        }        
    }
}
