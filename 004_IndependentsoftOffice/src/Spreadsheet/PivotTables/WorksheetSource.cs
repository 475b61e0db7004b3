using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// The worksheet range or named range that a pivot cache takes its data from.
    /// </summary>
    public class WorksheetSource
    {
        private string namedRange;
        private string reference;
        private string sheetName;

        public WorksheetSource()
        {

        }

        public WorksheetSource(string sheetName, string reference)
        {
            this.sheetName = sheetName;
            this.reference = reference;
        }

        internal WorksheetSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All three attributes are optional and stay null when missing; null ones are not written
        /// back.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String endElement = "worksheetSource";

            namedRange = reader.XmlReader.GetAttribute("name");
            reference = reader.XmlReader.GetAttribute("ref");
            sheetName = reader.XmlReader.GetAttribute("sheet");

            // Moves to the end of worksheetSource, normally self-closing, before returning to the
            // caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of WorksheetSource.
        /// <returns>Returns a new copy of WorksheetSource.</returns>
        /// </summary>
        public WorksheetSource Clone()
        {
            return new WorksheetSource { namedRange = namedRange, reference = reference, sheetName = sheetName };
        }

        public override string ToString()
        {
            string attributes = "";

            // Attributes are written in the order ref, name, sheet, regardless of the order they
            // were read in.
            if (reference != null)
            {
                attributes += " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            if (namedRange != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(namedRange) + "\"";
            }

            if (sheetName != null)
            {
                attributes += " sheet=\"" + Util.EncodeEscapeCharacters(sheetName) + "\"";
            }

            return "<worksheetSource" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the name attribute. The name attribute is a string that shows the source being read is a named range which is also being persisted in this workbook. 
        /// If the cache is being injected from an external source, the source can be determined using the sheet attribute and the ref attribute.
        /// </summary>
        public string NamedRange
        {
            get { return namedRange; }
            set { namedRange = value; }
        }

        /// <summary>
        /// Gets or sets the ref attribute. The ref attribute contains an ST_Ref (§18.18.68) value that indicates 
        /// the location in the source worksheet of the data for this cache.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// Gets or sets the sheet attribute. The sheet attribute is a string that shows the worksheet name of the worksheet 
        /// containing the data source if the ref attribute is specified.
        /// </summary>
        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
    }
}
