namespace Independentsoft.Office.Spreadsheet
{

    /// <summary>Represents the print options.</summary>
    public class PrintOptions
    {
        private bool gridLines;
        /// <summary>
        /// gridLinesSet is stored, read and written independently of gridLines. Setting one
        /// property never changes the other.
        /// </summary>
        private bool gridLinesSet;
        private bool headings;
        private bool horizontalCentered;
        private bool verticalCentered;

        /// <summary>Represents the print options.</summary>
        public PrintOptions()
        {
        }

        internal PrintOptions(NamespaceReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// The reader must be on the printOptions start element. A missing or empty attribute
        /// leaves its flag false. Any text that is present is interpreted by Util.GetBooleanValue.
        /// </summary>
        private void ParseElement(NamespaceReader reader)
        {
            string readerLocalName = "printOptions";
            string readerNamespaceUri = Namespace.OpenPackageMainNamespace;

            string gridLinesValue = reader.XmlReader.GetAttribute("gridLines");
            string gridLinesSetValue = reader.XmlReader.GetAttribute("gridLinesSet");
            string headingsValue = reader.XmlReader.GetAttribute("headings");
            string horizontalCenteredValue = reader.XmlReader.GetAttribute("horizontalCentered");
            string verticalCenteredValue = reader.XmlReader.GetAttribute("verticalCentered");

            if (gridLinesValue != null && gridLinesValue.Length > 0)
            {
                gridLines = Util.GetBooleanValue(gridLinesValue);
            }

            if (gridLinesSetValue != null && gridLinesSetValue.Length > 0)
            {
                gridLinesSet = Util.GetBooleanValue(gridLinesSetValue);
            }

            if (headingsValue != null && headingsValue.Length > 0)
            {
                headings = Util.GetBooleanValue(headingsValue);
            }

            if (horizontalCenteredValue != null && horizontalCenteredValue.Length > 0)
            {
                horizontalCentered = Util.GetBooleanValue(horizontalCenteredValue);
            }

            if (verticalCenteredValue != null && verticalCenteredValue.Length > 0)
            {
                verticalCentered = Util.GetBooleanValue(verticalCenteredValue);
            }

            // Reads until the reader reaches the end tag of this printOptions element, or the
            // element itself when it is self-closing, so that nested nodes are not left for the
            // caller.
            while (!(reader.XmlReader.LocalName == readerLocalName && reader.XmlReader.NamespaceURI == readerNamespaceUri) || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement)
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>Returns a deep copy of the current object.</summary>
        public PrintOptions Clone()
        {
            // All fields are bools, so the copy is fully independent of the original.
            return new PrintOptions() { gridLines = gridLines, gridLinesSet = gridLinesSet, headings = headings, horizontalCentered = horizontalCentered, verticalCentered = verticalCentered };
        }

        /// <summary>Returns XML representation of the print options.</summary>
        public override string ToString()
        {
            // Only flags that are true are emitted, each as "1". A false flag produces no
            // attribute, so false and absent are written the same way and an all-false instance
            // yields "<printOptions/>".
            string content = "";
            if (gridLines == true)
            {
                content = content + " gridLines=\"1\"";
            }

            if (gridLinesSet == true)
            {
                content = content + " gridLinesSet=\"1\"";
            }

            if (headings == true)
            {
                content = content + " headings=\"1\"";
            }

            if (horizontalCentered == true)
            {
                content = content + " horizontalCentered=\"1\"";
            }

            if (verticalCentered == true)
            {
                content = content + " verticalCentered=\"1\"";
            }

            return "<printOptions" + content + "/>";
        }

        /// <summary>Specifies that the sheet has default settings for print gridlines. gridLines then specifies whether to print gridlines.</summary>
        public bool PrintGridLines
        {
            get { return gridLines; }
            set { gridLines = value; }
        }

        /// <summary>Specifies that the gridLines attribute on this instance has been explicitly set by the setter GridLines property.</summary>	
        public bool GridLinesSet
        {
            get { return gridLinesSet; }
            set { gridLinesSet = value; }
        }

        /// <summary>Specifies whether to print default sheet row and column identifiers with the sheet. If true then default row and column identifiers shall be printed.</summary>
        public bool PrintHeadings
        {
            get { return headings; }
            set { headings = value; }
        }

        /// <summary>Specifies whether to center the printed sheet horizontally on a page. If true then the sheet shall be centered horizontally when printed.</summary>
        public bool HorizontalCentered
        {
            get { return horizontalCentered; }
            set { horizontalCentered = value; }
        }

        /// <summary>Specifies whether to center the printed sheet vertically on a page. If true then the sheet shall be centered vertically when printed.</summary>
        public bool VerticalCentered
        {
            get { return verticalCentered; }
            set { verticalCentered = value; }
        }
    }
}
