/*
 * Holds one rrMergeConflict revision record: a revision identifier, a sheet identifier and two
 * rejection flags, with no child content kept. The internal constructor reads these attributes
 * from the element under the OdfReader and moves the reader to that element's end. The public
 * constructor leaves the defaults for building a record in code. Clone copies the four values, and
 * ToString writes a self-closing text:rrMergeConflict element that includes only integers above -1
 * and flags that are true.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionMergeConflict
    {
        private bool revisionUndoRejected = false;
        /// <summary>
        /// -1 stands for an identifier that was never read or set, and it keeps that identifier out
        /// of ToString.
        /// </summary>
        private int revisionID = -1;
        private int sheetID = -1;
        private bool revisionFromRejection = false;

        public RevisionMergeConflict() { }

        internal RevisionMergeConflict(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // Index 0 names the element and is used to detect its end; indexes 1 to 4 are the
            // attributes read below, picked by position.
            string[] tags = { "rrMergeConflict", "revisionUndoRejected", "revisionID", "sheetID", "revisionFromRejection" };

            string value = reader.XmlReader.GetAttribute(tags[1]);

            // An absent or empty attribute leaves the field at its default.
            if (value != null && value.Length > 0)
            {
                revisionUndoRejected = ValueConverter.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute(tags[2]);

            if (value != null && value.Length > 0)
            {
                // Int32.Parse throws FormatException for non-numeric text and OverflowException
                // for out-of-range values, which ends the parse.
                revisionID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[3]);

            if (value != null && value.Length > 0)
            {
                sheetID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[4]);

            if (value != null && value.Length > 0)
            {
                revisionFromRejection = ValueConverter.ParseBoolean(value);
            }

            // Any child content is read past without being stored. The loop halts on this
            // element's end tag, on the start element itself when it is empty, or at the end of
            // input.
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
        /// All fields are value types, so the copy shares no state with the original.
        /// </summary>
        public RevisionMergeConflict Clone()
        {
            RevisionMergeConflict copy = new RevisionMergeConflict();

            copy.RevisionUndoRejected = RevisionUndoRejected;
            copy.RevisionID = RevisionID;
            copy.SheetID = SheetID;
            copy.RevisionFromRejection = RevisionFromRejection;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: RevisionID 3, SheetID 0 and RevisionFromRejection true give
            // <text:rrMergeConflict rrc:revisionID="3" rrc:revisionFromRejection="true"
            // rrc:sheetID="0"/>. With every field at its default, the result is
            // <text:rrMergeConflict/>.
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

            return "<text:rrMergeConflict" + attributes + "/>";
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
                // Returns -1 until a sheet identifier is read or assigned.
                return sheetID;
            }
            set
            {
                sheetID = value;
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
