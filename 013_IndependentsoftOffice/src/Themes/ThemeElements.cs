/*
 * Holds the three schemes of a DrawingML theme, colors, formatting and fonts, each optional. The
 * internal constructor fills them by scanning an XmlReader from a themeElements element to its
 * end, handing each scheme's start tag to that scheme's own parsing constructor and discarding any
 * extension list. ToString writes the non-null schemes back inside a:themeElements, and Clone
 * copies each one through its own Clone.
 */
namespace Independentsoft.Office.Themes
{
    public class ThemeElements
    {
        private ColorScheme colorScheme;
        private FormatScheme formatScheme;
        private FontScheme fontScheme;

        public ThemeElements()
        {
        }

        internal ThemeElements(ParseContext context)
        {
            Parse(context);
        }

        /// <summary>
        /// A scheme seen twice overwrites the earlier one, and the loop stops only on a
        /// themeElements end tag or empty element in the DrawingML namespace, leaving the reader
        /// there for the caller.
        /// </summary>
        private void Parse(ParseContext context)
        {
            string endTag = "themeElements";

            while (true)
            {
                if (context.reader.LocalName == "clrScheme" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.colorScheme = new ColorScheme(context);
                }
                else if (context.reader.LocalName == "fmtScheme" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.formatScheme = new FormatScheme(context);
                }
                else if (context.reader.LocalName == "fontScheme" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    this.fontScheme = new FontScheme(context);
                }
                else if (context.reader.LocalName == "extLst" && context.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && context.reader.IsStartElement())
                {
                    // ReadInnerXml moves the reader past the whole extLst element and its returned
                    // text is dropped, so extensions are not kept and ToString never writes them.
                    context.reader.ReadInnerXml();
                }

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

        public ThemeElements Clone()
        {
            ThemeElements elements2 = new ThemeElements();
            // Each null scheme stays null in the copy; the rest get their own Clone instead of a
            // shared reference.
            if (colorScheme != null)
            {
                elements2.colorScheme = colorScheme.Clone();
            }
            if (formatScheme != null)
            {
                elements2.formatScheme = formatScheme.Clone();
            }
            if (fontScheme != null)
            {
                elements2.fontScheme = fontScheme.Clone();
            }
            return elements2;
        }

        public override string ToString()
        {
            // Output order is fixed as colors, fonts, formatting, whatever order the input had; a
            // null scheme is left out, so a new ThemeElements gives
            // <a:themeElements></a:themeElements>.
            string str = "<a:themeElements>";
            if (colorScheme != null)
            {
                str = str + this.colorScheme.ToString();
            }
            if (fontScheme != null)
            {
                str = str + this.fontScheme.ToString();
            }
            if (formatScheme != null)
            {
                str = str + this.formatScheme.ToString();
            }
            return (str + @"</a:themeElements>");
        }

        /// <summary>
        /// The setters store the given object as is, and null is allowed; it removes that scheme
        /// from ToString output.
        /// </summary>
        public ColorScheme ColorScheme
        {
            get
            {
                return this.colorScheme;
            }
            set
            {
                this.colorScheme = value;
            }
        }

        public FormatScheme FormatScheme
        {
            get
            {
                return this.formatScheme;
            }
            set
            {
                this.formatScheme = value;
            }
        }

        public FontScheme FontScheme
        {
            get
            {
                return this.fontScheme;
            }
            set
            {
                this.fontScheme = value;
            }
        }
    }
}
