/*
 * Holds one rfmt revision record from xlsx revision XML: a cell reference sequence, a start and a
 * length, a sheet id, two flags and an optional nested dxf format. The internal constructor reads
 * the attributes of the reader's current element, then moves the reader forward to the closing
 * rfmt tag, building a Styles.Format from any dxf child it passes. ToString writes the same data
 * back as an rfmt element, leaving out numeric fields still at -1 and flags that are false. Clone
 * copies every field and clones the nested format.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents a format of an xlsx revision mapping.
    /// </summary>
    public class RevisionFormat
    {
        private string referenceSequence;
        /// <summary>
        /// -1 means "not set": Parse keeps it when the attribute is missing or empty, and ToString
        /// writes the attribute only for values above -1. The same holds for startIndex and
        /// sheetID.
        /// </summary>
        private int length = -1;
        private int startIndex = -1;
        private bool styleRevision;
        private int sheetID = -1;
        private bool rowColumnFormattingChange;
        /// <summary>
        /// Filled from a dxf child element; stays null when there is none, and ToString then writes
        /// an rfmt element with an empty body.
        /// </summary>
        private Styles.Format xf;

        /// <summary>
        /// Default constructor. 
        /// </summary>
        public RevisionFormat()
        {
        }

        internal RevisionFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must sit on the rfmt start element, because every GetAttribute call reads the
        /// current node. The loop leaves the reader on the rfmt end tag, or on the rfmt node itself
        /// when it is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            ReferenceSequence = reader.XmlReader.GetAttribute("sqref");

            string len = reader.XmlReader.GetAttribute("length");
            string si = reader.XmlReader.GetAttribute("start");
            string sAsXf = reader.XmlReader.GetAttribute("s");
            string sheetId = reader.XmlReader.GetAttribute("sheetId");
            string xfDxf = reader.XmlReader.GetAttribute("xfDxf");

            if (len != null && len.Length > 0)
            {
                length = Int32.Parse(len);
            }

            if (si != null && si.Length > 0)
            {
                startIndex = Int32.Parse(si);
            }

            if (sAsXf != null && sAsXf.Length > 0)
            {
                // The value is read as an integer and then turned into a bool, so "1" gives true,
                // "0" gives false and any other integer gives true. A non-numeric value such as
                // "true" makes Convert.ToInt32 throw a FormatException.
                styleRevision = Convert.ToBoolean(Convert.ToInt32(sAsXf));
            }

            if (sheetId != null && sheetId.Length > 0)
            {
                sheetID = Int32.Parse(sheetId);
            }

            if (xfDxf != null && xfDxf.Length > 0)
            {
                rowColumnFormattingChange = Convert.ToBoolean(Convert.ToInt32(xfDxf));
            }

            // The current node is tested before any Read, so an empty <rfmt/> matches the exit
            // test on the first pass and the reader does not move.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "dxf") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                {
                    xf = new Styles.Format(reader);
                }

                // This matches either the closing rfmt tag or a self-closing rfmt start element;
                // no other node ends the loop.
                if (reader.XmlReader.LocalName == "rfmt" && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of an existing Format object.
        /// </summary>
        /// <returns>A copy of Format.</returns>
        public RevisionFormat Clone()
        {
            RevisionFormat item = new RevisionFormat();
            item.length = length;
            item.referenceSequence = referenceSequence;
            item.startIndex = startIndex;
            item.styleRevision = styleRevision;
            item.sheetID = sheetID;
            item.rowColumnFormattingChange = rowColumnFormattingChange;

            if (xf != null)
            {
                // The nested format is cloned, not shared, so changes to the copy's format leave
                // the original unchanged.
                item.xf = xf.Clone();
            }

            return item;
        }

        /// <summary>
        /// Returns a string representation of an Format object.
        /// </summary>
        /// <returns>The string representation of an Format object.</returns>
        public override string ToString()
        {
            // Attributes go out in a fixed order. Integers are written as they are, and sqref is
            // XML-encoded. For example, sheetID 2, styleRevision true, sqref "A1:B2" and other
            // fields at their defaults give <rfmt sheetId="2" s="1" sqref="A1:B2"></rfmt>.
            string xml = "";

            if (sheetID > -1)
            {
                xml = xml + " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (rowColumnFormattingChange)
            {
                xml = xml + " xfDxf=\"1\"";
            }

            if (styleRevision)
            {
                xml = xml + " s=\"1\"";
            }

            if (referenceSequence != null)
            {
                xml = xml + " sqref=\"" + Utilities.EncodeXml(referenceSequence) + "\"";
            }

            if (startIndex > -1)
            {
                xml = xml + " start=\"" + startIndex.ToString() + "\"";
            }

            if (length > -1)
            {
                xml = xml + " length=\"" + length.ToString() + "\"";
            }

            // A separate end tag is always written, even with no dxf child; the element is never
            // self-closing.
            string returnValue = "<rfmt" + xml + ">";

            if (xf != null)
            {
                returnValue = returnValue + xf.ToString();
            }

            returnValue = returnValue + "</rfmt>";

            return returnValue;
        }

        /// <summary>
        /// Specifies the length of the Format.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }

            // Assigning -1, or any negative value, removes the length attribute from ToString
            // output.
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Specifies the start index of the Format.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return startIndex;
            }

            set
            {
                startIndex = value;
            }
        }

        /// <summary>
        /// Specifies the reference sequence of the Format.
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

        /// <summary>
        /// Specified the style of the Format.
        /// </summary>
        public bool StyleRevision
        {
            get
            {
                return styleRevision;
            }

            set
            {
                styleRevision = value;
            }
        }
        
        /// <summary>
        /// Specifies the sheet identification.
        /// </summary>
        public int SheetID
        {
            get
            {
                return sheetID;
            }

            set
            {
                sheetID = value;
            }
        }

        /// <summary>
        /// Specifies whether whole row or column was formatted.
        /// </summary>
        public bool RowColumnFormattingChange
        {
            get
            {
                return rowColumnFormattingChange;
            }

            set
            {
                rowColumnFormattingChange = value;
            }
        }
    }
}
