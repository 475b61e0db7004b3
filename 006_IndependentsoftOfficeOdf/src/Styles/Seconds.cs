/*
 * Models a number:seconds element with an optional display format and decimal-place count. They
 * are read from attributes and written back as a self-closing element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Seconds
    {
        private DisplayFormat format;
        /// <summary>
        /// -1 means not set. ToString writes number:decimal-places only for values of 0 or more.
        /// </summary>
        private int decimalPlaces = -1;

        public Seconds()
        {
        }

        /// <summary>
        /// Reads attributes only and does not move the reader off the number:seconds element.
        /// </summary>
        internal Seconds(InternalXmlReader reader)
        {
            string formatValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string decimalPlacesValue = reader.XmlReader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            if (decimalPlacesValue != null && decimalPlacesValue.Length > 0)
            {
                decimalPlaces = Util.ParseInteger(decimalPlacesValue);
            }

            if (formatValue != null && formatValue.Length > 0)
            {
                format = EnumUtil.ParseDisplayFormat(formatValue);
            }
        }

        public Seconds Clone()
        {
            return new Seconds() { format = format, decimalPlaces = decimalPlaces };
        }

        public override string ToString()
        {
            string value = "";

            // A NotSet format leaves the number:style attribute out.
            if (format != DisplayFormat.NotSet)
            {
                value += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            if (decimalPlaces > -1)
            {
                value += " number:decimal-places=\"" + decimalPlaces.ToString() + "\"";
            }

            return "<number:seconds" + value + "/>";
        }

        public DisplayFormat DisplayFormat 
        {
            get { return format; }
            set { format = value; }
        }
    }
}
