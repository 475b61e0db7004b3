/*
 * Holds a chart sheet's code name, its published flag and an optional tab color, and maps them to
 * and from a sheetPr element. ChartSheet keeps one instance, delegates three of its properties to
 * it, and leaves the element out when IsEmpty matches ToString's output for an object with nothing
 * set.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents chart sheet properties
    /// </summary>
	public class ChartSheetProperties
    {
        private SheetTabColor sheetTabColor;
        private string codeName;
        private bool published;

        /// <summary>
        /// Creates a new chart sheet properties class
        /// </summary>
        public ChartSheetProperties()
        {

        }

        internal ChartSheetProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "sheetPr";

            string tempCodeName = reader.XmlReader.GetAttribute("codeName");
            string tempPublished = reader.XmlReader.GetAttribute("published");

            // Only null is skipped, so an empty codeName attribute is kept as an empty string and
            // is written back by ToString.
            if (tempCodeName != null)
            {
                codeName = tempCodeName;
            }

            if (tempPublished != null && tempPublished.Length > 0)
            {
                published = SpreadsheetEnumUtil.ParseBoolean(tempPublished);
            }

            // Scans the element's content until its closing tag, or until the element itself when
            // it is self-closing, and builds the tab color from a tabColor child if one is
            // present.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tabColor" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    sheetTabColor = new SheetTabColor(reader);
                }

                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the chart sheet properties
        /// </summary>
        /// <returns>A copy of the current chart sheet properties</returns>
        public ChartSheetProperties Clone()
        {
            ChartSheetProperties chartSheetProperties = new ChartSheetProperties();

            if (sheetTabColor != null)
            {
                // The tab color is cloned only when present; otherwise the copy keeps a null
                // color.
                chartSheetProperties.sheetTabColor = sheetTabColor.Clone();
            }

            chartSheetProperties.codeName = codeName;
            chartSheetProperties.published = published;

            return chartSheetProperties;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            string xml = "";

            if (codeName != null) 
            {
                xml += " codeName=\"" + Util.EncodeEscapeCharacters(codeName) + "\"";
            }

            if (published)
            {
                xml += " published=\"1\"";
            }

            // Always writes separate start and end tags, even when there are no attributes and no
            // child.
            string tag = "<sheetPr" + xml + ">";

            if (sheetTabColor != null)
            {
                tag += (sheetTabColor.ToString());
            }

            tag += "</sheetPr>";

            return tag;
        }

        /// <summary>
        /// Matches only the exact output for no code name, not published and no tab color; any
        /// other state makes ToString's result differ from this text.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<sheetPr></sheetPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the sheet tab color
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            get { return sheetTabColor; }
            set { sheetTabColor = value; }
        }

        /// <summary>
        /// Gets or sets the code name
        /// </summary>
        public string CodeName
        {
            get { return codeName; }
            set { codeName = value; }
        }

        /// <summary>
        /// Gets or sets the published
        /// </summary>
        public bool Published
        {
            get { return published; }
            set { published = value; }
        }
    }
}
