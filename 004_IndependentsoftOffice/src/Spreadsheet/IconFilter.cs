namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Icon set filter
	/// </summary>
	public class IconFilter
	{
        #region Properties
		/// <summary>
		/// -1 means no icon index is set; zero is a valid index and is written.
		/// </summary>
		private int iconID = -1;
		
		/// <summary>
		/// The icon index within this one signed integer.
		/// </summary>
		public int IconID
		{
			get
			{
				return iconID;
			}
			set
			{
				iconID = value;
			}
		}

		private IconSetType iconSetType = IconSetType.None;

		/// <summary>
		/// Specifies which icon set this filter is used for
		/// </summary>
		public IconSetType IconSetType
		{
			get
			{
				return iconSetType;
			}
			set
			{
				iconSetType = value;
			}
		}

        #endregion

		/// <summary>
		/// Both fields are value types, so the copy is independent of the original.
		/// </summary>
		public IconFilter Clone()
		{
			IconFilter filter = new IconFilter();
			filter.iconID = iconID;
			filter.iconSetType = iconSetType;
			return filter;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
			// Attribute order here is iconSet first and then iconId.
			if (iconSetType != IconSetType.None)
			{
				attributes += " iconSet=\"" + SpreadsheetEnumUtil.ParseIconSetType(iconSetType) + "\"";
			}
		
			if (iconID > -1)
			{
				attributes += " iconId=\"" + iconID +"\"";
			}
		return "<iconFilter" + attributes + "/>";
		}
	}
}
