/*
 * Holds one pane's cell selection, read from and written back to a selection element. An instance
 * is built either empty or from a reader positioned on that element. In that case Parse takes the
 * attributes, then advances the reader until it stands on the element's end tag or on the empty
 * element itself. Unset values use sentinels: null for the strings, -1 for the index and
 * PaneType.None for the pane. ToString leaves out each attribute whose field still holds its
 * sentinel, and Clone copies the four fields into a new instance.
 */
using System.Xml;
using Independentsoft.Office.Spreadsheet.Drawing;
using Independentsoft.Office.Vml;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents visible cell selection within a pane.
    /// </summary>
    public class Selection
    {
        private string activeCellLocation;
        /// <summary>
        /// -1 marks the activeCellId attribute as absent, and ToString writes it only for values of
        /// 0 or above.
        /// </summary>
        private int activeCellIndex = -1;
        private PaneType paneType = PaneType.None;
        private string referenceSequence;

        /// <summary>
        /// Initializes a new instance of the Selection class.
        /// </summary>
        public Selection()
        {
        }

        internal Selection(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "selection";

            activeCellLocation = reader.XmlReader.GetAttribute("activeCell");
            referenceSequence = reader.XmlReader.GetAttribute("sqref");

            string activeCellIndexString = reader.XmlReader.GetAttribute("activeCellId");
            string paneTypeString = reader.XmlReader.GetAttribute("pane");

            // A missing or empty attribute keeps the -1 default. Any other text goes through
            // int.Parse, which throws on anything that is not an integer.
            if (activeCellIndexString != null && activeCellIndexString.Length > 0)
            {
                activeCellIndex = int.Parse(activeCellIndexString);
            }

            if (paneTypeString != null && paneTypeString.Length > 0)
            {
                paneType = SpreadsheetEnumUtil.ParsePaneType(paneTypeString);
            }

            // Stops with the reader on this element's end tag, or on the start tag itself when the
            // element is empty, so the caller's next Read moves past it. Any child nodes are read
            // over without being kept.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Selection Clone()
        {
            Selection selection = new Selection();

            selection.activeCellLocation = activeCellLocation;
            selection.activeCellIndex = activeCellIndex;
            selection.paneType = paneType;
            selection.referenceSequence = referenceSequence;

            return selection;
        }

        public override string ToString()
        {
            string attributes = "";

            if(activeCellLocation != null)
            {
                attributes += " activeCell=\"" + Util.EncodeEscapeCharacters(activeCellLocation) + "\"";
            }

            // The check is against -1, so an index of 0 is still written as activeCellId="0".
            if (activeCellIndex > -1)
            {
                attributes += " activeCellId=\"" + activeCellIndex.ToString() + "\"";
            }

            if (paneType != PaneType.None)
            {
                attributes += " pane=\"" + SpreadsheetEnumUtil.ParsePaneType(paneType) + "\"";
            }

            if (referenceSequence != null)
            {
                attributes += " sqref=\"" + Util.EncodeEscapeCharacters(referenceSequence) + "\"";
            }

            // Attributes come out in the fixed order activeCell, activeCellId, pane, sqref, and
            // the element is always self-closing. For example, with only the cell "B2" and the
            // range "B2:C4" set, the result is <selection activeCell="B2" sqref="B2:C4"/>.
            return "<selection" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the ActiveCellLocation value.
        /// </summary>
        public string ActiveCellLocation
        {
            get
            {
                return activeCellLocation;
            }
            set
            {
                activeCellLocation = value;
            }
        }

        /// <summary>
        /// Specifies the ActiveCellIndex value.
        /// </summary>
        public int ActiveCellIndex
        {
            // Setting -1 or lower makes ToString drop the activeCellId attribute.
            get
            {
                return activeCellIndex;
            }
            set
            {
                activeCellIndex = value;
            }
        }

        /// <summary>
        /// Specifies the pane to which this selection belongs.
        /// </summary>
        public PaneType PaneType
        {
            get
            {
                return paneType;
            }
            set
            {
                paneType = value;
            }
        }

        /// <summary>
        /// Specifies all the ranges of cells which are selected in this sheet view.
        /// </summary>
        public string ReferenceSequence
        {
            get
            {
                return referenceSequence;
            }
            set
            {
                referenceSequence = value;
            }
        }
    }
}
