/*
 * Holds a row or column revision record together with its nested undo, cell-change and format
 * records. The internal constructor reads the rrRowColumn attributes from the reader's current
 * element and then walks forward through its content. Whenever a start tag of one of the three
 * child kinds appears, it hands the same reader to the Undo, RevisionCellChange or RevisionFormat
 * constructor and collects the result in a list. Clone copies the scalar values and clones every
 * nested record. ToString writes the element back, leaving out attributes that are at their
 * defaults and grouping the children by kind. The three lists are exposed as live references, so
 * callers add or remove nested records directly.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionRowColumn
    {
        /// <summary>
        /// None marks an unset action; ToString leaves out the action attribute only for this
        /// value.
        /// </summary>
        private RowColumnActionType action = RowColumnActionType.None;
        private bool edgeDeleted = false;
        private bool endOfList = false;
        private string reference;
        private bool revisionUndoRejected = false;
        /// <summary>
        /// -1 means unset for both identifiers; only values above -1 are written out by ToString.
        /// </summary>
        private int revisionID = -1;
        private int sheetID = -1;
        private bool revisionFromRejection = false;

        /// <summary>
        /// The lists start empty and are never replaced, so the instances returned by the list
        /// properties are the same ones that Parse fills and that Clone and ToString read.
        /// </summary>
        private IList<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>();
        private IList<RevisionFormat> formats = new List<RevisionFormat>();
        private IList<Undo> undos = new List<Undo>();

        public RevisionRowColumn() { }

        internal RevisionRowColumn(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attribute values must be read before the loop moves the reader off the element. A
        /// missing or empty attribute keeps its field default; for example, sheetID="4" sets 4, but
        /// an absent sheetID leaves -1. Text that Int32.Parse cannot read as an int throws.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string[] tags = { "rrRowColumn", "rrUndo", "rrCellChange", "rrFormat", "action", "edgeDeleted", "endOfList", "reference", 
                                    "revisionUndoRejected", "revisionID", "sheetID", "revisionFromRejection" };

            reference = reader.XmlReader.GetAttribute(tags[7]);
            string value = reader.XmlReader.GetAttribute(tags[4]);

            if (value != null && value.Length > 0)
            {
                action = ValueConverter.ParseRowColumnActionType(value);
            }

            value = reader.XmlReader.GetAttribute(tags[5]);

            if (value != null && value.Length > 0)
            {
                edgeDeleted = ValueConverter.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute(tags[6]);

            if (value != null && value.Length > 0)
            {
                endOfList = ValueConverter.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute(tags[8]);

            if (value != null && value.Length > 0)
            {
                revisionUndoRejected = ValueConverter.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute(tags[9]);

            if (value != null && value.Length > 0)
            {
                revisionID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[10]);

            if (value != null && value.Length > 0)
            {
                sheetID = Int32.Parse(value);
            }

            value = reader.XmlReader.GetAttribute(tags[11]);

            if (value != null && value.Length > 0)
            {
                revisionFromRejection = ValueConverter.ParseBoolean(value);
            }

            // Each pass first checks for a start tag of one of the three child kinds, and
            // IsStartElement also moves the reader over whitespace and comments to the next
            // content node. Elements with other names are passed over. After a child constructor
            // returns, the same pass still checks whether the reader is now on the rrRowColumn end
            // tag before reading on.
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == tags[2] && reader.XmlReader.NamespaceURI == Util.SpreadsheetNamespace)
                {
                    RevisionCellChange rrCellChange = new RevisionCellChange(reader);
                    revisionCellChanges.Add(rrCellChange);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == tags[3] && reader.XmlReader.NamespaceURI == Util.SpreadsheetNamespace)
                {
                    RevisionFormat rrFormat = new RevisionFormat(reader);
                    formats.Add(rrFormat);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == tags[1] && reader.XmlReader.NamespaceURI == Util.SpreadsheetNamespace)
                {
                    Undo undo = new Undo(reader);
                    undos.Add(undo);
                }

                // Stops on the closing rrRowColumn tag or on a self-closing rrRowColumn element.
                // For a self-closing element this happens on the first pass, which leaves all
                // three lists empty; with neither, the loop ends at end of input.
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
        /// Scalars are copied through the properties. The nested records are cloned one by one into
        /// the new instance's own lists, so the copy never shares a list object with the original.
        /// </summary>
        public RevisionRowColumn Clone()
        {
            RevisionRowColumn copy = new RevisionRowColumn();

            copy.Action = Action;
            copy.EdgeDeleted = EdgeDeleted;
            copy.EndOfList = EndOfList;
            copy.Reference = Reference;
            copy.RevisionUndoRejected = RevisionUndoRejected;
            copy.RevisionID = RevisionID;
            copy.SheetID = SheetID;
            copy.RevisionFromRejection = RevisionFromRejection;

            foreach (RevisionCellChange item in revisionCellChanges)
            {
                copy.revisionCellChanges.Add(item.Clone());
            }

            foreach (RevisionFormat item in formats)
            {
                copy.formats.Add(item.Clone());
            }

            foreach (Undo item in undos)
            {
                copy.undos.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Attributes are written without a prefix in a fixed order, booleans only when true and
        /// numbers only when above -1. The opening and closing tags are always written separately,
        /// so a record with no children gives &lt;rrRowColumn ...&gt;&lt;/rrRowColumn&gt; rather
        /// than a self-closing tag.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (RevisionID > -1)
            {
                attributes = attributes + " revisionID=\"" + RevisionID.ToString() + "\"";
            }

            if (RevisionFromRejection)
            {
                attributes += " revisionFromRejection=\"true\"";
            }

            if (RevisionUndoRejected)
            {
                attributes += " revisionUndoRejected=\"true\"";
            }

            if (SheetID > -1)
            {
                attributes = attributes + " sheetID=\"" + SheetID.ToString() + "\"";
            }

            if (EndOfList)
            {
                attributes += " endOfList=\"true\"";
            }

            if (Reference != null)
            {
                attributes = attributes + " reference=\"" + Util.EncodeXml(Reference) + "\"";
            }

            if (Action != RowColumnActionType.None)
            {
                attributes = attributes + " action=\"" + ValueConverter.GetRowColumnActionTypeValue(Action) + "\"";
            }

            if (EdgeDeleted)
            {
                attributes += " edgeDeleted=\"true\"";
            }

            // Children are written grouped by kind: undos first, then cell changes, then formats,
            // whatever their order in the source. For example, children parsed as rrCellChange
            // followed by rrUndo come back as rrUndo followed by rrCellChange.
            string value = "<rrRowColumn" + attributes + ">";

            for (int i = 0; i < undos.Count; i++)
            {
                value += undos[i].ToString();
            }

            for (int i = 0; i < revisionCellChanges.Count; i++)
            {
                value += revisionCellChanges[i].ToString();
            }

            for (int i = 0; i < formats.Count; i++)
            {
                value += formats[i].ToString();
            }

            value += "</rrRowColumn>";

            return value;
        }

        /// <summary>
        /// Gets or sets an action performed by this revision 
        /// </summary>
        public RowColumnActionType Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the inserted rows or columns have been deleted by a user
        /// </summary>
        public bool EdgeDeleted
        {
            get
            {
                return edgeDeleted;
            }
            set
            {
                edgeDeleted = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value that determines whether an inserted rows or columns were the last ones
        /// </summary>
        public bool EndOfList
        {
            get
            {
                return endOfList;
            }
            set
            {
                endOfList = value;
            }
        }

        /// <summary>
        /// Gets or sets an indication to where the change happened.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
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
        /// Returns the live list and has no setter; items added here are written by ToString and
        /// cloned by Clone.
        /// </summary>
        public IList<Undo> Undos
        {
            get
            {
                return undos;
            }
        }

        /// <summary>
        /// Filled by Parse from rrCellChange children in the order they appear.
        /// </summary>
        public IList<RevisionCellChange> RevisionCellChanges
        {
            get
            {
                return revisionCellChanges;
            }
        }

        /// <summary>
        /// The live list of records parsed from rrFormat children; it is backed by the field named
        /// formats.
        /// </summary>
        public IList<RevisionFormat> RevisionFormats
        {
            get
            {
                return formats;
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
