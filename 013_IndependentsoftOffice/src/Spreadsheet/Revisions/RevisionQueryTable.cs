/*
 * Holds one rrQueryTable revision record: a query table reference string, a field identifier and a
 * sheet identifier. The internal constructor takes these attributes from the element under the
 * OdfReader and moves the reader to that element's end. Clone copies the three values. ToString
 * writes a self-closing text:rrQueryTable element that leaves out a null reference and any
 * identifier not above -1.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionQueryTable
    {
        private string queryTableReference;
        /// <summary>
        /// -1 marks an identifier that is not set, and both integer fields start there.
        /// </summary>
        private int fieldID = -1;
        private int sheetID = -1;

        public RevisionQueryTable() { }

        internal RevisionQueryTable(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string[] tags = { "rrQueryTable", "queryTableReference", "fieldID", "sheetID" };

            // The reference is stored as read, so it stays null when the attribute is missing, and
            // ToString then omits it.
            queryTableReference = reader.XmlReader.GetAttribute(tags[1]);
            string value = reader.XmlReader.GetAttribute(tags[2]);

            if (value != null && value.Length > 0)
            {
                // Int32.Parse throws on non-numeric text or on values outside the Int32 range.
                fieldID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[3]);

            if (value != null && value.Length > 0)
            {
                sheetID = Int32.Parse(value);
            }

            // Child content is skipped, and reading stops on this element's end tag, or on the
            // element itself when it is empty.
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == tags[0] && reader.XmlReader.NamespaceURI == Util.SpreadsheetNamespace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public RevisionQueryTable Clone()
        {
            RevisionQueryTable copy = new RevisionQueryTable();

            copy.FieldID = FieldID;
            copy.SheetID = SheetID;
            copy.QueryTableReference = QueryTableReference;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: SheetID 1 and FieldID 2 with a null reference give <text:rrQueryTable
            // rrc:sheetID="1" rrc:fieldID="2"/>. A reference, when present, sits between the two
            // and is passed through Util.EncodeXml.
            if (SheetID > -1)
            {
                attributes = attributes + " rrc:sheetID=\"" + SheetID.ToString() + "\"";
            }

            if (QueryTableReference != null)
            {
                attributes = attributes + " rrc:queryTableReference=\"" + Util.EncodeXml(QueryTableReference) + "\"";
            }

            if (FieldID > -1)
            {
                attributes = attributes + " rrc:fieldID=\"" + FieldID.ToString() + "\"";
            }

            return "<text:rrQueryTable" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets a range reference string that describes the linked range.
        /// </summary>
        public string QueryTableReference
        {
            get
            {
                return queryTableReference;
            }
            set
            {
                queryTableReference = value;
            }
        }

        /// <summary>
        /// Gets or sets identifier of the linked range column field.
        /// </summary>
        public int FieldID
        {
            get
            {
                return fieldID;
            }
            set
            {
                fieldID = value;
            }
        }

        /// <summary>
        /// Gets or sets sheet identifier of worksheet where change happened.
        /// </summary>
        public int SheetID
        {
            // Returns -1 when no sheet identifier was read or set.
            get
            {
                return sheetID;
            }
            set
            {
                sheetID = value;
            }
        }
    }
}
