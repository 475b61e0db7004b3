namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a filter using a cells icon.
    /// </summary>
    public class IconFilter
    {
        /// <summary>
        /// -1 means no icon index; ToString writes iconId only for values of 0 or more.
        /// </summary>
        private int iconId = -1;
        /// <summary>
        /// None means no icon set is chosen, and the iconSet attribute is then omitted.
        /// </summary>
        private IconSetType iconType = IconSetType.None;

        /// <summary>
        /// Constructor
        /// </summary>
        public IconFilter()
        {
        }

        /// <summary>
        /// Creates a copy of the icon filter.
        /// </summary>
        /// <returns>A new icon filter object that is a copy of this icon filter</returns>
        public IconFilter Clone()
        {
            // Both fields are value types, so the copy shares nothing with the original.
            return new IconFilter
            {
                iconId = iconId,
                iconType = iconType,
            };
        }

        /// <summary>
        /// Returns the XML representation of the icon filter.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string attributes = "";

            if (iconType != IconSetType.None)
            {
                attributes += " iconSet=\"" + Conversion.IconSetTypeToString(iconType) + "\"";
            }

            if (iconId > -1)
            {
                attributes += " iconId=\"" + iconId.ToString() + "\"";
            }

            return "<iconFilter" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the index of the icon within the icon set.
        /// </summary>
        public int IconID
        {
            get
            {
                return iconId;
            }
            set
            {
                iconId = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon set type.
        /// </summary>
        public IconSetType IconSetType
        {
            get
            {
                return iconType;
            }
            set
            {
                iconType = value;
            }
        }
    }
}
