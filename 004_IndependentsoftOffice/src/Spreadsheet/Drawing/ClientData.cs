/*
 * Holds two flags that say whether a drawing object is locked with its sheet and printed with it,
 * read from and written to a self-closing clientData element. Parsing reads the flags from
 * attributes and then advances the reader to the element's end. ToString writes both flags back as
 * 1 or 0.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class ClientData
    {
        /// <summary>
        /// Both flags start true, so a new instance, or an element with no flag attributes, means
        /// locked and printed.
        /// </summary>
        private bool lockWithSheetFlag = true;
        private bool printWithSheetFlag = true;

        public ClientData()
        {
        }

        internal ClientData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Missing or empty attributes leave both flags true, the schema default.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string currentNode = "clientData";
            string fLocksWithSheet = reader.XmlReader.GetAttribute("fLocksWithSheet");
            string fPrintsWithSheet = reader.XmlReader.GetAttribute("fPrintsWithSheet");

            if (fLocksWithSheet != null && fLocksWithSheet.Length > 0)
            {
                lockWithSheetFlag = SpreadsheetEnumUtil.ParseBoolean(fLocksWithSheet);
            }

            if (fPrintsWithSheet != null && fPrintsWithSheet.Length > 0)
            {
                printWithSheetFlag = SpreadsheetEnumUtil.ParseBoolean(fPrintsWithSheet);
            }

            // Any child content is skipped. The loop ends on the clientData end tag, or at once
            // when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == currentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The two flags are the only state, so copying them gives a fully independent copy.
        /// </summary>
        public ClientData Clone()
        {
            ClientData newValue = new Drawing.ClientData();
            newValue.lockWithSheetFlag = this.lockWithSheetFlag;
            newValue.printWithSheetFlag = this.printWithSheetFlag;

            return newValue;
        }

        public override string ToString()
        {
            string attributes = "";

            // Both flags are always written, because an absent attribute defaults to true in the
            // schema.
            if (lockWithSheetFlag)
            {
                attributes += " fLocksWithSheet=\"1\"";
            }
            else
            {
                attributes += " fLocksWithSheet=\"0\"";
            }

            if (printWithSheetFlag)

            {
                attributes += " fPrintsWithSheet=\"1\"";
            }
            else
            {
                attributes += " fPrintsWithSheet=\"0\"";
            }

            // For example, locking on and printing off gives <xdr:clientData fLocksWithSheet="1"
            // fPrintsWithSheet="0"/>.
            return "<xdr:clientData" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the lockWithSheetFlag.
        /// </summary>
        public bool LockWithSheetFlag
        {
            get { return this.lockWithSheetFlag; }
            set { this.lockWithSheetFlag = value; }
        }

        /// <summary>
        /// Gets or sets the printWithSheetFlag.
        /// </summary>
        public bool PrintWithSheetFlag
        {
            get { return this.printWithSheetFlag; }
            set { this.printWithSheetFlag = value; }
        }
    }
}
