/*
 * Holds one spreadsheet comment and converts it to and from XML. The internal constructor walks a
 * reader through a comment element, reading its guid, ref and authorId attributes and, inside its
 * text child, any r runs, a t element and phoneticPr. ToString writes those same attributes and
 * children back as a comment element. Clone copies the scalar fields and duplicates the runs and
 * phonetic properties through their own Clone methods. An authorID of -1 means no author, and the
 * authorId attribute is then left out.
 */
using Independentsoft.Office.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents a Spreadsheet Comment.
    /// </summary>
    public class Comment
    {
        /// <summary>
        /// -1 means unset: Parse keeps it when authorId is missing or empty, and ToString writes
        /// the attribute only when the value is above -1.
        /// </summary>
        private long authorID = -1;
        private string id;
        private string cellReference;
        private string text;
        /// <summary>
        /// Both collections start non-null, so Runs, PhoneticProperties, Clone and ToString can use
        /// them without null checks on a new Comment.
        /// </summary>
        private IList<Run> runs = new List<Run>();
        private PhoneticProperties phoneticProperties = new PhoneticProperties();

        /// <summary>
        /// Creates a new spreadsheet comment.
        /// </summary>
        public Comment()
        {
        }

        /// <summary>
        /// The reader must be positioned on the comment start element, because Parse reads the
        /// attributes from the current node before it moves the reader.
        /// </summary>
        internal Comment(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String END_ELEMENT = "comment";

            // ID is read from the "guid" attribute, the same one ToString writes.
            this.id = reader.XmlReader.GetAttribute("guid");
            this.cellReference = reader.XmlReader.GetAttribute("ref");

            string authorID = reader.XmlReader.GetAttribute("authorId");

            // A missing or empty value leaves -1. A non-numeric value makes long.Parse throw a
            // FormatException.
            if (authorID != null && authorID.Length > 0)
            {
                this.authorID = long.Parse(authorID);
            }

            // Advances the reader one node at a time until the comment end tag. A self-closed
            // comment element ends on the first pass, because the check below accepts
            // IsEmptyElement.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Scans the children of text, testing each one against the current node, until
                    // the text end tag or a self-closed text element is reached.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            Run run = new Run(reader);
                            runs.Add(run);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            // Each t overwrites the previous value, so if several t elements
                            // appear, only the last one's content is kept.
                            this.text = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "phoneticPr" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            phoneticProperties = new PhoneticProperties(reader);
                        }

                        // After this break, the outer loop sees a text node rather than comment,
                        // so it reads past the text element and keeps going.
                        if (reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                if (reader.XmlReader.LocalName == END_ELEMENT && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new spreadsheet comment that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet comment that is a copy of this instance.</returns>
        public Comment Clone()
        {
            Comment comment = new Comment();

            comment.authorID = authorID;
            comment.id = id;
            comment.cellReference = cellReference;

            foreach (Run item in runs)
            {
                comment.runs.Add(item.Clone());
            }

            comment.text = text;
            comment.phoneticProperties = phoneticProperties.Clone();

            return comment;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes are written in the order ref, authorId, guid, and null values are
            // skipped. For example, cellReference "B2", authorID 0 and a null id give ` ref="B2"
            // authorId="0"`.
            string attributes = "";

            if (cellReference != null)
            {
                attributes = attributes + " ref=\"" + Util.EncodeEscapeCharacters(cellReference) + "\"";
            }

            if (authorID > -1)
            {
                attributes = attributes + " authorId=\"" + authorID + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " guid=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            string commentXml = "<comment" + attributes + ">";
            // The text element is always written, so a new Comment serializes as
            // "<comment><text></text></comment>".
            commentXml = commentXml + "<text>";

            if (text != null)
            {
                // The t element is always placed before the runs, whatever order the parsed XML
                // had.
                commentXml = commentXml + "<t>" + Util.EncodeEscapeCharacters(text) + "</t>";
            }

            for (int i = 0; i < runs.Count; i++)
            {
                commentXml = commentXml + runs[i].ToString();
            }

            // The phonetic markup is added only when PhoneticProperties.IsEmpty reports that its
            // serialized form is not empty.
            string phonetic = phoneticProperties.ToString();

            if (!PhoneticProperties.IsEmpty(phonetic))
            {
                commentXml = commentXml + phonetic;
            }

            commentXml = commentXml + "</text>";
            commentXml = commentXml + "</comment>";

            return commentXml;
        }

        /// <summary>
        /// Gets a list of rich texts.
        /// </summary>
        public IList<Run> Runs
        {
            // Returns the live list, so runs added here are picked up by ToString and Clone.
            get
            {
                return runs;
            }
        }

        /// <summary>
        /// Gets phonetic properties of comment.
        /// </summary>
        public PhoneticProperties PhoneticProperties
        {
            get
            {
                return phoneticProperties;
            }
        }

        /// <summary>
        /// Gets or sets authorID of comment.
        /// </summary>
        public long AuthorID
        {
            get
            {
                return this.authorID;
            }
            // No range check is made; any value below 0 hides the authorId attribute from
            // ToString.
            set
            {
                authorID = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment ID.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the cell reference.
        /// </summary>
        public string CellReference
        {
            get
            {
                return cellReference;
            }
            set
            {
                cellReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the text of comment.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
