namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a date filter.
	/// </summary>
	public class DynamicFilter
	{
		/// <summary>
		/// A value of -1 means unset: ToString writes an attribute only when its value is above -1,
		/// so any negative value is left out as well.
		/// </summary>
		private double maxValue = -1;
		private double value = -1;
		private DynamicFilterType type = DynamicFilterType.None;

		/// <summary>
		/// Initializes a new instance of the DynamicFilter class.
		/// </summary>
		public DynamicFilter()
		{
		}

		/// <summary>
		/// Returns a copy of the DynamicFilter.
		/// </summary>
		/// <returns>Cloned object</returns>
		public DynamicFilter Clone()
		{

			return new DynamicFilter() { maxValue = maxValue, value = value, type = type };
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override string ToString()
		{
			// Values are written with the invariant culture, so 0.5 is always written as "0.5" and
			// never as "0,5", whatever the current culture.
			string element = "";

			if ( type != DynamicFilterType.None )
			{
				element += jv.vtr(87175) + SpreadsheetEnumConverter.gwb( type ) + jv.vtr(24950);
			}

			if ( this.value > -1 )
			{
				element += jv.vtr(87123) + this.value.ToString( System.Globalization.CultureInfo.InvariantCulture ) + jv.vtr(24950);
			}

			if ( this.maxValue > -1 )
			{
				element += jv.vtr(73949) + this.maxValue.ToString( System.Globalization.CultureInfo.InvariantCulture ) + jv.vtr(24950);
			}

			return jv.vtr(73899) + element + jv.vtr(24870);
		}

		/// <summary>
		/// Gets or sets a value of the maximum acceptable value for the filter.  This circumstance can be hit when using @type = "Q4" as this will use today's month and day range for quarter 4 plus a year offset.
		/// </summary>
        public double MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; }
		}

		/// <summary>
		/// Gets or sets a filter defined by the current date and time.
		/// </summary>
		public double Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Gets or sets a filter defined by type for the current date and time.
		/// </summary>
		public DynamicFilterType Type
		{
			get { return type; }
			set { type = value; }
		}
	}
}
