/*
 * Models a number:minutes element of a date or time format; its only data is a display format,
 * read from and written to the number:style attribute.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public class Minutes
    {
        /// <summary>
        /// None stands for an absent attribute: a missing or empty number:style leaves it, and
        /// ToString then omits the attribute.
        /// </summary>
        private DisplayFormat format = DisplayFormat.None;

        public Minutes()
        {
        }

		internal Minutes(InternalXmlReader reader)
        {
            string styleValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

			if (styleValue != null && styleValue.Length > 0)
			{
				format = EnumUtil.ParseDisplayFormat(styleValue);
			}            
        }

        public Minutes Clone()
        {
            Minutes minutes = new Minutes();
            minutes.format = format;
            return minutes;
        }

        public override string ToString()
        {              
            string str = "";

            if (format != DisplayFormat.None)
            {
               // The DisplayFormat overload of EnumUtil.ParseDisplayFormat turns the value back
               // into attribute text.
               str += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

			str = "<number:minutes" + str + "/>";
			return str;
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
    }
}
