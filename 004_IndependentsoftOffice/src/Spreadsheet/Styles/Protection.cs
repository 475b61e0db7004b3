namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Locking properties for a cell.
	/// These properties are flags used with the worksheet level protection (§18.3.1.85) properties to control specific operations on a protected worksheet.
	/// For each property with a true value, that action is prevented when the worksheet is protected.
	/// </summary>
	public class Protection
	{
		/// <summary>
		/// Stored as "1", "0" or null so that an attribute absent on input stays absent on output;
		/// the bool properties cannot express that third state.
		/// </summary>
		private string isHiddenString;
		private string isLockedString;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Protection()
		{ 
		}

		internal Protection(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string nodeName = "protection";

			string hiddenAttribute = reader.XmlReader.GetAttribute("hidden");
			string lockedAttribute = reader.XmlReader.GetAttribute("locked");

			if (hiddenAttribute != null && hiddenAttribute.Length > 0)
			{
				// Any accepted boolean spelling is normalised to "1" or "0" before it is stored.
				bool isHiddenAttribute = SpreadsheetEnumUtil.ParseBoolean(hiddenAttribute);
				isHiddenString = isHiddenAttribute ? "1" : "0";
			}

			if (lockedAttribute != null && lockedAttribute.Length > 0)
			{
				bool isLockedAttribute = SpreadsheetEnumUtil.ParseBoolean(lockedAttribute);
				isLockedString = isLockedAttribute ? "1" : "0";             
			}

			// Advances to the end of this protection element so the caller continues after it.
			while (true)
			{
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Assigns a protection to a new instance.
		/// </summary>
		/// <returns>Copied protection.</returns>
		public Protection Clone()
		{
			// Copies the null state too, so absent attributes stay absent in the copy.
			return new Protection() { isHiddenString = isHiddenString, isLockedString = isLockedString };
        }

		/// <summary>
		/// Returns protection definition in XML format.
		/// </summary>
		/// <returns>Protection definition in XML format.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (isHiddenString != null)
			{
				attributes = attributes + " hidden=" + "\"" + isHiddenString + "\"";
			}

			if (isLockedString != null)
			{
				attributes = attributes + " locked=" + "\"" + isLockedString + "\"";
			}


			return "<protection" + attributes  + "/>";
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if a cell is hidden, which hides the formula within it from being displayed within Excel.
		/// This property is flag used with the sheet.sheetProtection (Sheet Protection Options) element to control if the contents of a protected cell is hidden or not.
		/// It indicates the cells which have this formatting applied should have the contents hidden when the worksheet is in a protected state. 
		/// These cells appear as blank in both the formula bar and worksheet. This supports the assignment of "hide formula" functionality to specific cells on a worksheet.
		/// </summary>
		public bool IsHidden
		{
			get
			{
				// Null and "0" both read as false.
				if (isHiddenString != null && isHiddenString == "1")
				{
					return true;
				}

				return false;
			}
			set
			{
                // Setting either value always makes the attribute appear in ToString, even when
                // false.
                if (value)
                {
					isHiddenString = "1";
                    return;
                }

				isHiddenString = "0";
            }
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if a cell is locked.
		/// This property is flag used with the sheetProtection (Sheet Protection Options) element to control if the formatted cells can be affected when the sheet level protection settings are turned on. 
		/// This supports specifically blocking changes to specified cells on a sheet through inheritance of a cell format property.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				if (isLockedString != null && isLockedString == "1")
				{
					return true;
				}

				return false;
			}
			set
			{
				if (value)
				{
					isLockedString = "1";
					return;
				}
			
				isLockedString = "0";
			}
		}

	}
}
