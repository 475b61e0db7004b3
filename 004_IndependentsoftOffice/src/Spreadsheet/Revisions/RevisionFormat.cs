/*
 * Holds one rfmt element: a reference sequence, start and length, a sheet id, two flags, and an
 * optional dxf child parsed into a Styles.Format. Parse reads the attributes, then walks the
 * element's nodes, building the Format from a dxf start tag, until the rfmt end tag. ToString
 * writes the attributes, followed by the Format's own text inside rfmt. Clone copies the scalar
 * fields and clones the Format when one is present. RevisionCellMove reads and writes these
 * objects through its RevisionFormats list.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionFormat
    {
        /// <summary>
        /// Set only by Parse or Clone. It is null when no dxf child was read, and ToString then
        /// writes an empty rfmt body.
        /// </summary>
        private Independentsoft.Office.Spreadsheet.Styles.Format format;
        /// <summary>
        /// -1 marks length, startIndex and sheetID as absent; ToString writes each only when it is
        /// 0 or more.
        /// </summary>
        private int length = -1;
        private string referenceSequence;
        private int startIndex = -1;
        private bool styleRevision;
        private int sheetID = -1;
        private bool rowColumnFormattingChange;

        public RevisionFormat()
        {

        }

        /// <summary>
        /// Expects the reader on the rfmt start tag, since the attributes are read from the current
        /// node.
        /// </summary>
        internal RevisionFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "rfmt";

            // sqref is kept exactly as returned, null when absent and empty when given as empty.
            referenceSequence = reader.XmlReader.GetAttribute("sqref");
            string lengthAttval = reader.XmlReader.GetAttribute("length");
            string startAttval = reader.XmlReader.GetAttribute("start");
            string sAttval = reader.XmlReader.GetAttribute("s");
            string sheetIdAttval = reader.XmlReader.GetAttribute("sheetId");
            string xfDxfAttval = reader.XmlReader.GetAttribute("xfDxf");

            // A missing or empty attribute leaves the -1 default; int.Parse throws on non-numeric
            // or out-of-range text.
            if (lengthAttval != null && lengthAttval.Length > 0)
            {
                length = int.Parse(lengthAttval);
            }

            if (startAttval != null && startAttval.Length > 0)
            {
                startIndex = int.Parse(startAttval);
            }

            // The s attribute sets styleRevision and xfDxf sets rowColumnFormattingChange;
            // ToString writes them back under those names.
            if (sAttval != null && sAttval.Length > 0)
            {
                styleRevision = SpreadsheetEnumUtil.ParseBoolean(sAttval);
            }

            if (sheetIdAttval != null && sheetIdAttval.Length > 0)
            {
                sheetID = int.Parse(sheetIdAttval);
            }

            if (xfDxfAttval != null && xfDxfAttval.Length > 0)
            {
                rowColumnFormattingChange = SpreadsheetEnumUtil.ParseBoolean(xfDxfAttval);
            }

            while (true)
            {
                // The Styles.Format reader constructor handles the dxf element; if a second dxf
                // child appears, it replaces the first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dxf" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    format = new Styles.Format(reader);
                }

                // Only the rfmt end tag, or an empty rfmt, in Util.S stops the loop. An empty rfmt
                // breaks on the first pass with no Read.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RevisionFormat Clone()
        {
            RevisionFormat copy = new RevisionFormat();

            copy.length = length;
            copy.referenceSequence = referenceSequence;
            copy.styleRevision = styleRevision;
            copy.startIndex = startIndex;
            copy.sheetID = sheetID;
            copy.rowColumnFormattingChange = rowColumnFormattingChange;

            // A null format stays null in the copy rather than being cloned.
            if (format != null)
            {
                copy.format = format.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Order is sheetId, xfDxf, s, sqref, start, length, then any dxf content. Example: SheetID
        /// 1, StartIndex 0 and Length 3, with no format, gives &lt;rfmt sheetId="1" start="0"
        /// length="3"&gt;&lt;/rfmt&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (rowColumnFormattingChange)
            {
                attributes += " xfDxf=\"1\"";
            }

            if (styleRevision)
            {
                attributes += " s=\"1\"";
            }

            if (referenceSequence != null)
            {
                attributes += " sqref=\"" + Util.EncodeEscapeCharacters(referenceSequence) + "\"";
            }

            if (startIndex > -1)
            {
                attributes += " start=\"" + startIndex.ToString() + "\"";
            }

            if (length > -1)
            {
                attributes += " length=\"" + length.ToString() + "\"";
            }

            // The end tag is always written separately, even when format is null.
            string inner = "<rfmt" + attributes + ">";

            if (format != null)
            {
                inner += format.ToString();
            }

            inner += "</rfmt>";

            return inner;
        }

        /// <summary>
        /// Setters store values without checks; a negative value simply drops the attribute on
        /// output.
        /// </summary>
        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        public string ReferenceSequence
        {
            get { return referenceSequence; }
            set { referenceSequence = value; }
        }

        public bool StyleRevision
        {
            get { return styleRevision; }
            set { styleRevision = value; }
        }

        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        public bool RowColumnFormattingChange
        {
            get { return rowColumnFormattingChange; }
            set { rowColumnFormattingChange = value; }
        }
    }
}
