/*
 * Reads and writes the accent1 color slot. The parsing constructor walks an XmlReader through the
 * element and stores whichever DrawingML color child it finds in the inherited colorChoice field.
 * Clone and ToString both work from that single field: one copies it through the child's own
 * Clone, the other wraps its text in a:accent1 tags.
 */
namespace Independentsoft.Office.Drawing
{
    public class Accent1 : Color
    {
        public Accent1()
        {
        }

        /// <summary>
        /// Expects context.reader to sit on the accent1 start tag. When parsing returns, the reader
        /// rests on the matching end tag, or on the empty element itself, so the caller's loop sees
        /// that node next.
        /// </summary>
        internal Accent1(ParseContext context)
        {
            Parse(context);
        }

        private void Parse(ParseContext context)
        {
            string endTag = "accent1";

            // On each pass the loop first tests for a color child and then tests for the closing
            // tag. The end test runs on whatever node the child constructor left the reader on.
            while (true)
            {
                if (context.reader.LocalName == "hslClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new HslColor(context);
                }
                else if (context.reader.LocalName == "prstClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new PresetColor(context);
                }
                else if (context.reader.LocalName == "schemeClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new SchemeColor(context);
                }
                else if (context.reader.LocalName == "scrgbClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new RgbColor(context);
                }
                else if (context.reader.LocalName == "srgbClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new RgbHexColor(context);
                }
                else if (context.reader.LocalName == "sysClr" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorChoice = new SystemColor(context);
                }

                // Example: for <a:accent1/>, IsEmptyElement is true on the first pass, so the loop
                // stops without reading further and colorChoice stays null.
                if (context.reader.LocalName == endTag && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (context.reader.NodeType == System.Xml.XmlNodeType.EndElement || context.reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    context.reader.Read();
                }
            }
        }

        public Accent1 Clone()
        {
            Accent1 accent = new Accent1();
            if (colorChoice != null)
            {
                accent.colorChoice = colorChoice.Clone();
            }
            return accent;
        }

        public override string ToString()
        {
            string str = "<a:accent1>";
            if (colorChoice != null)
            {
                str = str + base.colorChoice.ToString();
            }
            return (str + "</a:accent1>");
        }
    }
}
