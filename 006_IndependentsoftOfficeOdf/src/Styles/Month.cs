/*
 * Models a number:month element of a date format. It holds a display format, an optional calendar
 * name, and flags for textual and possessive display. The reader constructor takes these from the
 * current element's attributes, Clone copies them, and ToString writes a self-closing element.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class Month
	{
		private DisplayFormat format = DisplayFormat.None;
		private string calendar = null;
		/// <summary>
		/// Both flags stay false when their attributes are missing or empty. ToString writes them
		/// only when true, so false and absent are treated the same.
		/// </summary>
		private bool isTextual = false;
		private bool isPossessiveForm = false;

		public Month()
		{
            
		}

		/// <summary>
		/// Only attributes are read; the constructor never calls Read, so the reader stays on the
		/// same node.
		/// </summary>
		internal Month(InternalXmlReader reader)
		{
			string styleValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			calendar = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			string textualValue = reader.XmlReader.GetAttribute("textual", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			string possessiveFormValue = reader.XmlReader.GetAttribute("possessive-form", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

			if (styleValue != null && styleValue.Length > 0)
			{
				format = EnumUtil.ParseDisplayFormat(styleValue);
			}

			if (textualValue != null && textualValue.Length > 0)
			{
				isTextual = Util.ParseBoolean(textualValue);
			}

			if (possessiveFormValue != null && possessiveFormValue.Length > 0)
			{
				isPossessiveForm = Util.ParseBoolean(possessiveFormValue);
			}
		}

		public Month Clone()
		{
			Month month = new Month();
			month.calendar = calendar;
			month.format = format;
			month.isTextual = isTextual;
			month.isPossessiveForm = isPossessiveForm;

			return month;
		}

		/// <summary>
		/// With format None, calendar null and IsTextual true, the result is &lt;number:month
		/// number:textual="true"/&gt;.
		/// </summary>
		public override string ToString()
		{
            string formatString = "";
            
            if (format != DisplayFormat.None)
            {
                formatString += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            // A null calendar omits the attribute, while an empty string still writes
            // number:calendar="".
            if (calendar != null)
            {
                formatString += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }

            if (isTextual)
            {
                formatString += " number:textual=\"true\"";
            }

            if (isPossessiveForm)
            {
                formatString += " number:possessive-form=\"true\"";
            }

			return "<number:month" + formatString + "/>";
		}

        public DisplayFormat DisplayFormat
        {
            get
			{
				return format;
			}
            set
            {
                format = value;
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
