/*
 * Holds the display format of a number:seconds element and writes it as a self-closing tag. The
 * number:format attribute comes from Helper.GetDisplayFormat and is added only when the format is
 * not None, which is the default.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class Seconds
	{
		private DisplayFormat displayFormat = DisplayFormat.None;
		      
		public Seconds()
		{
		}
    

		public Seconds Clone()
        {
            Seconds o = new Seconds();
            o.displayFormat = this.displayFormat;

			return o;
		}
    
        public override String ToString()
        {
            string returnValue = "";
           
            if(displayFormat != DisplayFormat.None)
			{
				returnValue = returnValue + " number:format=\"" + Helper.GetDisplayFormat(displayFormat) + "\"";
			}

            return "<number:seconds" + returnValue + "/>";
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
