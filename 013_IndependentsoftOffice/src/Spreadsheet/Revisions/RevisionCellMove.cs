/*
 * Holds one cell-move revision record, read from and written back to an rrc element in the main
 * spreadsheet namespace. The internal constructor hands a shared OpenXmlReader to Parse. Parse
 * copies the element's attributes into fields, then walks its children and passes the same reader
 * to the RevisionCellChange, RevisionFormat and Undo constructors for each rcc, rfmt and undo
 * child. Integer fields start at -1 and booleans at false, and ToString uses those defaults to
 * leave out attributes that were never read or set. Clone builds an independent instance by
 * copying the scalar fields and cloning each child item.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Tables;
using Independentsoft.Office.Serialization;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents a revision for moving a cell from one location to another.
    /// </summary>
    public class RevisionCellMove
    {
        /// <summary>
        /// Gets the undo collection.
        /// </summary>
        public IList<Undo> Undos
        {
            // Returns the live list, not a copy, so callers add or remove undo entries through it;
            // the other two collection properties behave the same way.
            get { return undos; }
        }

        /// <summary>
        /// Gets the revision cell change collection.
        /// </summary>                
        public IList<RevisionCellChange> RevisionCellChanges
        {
            get { return revisionCellChanges; }
        }

        /// <summary>
        /// Gets the revision format collection.
        /// </summary>
        public IList<RevisionFormat> RevisionFormats
        {
            get { return revisionFormats; }
        }

        /// <summary>
        /// Gets or sets the cell reference in the source range.
        /// </summary>
        public string Source 
        { 
           get{ return source;}
           set{ source = value;}
        }

        /// <summary>
        /// Gets or sets the cell reference in the destination range.
        /// </summary>
        public string Destination 
        { 
           get{ return destination;}
           set{ destination = value;}
        }

        /// <summary>
        /// Gets or sets the sequential ID of the sheet containing the source.
        /// </summary>

        public int SourceSheetID
        {
            get { return sourceSheetID; }
            set { sourceSheetID = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether revision was rejected/undone or not.
        /// </summary>
        public bool RevisionUndoRejected
        {
            get { return revisionUndoRejected; }
            set { revisionUndoRejected = value; }
        }

        /// <summary>
        /// Gets or sets the sequential ID.
        /// </summary>

        public int RevisionID
        {
            get { return revisionID; }
            set { revisionID = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the sheet containing the destination.
        /// </summary>
        public int SheetID
        {
            get { return sheetID; }
            set { sheetID = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether rejection or not.
        /// </summary>
        public bool RevisionFromRejection
        {
            get { return revisionFromRejection; }
            set { revisionFromRejection = value; }
        }

        /// <summary>
        /// Filled from the sId attribute by Parse and written back as sId by ToString; source
        /// likewise pairs with the ref attribute.
        /// </summary>
        private string destination;
        private string source;        
        private bool revisionUndoRejected;
        private bool revisionFromRejection;
        /// <summary>
        /// -1 marks an ID as absent: ToString writes rId, dId or srcSheetId only when the value is
        /// above -1, so setting a negative ID drops that attribute.
        /// </summary>
        private int sourceSheetID = -1;
        private int revisionID = -1;
        private int sheetID = -1;
        
        /// <summary>
        /// Created at construction and exposed only through getter-only properties, so these lists
        /// are never null and Clone and ToString iterate them without checks.
        /// </summary>
        private IList<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>();
        private IList<RevisionFormat> revisionFormats = new List<RevisionFormat>();
        private IList<Undo> undos = new List<Undo>();

        /// <summary>
        /// Initializes a new instance of the RevisionCellMove class.
        /// </summary>
        public RevisionCellMove()
        {

        }
        
        /// <summary>
        /// Expects the reader to be positioned on the rrc start element, because Parse reads
        /// attributes from the current node before moving. On return the reader sits on the closing
        /// rrc tag, or on the rrc element itself when it is empty.
        /// </summary>
        internal RevisionCellMove(OpenXmlReader reader)
        {            
            Parse(reader);
        }

        private void Parse(OpenXmlReader reader)
        {           
            string rangeName = "rrc";

            if (reader.XmlReader.HasAttributes)
            {
                destination = reader.XmlReader.GetAttribute("sId");
                source = reader.XmlReader.GetAttribute("ref");
                // Absent attributes come back as null and empty ones as an empty string; both are
                // skipped below, so the field keeps its default.
                string undorejected = reader.XmlReader.GetAttribute("undorej");
                string srcSheetIdString = reader.XmlReader.GetAttribute("srcSheetId");
                string revisionIDString = reader.XmlReader.GetAttribute("rId");
                string sheetIdString = reader.XmlReader.GetAttribute("dId");
                string revisionFromRejectionString = reader.XmlReader.GetAttribute("rcc");

                if (undorejected != null && undorejected.Length > 0)
                {
                    revisionUndoRejected = Utils.ParseBoolean(undorejected);
                }

                if (srcSheetIdString != null && srcSheetIdString.Length > 0)
                {
                    // int.Parse throws on text that is not a whole number or does not fit in an
                    // int, so a malformed srcSheetId, rId or dId aborts the whole parse.
                    sourceSheetID = int.Parse(srcSheetIdString);
                }

                if (revisionIDString != null && revisionIDString.Length > 0)
                {
                    revisionID = int.Parse(revisionIDString);
                }

                if (sheetIdString != null && sheetIdString.Length > 0)
                {
                    sheetID = int.Parse(sheetIdString);
                }

                if (revisionFromRejectionString != null && revisionFromRejectionString.Length > 0)
                {
                    revisionFromRejection = Utils.ParseBoolean(revisionFromRejectionString);
                }
            }

            // Children may appear in any order and may repeat, and each match appends one item.
            // Unrecognised elements, text and whitespace are passed over by the Read at the bottom
            // of the loop.
            while (true)
            {
                // The child constructor receives the shared reader and advances it itself. The
                // loop does not restart afterwards, so the rrc end check below still runs on
                // wherever that constructor left the reader.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcc" && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    RevisionCellChange revisionCellChange = new RevisionCellChange(reader);
                    revisionCellChanges.Add(revisionCellChange);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rfmt" && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    RevisionFormat revisionFormat = new RevisionFormat(reader);
                    revisionFormats.Add(revisionFormat);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "undo" && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    Undo undo = new Undo(reader);
                    undos.Add(undo);
                }

                // Only a node named rrc in the main namespace ends the loop; an element with
                // another name or namespace cannot stop it early.
                if (reader.XmlReader.LocalName == rangeName && reader.XmlReader.NamespaceURI == Namespace.Main)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // Handles the self-closing form <rrc .../>, which produces no separate
                    // end-element node; without this check the loop would read past the record
                    // into the following content.
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Create a new copy of this instance.
        /// </summary>
        /// <returns>A new copy of this instance.</returns>
        public RevisionCellMove Clone()
        {
            // Each child is cloned rather than shared, so editing the copy's lists does not change
            // this instance's lists.
            RevisionCellMove copy = new RevisionCellMove();
            copy.destination = destination;
            copy.source = source;
            copy.sourceSheetID = sourceSheetID;
            copy.revisionUndoRejected = revisionUndoRejected;
            copy.revisionID = revisionID;
            copy.sheetID = sheetID;
            copy.revisionFromRejection = revisionFromRejection;

            foreach (RevisionCellChange item in revisionCellChanges)
            {
                copy.revisionCellChanges.Add(item.Clone());
            }

            foreach (RevisionFormat item in revisionFormats)
            {
                copy.revisionFormats.Add(item.Clone());
            }

            foreach (Undo item in undos)
            {
                copy.undos.Add(item.Clone());
            }
            
            return copy;
        }

        /// <summary>
        /// Gets string representation of object.
        /// </summary>
        /// <returns>String representation of object.</returns>        
        public override string ToString()
        {
            string attributes = "";

            // Attributes are appended in a fixed order, regardless of the order they had in the
            // source XML. For example, revisionID 5, sheetID 2, no references, both flags false
            // and empty lists give <rrc rId="5" dId="2"></rrc>.
            if (revisionID > -1)
            {
                attributes = attributes + " rId=\"" + revisionID.ToString() + "\"";
            }

            // Booleans are written as 1 only when true; false is left out rather than written as
            // 0.
            if (revisionFromRejection)
            {
                attributes = attributes + " rcc=\"1\"";
            }

            if (revisionUndoRejected)
            {
                attributes = attributes + " undorej=\"1\"";
            }

            if (sheetID > -1)
            {
                attributes = attributes + " dId=\"" + sheetID.ToString() + "\"";
            }

            if (source != null)
            {
                attributes = attributes + " ref=\"" + Utils.EscapeXml(source) + "\"";
            }

            if (destination != null)
            {
                attributes = attributes + " sId=\"" + Utils.EscapeXml(destination) + "\"";
            }

            if (sourceSheetID > -1)
            {
                attributes = attributes + " srcSheetId=\"" + sourceSheetID.ToString() + "\"";
            }

            string xml = "<rrc" + attributes + ">";

            // Children are emitted grouped by kind: undo items first, then cell changes, then
            // formats. The original interleaving read by Parse is therefore not preserved.
            for (int i = 0; i < undos.Count; i++)
            {
                xml = xml + undos[i].ToString();
            }

            for (int i = 0; i < revisionCellChanges.Count; i++)
            {
                xml = xml + revisionCellChanges[i].ToString();
            }

            for (int i = 0; i < revisionFormats.Count; i++)
            {
                xml = xml + revisionFormats[i].ToString();
            }

            // The element is always written with an explicit end tag, even when all three lists
            // are empty.
            xml = xml + "</rrc>";

            return xml;
        }        
    }
}
