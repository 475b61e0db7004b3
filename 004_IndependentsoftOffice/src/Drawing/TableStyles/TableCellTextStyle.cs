using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:tcTxStyle element (CT_TableCellTextStyle  §5.1.15.26) that represents the default text styling options for a cell in a table.
    /// </summary>
    public class TableCellTextStyle
    {
        /// <summary>
        /// The parser fills at most one slot per child kind. If the same child appears twice, the
        /// later element replaces the earlier one.
        /// </summary>
        private Font font;

        private FontReference fontReference;

        private ColorChoice colorChoice;

        private ExtensionList extensionList;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableCellTextStyle"/> class.
        /// <para />
        /// Represents a a:tcTxStyle element (CT_TableCellTextStyle  §5.1.15.26) that represents the default text styling options for a cell in a table.
        /// </summary>
        public TableCellTextStyle()
        {
        }

        /// <summary>
        /// The reader must be positioned on the a:tcTxStyle start tag. On return it rests on the
        /// matching end tag, or on the tag itself when that tag is empty.
        /// </summary>
        internal TableCellTextStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // This name is compared against end tags to stop the loop. It must match the element
            // name written by ToString.
            string localName = "tcTxStyle";

            // The loop runs until this element's own end tag or empty tag. It does not check for
            // end of input, so a truncated document keeps it reading.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    font = new Font(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain)
                {
                    colorChoice = new SystemColor(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The exit test comes after the child checks so that an empty a:tcTxStyle, which
                // has no end tag, still stops the loop.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public TableCellTextStyle Clone()
        {
            // Child objects are cloned and not shared, so editing the copy never changes this
            // instance. A null child stays null in the copy.
            TableCellTextStyle clone = new TableCellTextStyle();

            if (font != null)
            {
                clone.font = font.Clone();
            }

            if (fontReference != null)
            {
                clone.fontReference = fontReference.Clone();
            }

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            // Children are written in a fixed order: font, font reference, color, extension list.
            // The input order does not matter. With no children set, the element is written as an
            // empty start and end tag pair.
            string xml = "<a:tcTxStyle>";

            if (font != null)
            {
                xml += font.ToString();
            }

            if (fontReference != null)
            {
                xml += fontReference.ToString();
            }

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            if (extensionList != null)
            {
                // The extension list is given its element name, because the same list type is
                // written under other names elsewhere.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:tcTxStyle>";

            return xml;
        }

        /// <summary>
        /// Gets or sets extension list for this table cell text style.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets the font for this table cell text style.
        /// </summary>
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Gets or sets the font reference for this table cell text style.
        /// </summary>
        public FontReference FontReference
        {
            get
            {
                return fontReference;
            }
            set
            {
                fontReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the color choice for this table cell text style.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }
    }
}
