/*
 * Holds one rm element: source and destination attributes, three sheet or revision ids, two flags,
 * and lists of nested rcc, rfmt and undo children. Parse reads the attributes, then walks the
 * element's nodes. It hands each recognised child start tag to the matching class's reader
 * constructor, which consumes that child before the walk goes on. ToString rebuilds the element
 * with its children grouped by kind. Clone copies the scalar fields and clones each child.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionCellMove
    {
        /// <summary>
        /// The three lists are created with the object and never replaced, so each IList property
        /// always returns the same live list, and adding to it changes what ToString writes.
        /// </summary>
        private List<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>();
        private List<RevisionFormat> revisionFormats = new List<RevisionFormat>();
        private List<Undo> undos = new List<Undo>();
        private string destination;
        private string source;
        /// <summary>
        /// -1 marks sourceSheetID, revisionID and sheetID as absent; ToString writes each only when
        /// it is 0 or more.
        /// </summary>
        private int sourceSheetID = -1;
        private bool revisionUndoRejected = false;
        private int revisionID = -1;
        private int sheetID = -1;
        private bool revisionFromRejection = false;

        public RevisionCellMove()
        {

        }

        /// <summary>
        /// Expects the reader on the rm start tag, since the attributes come from the current node.
        /// </summary>
        internal RevisionCellMove(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "rm";

            destination = reader.XmlReader.GetAttribute("destination");
            source = reader.XmlReader.GetAttribute("source");
            string rAAttval = reader.XmlReader.GetAttribute("ra");
            string rIdAttval = reader.XmlReader.GetAttribute("rId");
            string sheetIdAttval = reader.XmlReader.GetAttribute("sheetId");
            string sourceSheetIdAttval = reader.XmlReader.GetAttribute("sourceSheetId");
            string uAAttval = reader.XmlReader.GetAttribute("ua");

            // The ra attribute sets revisionUndoRejected and ua sets revisionFromRejection;
            // ToString writes them back under the same two names.
            if (rAAttval != null && rAAttval.Length > 0)
            {
                revisionUndoRejected = SpreadsheetEnumUtil.ParseBoolean(rAAttval);
            }

            if (rIdAttval != null && rIdAttval.Length > 0)
            {
                revisionID = int.Parse(rIdAttval);
            }

            if (sheetIdAttval != null && sheetIdAttval.Length > 0)
            {
                sheetID = int.Parse(sheetIdAttval);
            }

            if (sourceSheetIdAttval != null && sourceSheetIdAttval.Length > 0)
            {
                sourceSheetID = int.Parse(sourceSheetIdAttval);
            }

            if (uAAttval != null && uAAttval.Length > 0)
            {
                revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(uAAttval);
            }

            // The first pass sees the rm element itself, which matches no child name; if it is
            // empty, the end check breaks at once. Per XmlReader, IsStartElement first moves past
            // whitespace and comments to the next content node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcc" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // The child's constructor reads up to its own end tag. The end check below
                    // then fails because that tag is not rm, and Read steps past it.
                    RevisionCellChange revisionCellChange = new RevisionCellChange(reader);
                    revisionCellChanges.Add(revisionCellChange);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rfmt" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    RevisionFormat revisionFormat = new RevisionFormat(reader);
                    revisionFormats.Add(revisionFormat);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "undo" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    Undo undo = new Undo(reader);
                    undos.Add(undo);
                }

                // Only an rm node in Util.S ends the loop; unrecognised children are stepped
                // through node by node.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The scalar fields are copied by assignment, while the copy's lists are filled with the
        /// objects returned by each child's Clone rather than the original children.
        /// </summary>
        public RevisionCellMove Clone()
        {
            RevisionCellMove copy = new RevisionCellMove();

            copy.destination = this.destination;
            copy.source = this.source;
            copy.sourceSheetID = this.sourceSheetID;
            copy.revisionUndoRejected = this.revisionUndoRejected;
            copy.revisionID = this.revisionID;
            copy.sheetID = this.sheetID;
            copy.revisionFromRejection = this.revisionFromRejection;

            foreach (RevisionCellChange revisionCellChange in this.revisionCellChanges)
            {
                copy.revisionCellChanges.Add(revisionCellChange.Clone());
            }

            foreach (RevisionFormat revisionFormat in this.revisionFormats)
            {
                copy.revisionFormats.Add(revisionFormat.Clone());
            }

            foreach (Undo undo in this.undos)
            {
                copy.undos.Add(undo.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Attributes follow a fixed order: rId, ua, ra, sheetId, source, destination,
        /// sourceSheetId. Example: RevisionID 4 and SheetID 1, with no other values and no
        /// children, gives &lt;rm rId="4" sheetId="1"&gt;&lt;/rm&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (revisionID > -1)
            {
                attributes += " rId=\"" + revisionID.ToString() + "\"";
            }

            if (revisionFromRejection)
            {
                attributes += " ua=\"1\"";
            }

            if (revisionUndoRejected)
            {
                attributes += " ra=\"1\"";
            }

            if (sheetID > -1)
            {
                attributes += " sheetId=\"" + sheetID.ToString() + "\"";
            }

            if (source != null)
            {
                attributes += " source=\"" + Util.EncodeEscapeCharacters(source) + "\"";
            }

            if (destination != null)
            {
                attributes += " destination=\"" + Util.EncodeEscapeCharacters(destination) + "\"";
            }

            if (sourceSheetID > -1)
            {
                attributes += " sourceSheetId=\"" + sourceSheetID.ToString() + "\"";
            }

            // The element always gets a separate end tag, even when all three lists are empty.
            string inner = "<rm" + attributes + ">";

            // Children are written undo first, then rcc, then rfmt. So input interleaved as rcc,
            // undo, rcc comes back as undo, rcc, rcc.
            for (int i = 0; i < undos.Count; i++)
            {
                inner += undos[i].ToString();
            }

            for (int i = 0; i < revisionCellChanges.Count; i++)
            {
                inner += revisionCellChanges[i].ToString();
            }

            for (int i = 0; i < revisionFormats.Count; i++)
            {
                inner += revisionFormats[i].ToString();
            }

            inner += "</rm>";

            return inner;
        }

        /// <summary>
        /// Has no setter; callers edit the returned list in place.
        /// </summary>
        public IList<Undo> Undos
        {
            get { return undos; }
        }

        public IList<RevisionCellChange> RevisionCellChanges
        {
            get { return revisionCellChanges; }
        }

        public IList<RevisionFormat> RevisionFormats
        {
            get { return revisionFormats; }
        }

        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public int SourceSheetID
        {
            get { return sourceSheetID; }
            set { sourceSheetID = value; }
        }

        public bool RevisionUndoRejected
        {
            get { return revisionUndoRejected; }
            set { revisionUndoRejected = value; }
        }

        public int RevisionID
        {
            get { return revisionID; }
            set { revisionID = value; }
        }

        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        public bool RevisionFromRejection
        {
            get { return revisionFromRejection; }
            set { revisionFromRejection = value; }
        }
    }
}
