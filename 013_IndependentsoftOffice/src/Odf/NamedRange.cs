namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a named range of cells in a spreadsheet document
	/// </summary>
	public class NamedRange : NamedElement
	{
		private string name;
		private string cellRangeAddress;
		private string baseCellAddress;
		private string rangeUsableAs;

		/// <summary>
		/// Initializes a new instance of the <see cref="Independentsoft.Office.Odf.NamedRange"/> class.
		/// </summary>
		public NamedRange()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Independentsoft.Office.Odf.NamedRange"/> class using the specified name.
		/// </summary>
		/// <param name="name">Specifies the name of a created range cell range</param>
		public NamedRange(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public NamedRange Clone()
		{
			// All four fields are strings, so the copy shares no state with the original.
			return new NamedRange { name = this.name, cellRangeAddress = this.cellRangeAddress, baseCellAddress = this.baseCellAddress, rangeUsableAs = this.rangeUsableAs };
		}

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public override NamedElement CloneNamedElement()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the named range as a string.
		/// </summary>
		/// <returns> A string representing the named range.</returns>
		public override string ToString()
		{
			// Each attribute appears only when its value is not null; an empty string still
			// produces an attribute with an empty value.
			string text = "";

			if (name != null)
			{
				text += " table:name='" + Utilities.EncodeToXml(name) + "'";
			}

			if (cellRangeAddress != null)
			{
				// The range address is written as given and not checked as a cell reference.
				text += " table:cell-range-address='" + Utilities.EncodeToXml(cellRangeAddress) + "'";
			}

			if (baseCellAddress != null)
			{
				text += " table:base-cell-address='" + Utilities.EncodeToXml(baseCellAddress) + "'";
			}

			if (rangeUsableAs != null)
			{
				text += " table:range-usable-as='" + Utilities.EncodeToXml(rangeUsableAs) + "'";
			}

			// Always self-closing, since a named range carries no child content here.
			return "<table:named-range" + text + "/>";
		}

		/// <summary>
		/// Gets or sets the name of spreadsheet range.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the reference to a spreadsheet range.
		/// </summary>
		public string CellRangeAddress
		{
			get { return cellRangeAddress; }
			set { cellRangeAddress = value; }
		}

		/// <summary>
		/// Gets or sets a address where an expression is evaluated.
		/// </summary>
		public string BaseCellAddress
		{
			get { return baseCellAddress; }
			set { baseCellAddress = value; }
		}

		/// <summary>
		/// Gets or sets  the usage of a cell range.
		/// </summary>
		public string RangeUsableAs
		{
			get { return rangeUsableAs; }
			set { rangeUsableAs = value; }
		}
	}
}
