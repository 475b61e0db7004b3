/*
 * Holds the options of a number:month element and serializes them as one self-closing tag. Each
 * option is written only when set: DisplayFormat other than None, a non-null Calendar, or a true
 * flag. Clone copies all four fields.
 */
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
	public class Month
	{
		private DisplayFormat displayFormat = DisplayFormat.None;
		private string calendar;
		private bool isTextual;
		private bool isPossessiveForm;

		public Month()
		{
		}
		
		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public Month Clone()
		{
			Month month = new Month();
					
		    month.calendar = calendar;
			month.displayFormat = displayFormat;
			month.isTextual = isTextual;
			month.isPossessiveForm = isPossessiveForm;
		    
			return month;
		}

		/// <summary>
		/// Attributes are written in a fixed order: style, calendar, textual, then possessive-form.
		/// For example, Calendar "gregorian" with IsTextual true gives &lt;number:month
		/// number:calendar="gregorian" number:textual="true"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string xml = "";
			
			if(displayFormat != DisplayFormat.None)
			{
				xml += " number:style=\"" + EnumUtil.ParseDisplayFormat(displayFormat) + "\"";
			}

			// The calendar text is escaped because it goes inside a double-quoted attribute value.
			if(calendar != null)
			{
				xml += " number:calendar=\"" + System.Security.SecurityElement.Escape(calendar) + "\"";
			}
			
			// A false flag writes no attribute at all, rather than "false".
			if(isTextual)
			{
				xml += " number:textual=\"true\"";
			}
			
			if(isPossessiveForm)
			{
				xml += " number:possessive-form=\"true\"";
			}
			
			return ("<number:month" + xml + "/>");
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
		
		public string Calendar
		{
			get
			{
				return calendar;
			}
			set
			{
				calendar = value;
			}
		}
		
		public bool IsTextual
		{
			get
			{
				return isTextual;
			}
			set
			{
				isTextual = value;
			}
		}
		
		public bool IsPossessiveForm
		{
			get
			{
				return isPossessiveForm;
			}
			set
			{
				isPossessiveForm = value;
			}
		}
	}
}
