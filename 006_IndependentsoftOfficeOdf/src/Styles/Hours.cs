/*
 * Represents a number:hours element of a data style, whose only setting is the number:style
 * display format. The reader constructor reads just that attribute and doesn't move the reader.
 * ToString always writes a self-closing element and leaves the attribute out when the format
 * equals DisplayFormat.None.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Hours
    {
        private DisplayFormat format;

        public Hours()
        {

        }

        internal Hours(InternalXmlReader reader)
        {
            string styleValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            if (!string.IsNullOrEmpty(styleValue))
            {
                format = EnumUtil.ParseDisplayFormat(styleValue);
            }
        }

        public Hours Clone()
        {
            Hours copy = new Hours();
            copy.format = format;
            
            return copy;
        }

        public override string ToString()
        {
            string hoursValue = "";

            if (format != DisplayFormat.None)
            {
                hoursValue += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            string stringValue = "<number:hours" + hoursValue + "/>";

            return stringValue;
        }

        public DisplayFormat DisplayFormat
        {
            get { return format; }
            set { format = value; }
        }
    }
}
