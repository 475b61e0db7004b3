/*
 * Represents a c:numFmt element: a format code and an optional sourceLinked flag, both taken from
 * attributes and written back as a self-closing element. Parse reads the attributes first, while
 * the reader is still on the start element, then skips forward to the element's end.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumberFormat 
    {
        private string format;
        /// <summary>
        /// Nullable so that an absent attribute stays absent on output; null means neither "1" nor
        /// "0" is written.
        /// </summary>
        private bool? isSourceLinked;
        
        public NumberFormat()
        {
        }

        internal NumberFormat(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "numFmt";

            format = reader.XmlReader.GetAttribute("formatCode");

            string sourceLinked = reader.XmlReader.GetAttribute("sourceLinked");

            if (sourceLinked != null && sourceLinked.Length > 0)
            {
                isSourceLinked = ChartsEnumUtil.ParseBoolean(sourceLinked);
            }

            while (true)
            {
                // The loop only skips content; for a self-closing numFmt it exits at once because
                // IsEmptyElement is true.
                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberFormat Clone()
        {
            return new NumberFormat { format = format, isSourceLinked = isSourceLinked };
        }

        public override string ToString()
        {
            string attributes = "";

            if (format != null)
            {
                attributes += " formatCode=\"" + Util.EncodeEscapeCharacters(format) + "\"";
            }

            if (isSourceLinked != null)
            {
                attributes += (isSourceLinked.Value ? " sourceLinked=\"1\"" : " sourceLinked=\"0\"");
            }

            return "<c:numFmt" + attributes + "/>";
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        public bool IsSourceLinked
        {
            // Returns false when the flag was never set, even though ToString then omits the
            // attribute instead of writing "0".
            get { return isSourceLinked ?? default(bool); }
            set { isSourceLinked = value; }
        }
    }
}
