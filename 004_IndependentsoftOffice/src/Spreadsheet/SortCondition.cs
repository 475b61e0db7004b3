namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents sort condition.
    /// </summary>
    public class SortCondition
    {
        private string customList;
        private bool descending;
        /// <summary>
        /// -1 means "not set"; ToString writes dxfId only for values 0 and above.
        /// </summary>
        private int formatID = -1;
        /// <summary>
        /// Same -1 sentinel as formatID, controlling whether iconId is written.
        /// </summary>
        private int iconID = -1;
        private IconSetType iconSetType = IconSetType.None;
        private string reference;
        private SortBy sortBy = SortBy.None;

        /// <summary>
        /// Initializes a new instance of the SortCondition class.
        /// </summary>
        public SortCondition()
        {
        }

        /// <summary>
        /// Creates new cloned instance of the SortCondition object.
        /// </summary>
        public SortCondition Clone()
        {
            // All fields are strings, value types or enums, so the clone shares no mutable state
            // with the source.
            return new SortCondition { customList = customList, descending = descending
                , formatID = formatID, iconID = iconID, iconSetType = iconSetType, reference = reference, sortBy = sortBy};
        }

        /// <summary>
        /// Attribute order is fixed here; each is written only when it differs from its default, so
        /// a new SortCondition gives "&lt;sortCondition/&gt;".
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (customList != null)
            {
                attributes += " customList=\"" + Util.EncodeEscapeCharacters(customList) + "\"";
            }

            // Only true is written, as "1"; false is the default and is left out.
            if (descending)
            {
                attributes += " descending=\"1\"";
            }

            // A negative value set through FormatID is treated like unset and dropped on write.
            if (formatID > -1)
            {
                attributes += " dxfId=\"" + formatID + "\"";
            }

            if (iconID > -1)
            {
                attributes += " iconId=\"" + iconID + "\"";
            }

            if (iconSetType != IconSetType.None)
            {
                attributes += " iconSet=\"" + SpreadsheetEnumUtil.ParseIconSetType(iconSetType) + "\"";
            }

            if (reference != null)
            {
                // ref is escaped like the other free-text values because it goes inside a quoted
                // attribute.
                attributes += " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            if (sortBy != SortBy.None)
            {
                attributes += " sortBy=\"" + SpreadsheetEnumUtil.ParseSortBy(sortBy) + "\"";
            }

            return "<sortCondition" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets custom list.
        /// </summary>
        public string CustomList
        {
            get { return customList; }
            set { customList = value; }
        }

        /// <summary>
        /// Gets or sets descending.
        /// </summary>
        public bool Descending
        {
            get { return descending; }
            set { descending = value; }
        }

        /// <summary>
        /// Gets or sets format ID.
        /// </summary>
        public int FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }

        /// <summary>
        /// Gets or sets icon ID.
        /// </summary>
        public int IconID
        {
            get { return iconID; }
            set { iconID = value; }
        }

        /// <summary>
        /// Gets or sets icon set type.
        /// </summary>
        public IconSetType IconSetType
        {
            get { return iconSetType; }
            set { iconSetType = value; }
        }

        /// <summary>
        /// Gets or sets reference.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// Gets or sets sort by.
        /// </summary>
        public SortBy SortBy
        {
            get { return sortBy; }
            set { sortBy = value; }
        }
    }
}
