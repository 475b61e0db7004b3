namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Writes a number:minutes element for a time or date format.
	/// </summary>
	public class Minutes
	{		
		private DisplayFormat displayFormat = DisplayFormat.None;
		
		public Minutes()
		{
		}
		
		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public Minutes Clone()
		{
			Minutes elapsedTime = new Minutes();
			elapsedTime.displayFormat = displayFormat;
		    
			return elapsedTime;
		}
		
		public override string ToString()
		{
			string xml = "";
			
			// None means no number:style attribute is written, leaving the choice to the reader of
			// the markup.
			if(displayFormat != DisplayFormat.None)
			{
				xml += " number:style=\"" + EnumUtil.ParseDisplayFormat(displayFormat) + "\"";
			}
			
			return ("<number:minutes" + xml + "/>");
		}

		public DisplayFormat DisplayFormat
		{
			get
			{
				return displayFormat;
			}
			set
			{
				displayFormat = value;
			}
		}
	}
}
