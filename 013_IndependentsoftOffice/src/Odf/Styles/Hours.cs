/*
 * Represents an ODF number:hours element whose only setting is a DisplayFormat; Clone copies it
 * and ToString emits the element.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class Hours
	{
		private DisplayFormat displayFormat = Independentsoft.Office.Odf.Styles.DisplayFormat.None;

		public Hours()
		{

		}

		public Hours Clone()
		{
			return new Hours() { displayFormat = this.displayFormat };
        }

		public override string ToString()
        {
			string xml = "";

			// None, the default, adds nothing; any other value adds text built from
			// StyleWriter.GetDisplayFormat.
			if (displayFormat != Independentsoft.Office.Odf.Styles.DisplayFormat.None)
			{
				xml = xml + "<number:textstyle-properties number:display-factor=\"" + StyleWriter.GetDisplayFormat(displayFormat) + "\"";
			}

			return " <number:hours " + xml + "> </number:hours>";            
		}

		public DisplayFormat DisplayFormat
		{
			get { return displayFormat; }
			set { this.displayFormat = value; }
		}      
	}
}
