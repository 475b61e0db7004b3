/*
 * Holds one spreadsheet comment: its author index, guid, anchor cell, plain text, formatted runs
 * and phonetic properties. The reader constructor fills these from a comment element and its
 * nested text children. Clone makes a deep copy, and ToString writes the values back as a comment
 * element. An authorId of -1 marks an absent author. The run list and the phonetic object are
 * created up front, so Clone and ToString can use them without null checks.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents a comment.
    /// </summary>
    public class Comment
    {
        /// <summary>
        /// -1 means no author. ToString writes the authorId attribute only when the value is zero
        /// or more.
        /// </summary>
        private long authorId = -1;
        private string id;
        private string cellReference;         
        private string text;

        /// <summary>
        /// Runs are kept in the order they were read. The Runs getter hands out this same list, so
        /// callers edit it in place.
        /// </summary>
        private IList<Run> runs = new List<Run>();
        private PhoneticProperties phoneticProperties = new PhoneticProperties();

        public Comment()
        {
        }

        internal Comment(OpenXmlReader reader)
        {
            ParseComment(reader);
        }


        /// <summary>
        /// Reads the attributes first, while the reader still sits on the comment start tag, then
        /// scans child nodes until the comment closes. A missing or empty attribute leaves the
        /// default value. A non-numeric or out-of-range authorId makes long.Parse throw.
        /// </summary>
        private void ParseComment(OpenXmlReader reader)
        {
            string qName = "comment";

            string authorIdText = reader.XmlReader.GetAttribute("authorId");
            string idText = reader.XmlReader.GetAttribute("guid");
            string cellReferenceText = reader.XmlReader.GetAttribute("ref");

            if (authorIdText != null && authorIdText.Length > 0)
            {
                authorId = long.Parse(authorIdText);
            }

            id = idText;
            cellReference = cellReferenceText;

            // The outer loop ends on the comment end tag, or at once if the element is
            // self-closing. Either way the reader is left there for the caller to continue from.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                {
                    // Inside text, each r adds a run, a t replaces the plain text so the last one
                    // wins, and an rPh replaces the phonetic properties. The loop stops on the
                    // text end tag.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                        {
                            Run run = new Run(reader);
                            runs.Add(run);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                        {
                            text = reader.GetElementTextAsString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPh" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                        {
                            phoneticProperties = new PhoneticProperties(reader);
                        }

                        // This check comes after the child handlers, so a self-closing text
                        // element ends the loop without a further Read.
                        if (reader.XmlReader.LocalName == "text" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }

                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == Util.x2006Main)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each run and the phonetic properties get their own Clone. The strings and the author
        /// index are copied as values.
        /// </summary>
        public Comment Clone()
        {
            Comment comment = new Comment();

            comment.authorId = authorId;
            comment.id = id;
            comment.cellReference = cellReference;
            
            foreach (Run run in runs)
            {
                comment.runs.Add(run.Clone());
            }

            comment.text = text;
            comment.phoneticProperties = phoneticProperties.Clone();

            return comment;
        }

        /// <summary>
        /// Attributes are written in the order ref, authorId, guid, and each only when it is set.
        /// For example, cellReference B2, authorId 0 and text Hi give &lt;comment ref="B2"
        /// authorId="0"&gt;&lt;text&gt;&lt;t&gt;Hi&lt;/t&gt;&lt;/text&gt;&lt;/comment&gt;.
        /// </summary>
        public override string ToString()
        {
            string retValue = "";

            if (cellReference != null)
            {
                retValue += " ref=\"" + Util.Encode(cellReference) + "\"";
            }
            if (authorId > -1)
            {
                retValue += " authorId=\"" + authorId.ToString() + "\"";
            }
            if (id != null)
            {
                retValue += " guid=\"" + Util.Encode(id) + "\"";
            }          

            // The text element is always written, even when there is no t, no runs and no phonetic
            // data. Plain text comes before the runs, and phonetic output is added only when it is
            // non-empty.
            string innerText = "<text>";
            if (text != null)
            {
                innerText += "<t>" + Util.Encode(text) + "</t>";
            }

            for (int i = 0; i < runs.Count; i++)
            {
                innerText += runs[i].ToString();
            }

            string phoneticText = phoneticProperties.ToString();

            if (!string.IsNullOrEmpty(phoneticText))
            {
                innerText += phoneticText;
            }

            innerText += "</text>";

            return "<comment" + retValue + ">" + innerText + "</comment>";
        }

        /// <summary>
        /// Specifies the collection of all formatted text string runs contained in this comment.
        /// </summary>
        public IList<Run> Runs
        {
            get
            {
                return runs;
            }
        }

        /// <summary>
        /// Specifies the group of properties for parents that are capable of displaying phonetic properties.
        /// </summary>
        public PhoneticProperties PhoneticProperties
        {
            get
            {
                return phoneticProperties;
            }
        }

        /// <summary>
        /// Specifies the zero-based ID number of the author of a given comment.
        /// </summary>
        public long AuthorID
        {
            get
            {
                return authorId;
            }
            set
            {
                authorId = value;
            }
        }

        /// <summary>
        /// Specifies an identifier that is used by Microsoft Excel application comments to specify the author of the comment.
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
        /// Specifies the cell reference where the comment is anchored, in A1-style reference.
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
        /// Specifies the plain-text value of this comment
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
