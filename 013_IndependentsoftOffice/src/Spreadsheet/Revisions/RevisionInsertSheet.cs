/*
 * Holds one inserted-sheet revision record: a sheet name, a revision identifier, a sheet
 * identifier, a sheet position and two rejection flags. The internal constructor fills the fields
 * from the attributes of an rrInsertSheet element and then moves the shared reader on to that
 * element's end. The public constructor leaves every field at its default. Clone copies all six
 * values into a new instance. ToString writes them back as a self-closing rrInsertSheet element,
 * leaving out numbers still at -1 and flags that are false.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionInsertSheet
    {
        private string name;
        private bool revisionUndoRejected = false;
        /// <summary>
        /// -1 means no identifier, and the same holds for sheetID and sheetPosition below; ToString
        /// writes a value only when it is above -1, so 0 is still written.
        /// </summary>
        private int revisionID = -1;
        private int sheetID = -1;
        private int sheetPosition = -1;
        private bool revisionFromRejection = false;

        public RevisionInsertSheet() { }

        internal RevisionInsertSheet(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first because GetAttribute works on the element the reader is
        /// positioned on, and the loop below moves it away. A missing or empty attribute leaves its
        /// field at the default; for example, no sheetPosition keeps -1, while sheetPosition="3"
        /// gives 3. Int32.Parse throws on text that is not a whole number or is outside the int
        /// range.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string[] tags = { "rrInsertSheet", "name", "revisionUndoRejected", "revisionID", "sheetID", "sheetPosition", "revisionFromRejection" };

            this.name = reader.XmlReader.GetAttribute(tags[1]);
            string value = reader.XmlReader.GetAttribute(tags[2]);

            if (value != null && value.Length > 0)
            {
                revisionUndoRejected = ValueConverter.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute(tags[3]);

            if (value != null && value.Length > 0)
            {
                revisionID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[4]);

            if (value != null && value.Length > 0)
            {
                sheetID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[5]);

            if (value != null && value.Length > 0)
            {
                sheetPosition = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[6]);

            if (value != null && value.Length > 0)
            {
                revisionFromRejection = ValueConverter.ParseBoolean(value);
            }

            // Advances node by node until the reader is on the closing rrInsertSheet tag or on a
            // self-closing rrInsertSheet element. In the self-closing case the loop breaks at once
            // without calling Read, so the reader stays on the element. Any nested elements are
            // passed over unread, and without a matching end the loop stops at end of input.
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

        /// <summary>
        /// Copies the six values through the public properties into a fresh instance.
        /// </summary>
        public RevisionInsertSheet Clone()
        {
            RevisionInsertSheet copy = new RevisionInsertSheet();

            copy.Name = Name;
            copy.RevisionUndoRejected = RevisionUndoRejected;
            copy.RevisionID = RevisionID;
            copy.SheetID = SheetID;
            copy.SheetPosition = SheetPosition;
            copy.RevisionFromRejection = RevisionFromRejection;

            return copy;
        }

        /// <summary>
        /// Builds the element in a fixed attribute order, whatever the order in the source XML,
        /// with each attribute carrying an rrc: prefix. For example, RevisionID 7, SheetID 2 and
        /// Name Sheet3, with everything else at its default, give &lt;rrInsertSheet
        /// rrc:revisionID="7" rrc:sheetID="2" rrc:name="Sheet3"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (RevisionID > -1)
            {
                attributes = attributes + " rrc:revisionID=\"" + RevisionID.ToString() + "\"";
            }

            if (RevisionFromRejection)
            {
                attributes += " rrc:revisionFromRejection=\"true\"";
            }

            if (RevisionUndoRejected)
            {
                attributes += " rrc:revisionUndoRejected=\"true\"";
            }

            if (SheetID > -1)
            {
                attributes = attributes + " rrc:sheetID=\"" + SheetID.ToString() + "\"";
            }

            // A null name is left out, but an empty name is written as an empty attribute; the
            // text passes through Util.EncodeXml before going between the quotes.
            if (Name != null)
            {
                attributes = attributes + " rrc:name=\"" + Util.EncodeXml(Name) + "\"";
            }

            if (SheetPosition > -1)
            {
                attributes = attributes + " rrc:sheetPosition=\"" + SheetPosition.ToString() + "\"";
            }

            return "<rrInsertSheet" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the revision undoes a rejected revision.
        /// </summary>
        public bool RevisionUndoRejected
        {
            get
            {
                return revisionUndoRejected;
            }
            set
            {
                revisionUndoRejected = value;
            }
        }

        /// <summary>
        /// Gets or sets revision identifier of this revision.
        /// </summary>
        public int RevisionID
        {
            get
            {
                return revisionID;
            }
            set
            {
                revisionID = value;
            }
        }

        /// <summary>
        /// Gets or sets sheet identifier of worksheet where change happened.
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
        /// Gets or sets position of worksheet.
        /// </summary>
        public int SheetPosition
        {
            get
            {
                return sheetPosition;
            }
            set
            {
                sheetPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the revision results from a rejection.
        /// </summary>
        public bool RevisionFromRejection
        {
            get
            {
                return revisionFromRejection;
            }
            set
            {
                revisionFromRejection = value;
            }
        }
    }
}
