using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// This class specifies the document session/historical revisions for the document.
    /// </summary>
    public class DocumentRevisions
    {
        private string value;
        private IList<SessionRevision> revisions = new List<SessionRevision>();

        /// <summary>
        /// Creates a new DocumentRevisions instance.
        /// </summary>
        public DocumentRevisions()
        {
        }

        internal DocumentRevisions(InternalXmlReader reader)
        {
            // Walks the w:rsids subtree. It keeps the w:rsidRoot value and adds one
            // SessionRevision per w:rsid start element, in document order. It stops at the w:rsids
            // end tag, or at once if w:rsids is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == "rsidRoot" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // If w:rsidRoot appears more than once, the last value wins.
                    value = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rsid" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        SessionRevision revision = new SessionRevision();
                        revision.Value = reader.XmlReader.GetAttribute("val", Namespace.W);
                        revisions.Add(revision);
                    }
                }

                if (reader.XmlReader.LocalName == "rsids" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public DocumentRevisions Clone()
        {
            DocumentRevisions copy = new DocumentRevisions();
            copy.value = value;
            // Each revision is cloned, so changes to the copy's list items do not affect this
            // instance.
            foreach (SessionRevision revision in revisions)
            {
                copy.revisions.Add(revision.Clone());
            }
            return copy;
        }

        /// <summary>
        /// Returns the string that represents this instance.
        /// </summary>
        public override string ToString()
        {
            // Always writes a w:rsids wrapper, even with no root value and no revisions:
            // "<w:rsids></w:rsids>".
            string returnValue = "<w:rsids>";
            if (value != null)
            {
                returnValue = returnValue + "<w:rsidRoot w:val=\"" + Util.EncodeEscapeCharacters(value) + "\"/>";
            }

            for (int i = 0; i < revisions.Count; i++)
            {
                returnValue = returnValue + revisions[i].ToString();
            }

            returnValue = returnValue + "</w:rsids>";
            return returnValue;
        }

        /// <summary>
        /// Gets or sets the value containing the RSID that was entered into the document when it was originally authored.
        /// </summary>
        public string OriginalDocumentRevision
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Gets RSIDs of all the session edits that have been made to this document.
        /// </summary>
        public IList<SessionRevision> Revisions
        {
            // Returns the live list. Items added or removed through it are written by ToString.
            get
            {
                return revisions;
            }
        }
    }
}
