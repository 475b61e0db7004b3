/*
 * Holds the sheet print flags of a printOptions element: grid lines, headings, horizontal and
 * vertical centring, and whether grid lines were set. Parse reads them from the reader's current
 * element, and Clone copies them. ToString writes a self-closing element containing only the flags
 * that differ from their defaults, so with nothing set it returns a bare printOptions element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class PrintOptions
    {
        private bool printGridLines = false;
        /// <summary>
        /// Nullable so that an absent gridLinesSet attribute stays distinct from an explicit false;
        /// null writes nothing, while the GridLinesSet getter reports true.
        /// </summary>
        private bool? gridLinesSet = null;
        private bool printHeadings = false;
        private bool horizontalCentered = false;
        private bool verticalCentered = false;

        public PrintOptions()
        {
        }

        internal PrintOptions(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            //printOptions
            const string printOptionsEndTag = "printOptions";

            // Attributes are read before the loop below moves the reader off the start element.
            string gridLinesValueString = reader.XmlReader.GetAttribute("gridLines");
            string gridLinesSetValueString = reader.XmlReader.GetAttribute("gridLinesSet");
            string headingsValueString = reader.XmlReader.GetAttribute("headings");
            string horizontalCenteredValueString = reader.XmlReader.GetAttribute("horizontalCentered");
            string verticalCenteredValueString = reader.XmlReader.GetAttribute("verticalCentered");

            // A null or empty attribute leaves the flag at its default; any other value goes
            // through SpreadsheetEnumUtil.ParseBoolean.
            if (gridLinesValueString != null && gridLinesValueString.Length > 0)
            {
                printGridLines = SpreadsheetEnumUtil.ParseBoolean(gridLinesValueString);
            }

            if (gridLinesSetValueString != null && gridLinesSetValueString.Length > 0)
            {
                gridLinesSet = SpreadsheetEnumUtil.ParseBoolean(gridLinesSetValueString);
            }

            if (headingsValueString != null && headingsValueString.Length > 0)
            {
                printHeadings = SpreadsheetEnumUtil.ParseBoolean(headingsValueString);
            }

            if (horizontalCenteredValueString != null && horizontalCenteredValueString.Length > 0)
            {
                horizontalCentered = SpreadsheetEnumUtil.ParseBoolean(horizontalCenteredValueString);
            }

            if (verticalCenteredValueString != null && verticalCenteredValueString.Length > 0)
            {
                verticalCentered = SpreadsheetEnumUtil.ParseBoolean(verticalCenteredValueString);
            }

            // Stops on the printOptions end tag in the Util.S namespace, or at once when the
            // element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == printOptionsEndTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PrintOptions Clone()
        {
            PrintOptions printOptions = new PrintOptions();

            printOptions.printGridLines = printGridLines;
            printOptions.gridLinesSet = gridLinesSet;
            printOptions.printHeadings = printHeadings;
            printOptions.horizontalCentered = horizontalCentered;
            printOptions.verticalCentered = verticalCentered;

            return printOptions;
        }

        public override string ToString()
        {
            string element = "";

            // The plain flags are written only when true, so false is carried by omission. For
            // example, PrintHeadings = true and HorizontalCentered = true give headings="1"
            // horizontalCentered="1".
            if (printGridLines)
            {
                element += " gridLines=\"1\"";
            }

            // Written as 1 or 0 once the value was parsed or assigned, so an explicit false is
            // kept on output.
            if (gridLinesSet != null)
            {
                element += " gridLinesSet=\"" + (gridLinesSet.Value ? "1" : "0") + "\"";
            }

            if (printHeadings)
            {
                element += " headings=\"1\"";
            }

            if (horizontalCentered)
            {
                element += " horizontalCentered=\"1\"";
            }

            if (verticalCentered)
            {
                element += " verticalCentered=\"1\"";
            }

            return "<printOptions" + element + "/>";
        }

        public bool PrintGridLines
        {
            get { return printGridLines; }
            set { printGridLines = value; }
        }

        public bool GridLinesSet
        {
            // Null reads as true, so the getter alone cannot show whether the value was ever set;
            // the setter always stores an explicit value.
            get { return gridLinesSet == null ? true : gridLinesSet.Value; }
            set { gridLinesSet = value; }
        }

        public bool PrintHeadings
        {
            get { return printHeadings; }
            set { printHeadings = value; }
        }

        public bool HorizontalCentered
        {
            get { return horizontalCentered; }
            set { horizontalCentered = value; }
        }

        public bool VerticalCentered
        {
            get { return verticalCentered; }
            set { verticalCentered = value; }
        }
    }
}
