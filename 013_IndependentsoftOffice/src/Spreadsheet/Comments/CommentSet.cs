/*
 * Reads and writes a sheet's comments part. The byte-array constructor parses the XML into an
 * author list and a comment list. Clone copies both lists item by item through each item's own
 * Clone. ToString rebuilds the comments element with authors before commentList. The two lists are
 * handed out directly through the properties, so callers change them in place.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents a set of comments that belongs to a particular sheet.
    /// </summary>
    public class CommentSet
    {
        /// <summary>
        /// Both lists start empty, so a set made with the public constructor writes only an empty
        /// comments element.
        /// </summary>
        private IList<Author> authors = new List<Author>();
        private IList<Comment> comments = new List<Comment>();

        public CommentSet()
        {
        }

        internal CommentSet(byte[] data)
        {
            ParseComments(data);
        }

        private void ParseComments(byte[] data)
        {
            // The stream is disposed when the using block ends, so the reader is only valid inside
            // this method.
            using (MemoryStream stream = new MemoryStream(data))
            {
                OpenXmlReader reader = new OpenXmlReader(stream);

                // Nodes other than authors and commentList are passed over. The loop ends when
                // Read returns false at the end of the document.
                while (reader.XmlReader.Read())
                {
                    // Authors are collected by walking to the end of authors. commentList, which
                    // follows, is then handled by the second branch as the outer loop reads on.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "authors" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                    {
                        // Starts on the authors start tag and advances one node at a time. It
                        // stops at the matching end tag or at a self-closing authors, so an empty
                        // authors element adds no entries.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "author" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                            {
                                Author item = new Author();
                                // Each author element's text becomes one Author, and equal names
                                // are kept as separate entries.
                                item.Name = reader.GetElementTextAsString();
                                authors.Add(item);
                            }

                            if (reader.XmlReader.LocalName == "authors" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                            {
                                if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }

                            reader.XmlReader.Read();
                        }
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentList" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                    {
                        // Works like the authors loop, but collects comment elements until
                        // commentList closes or is self-closing.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "comment" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                            {
                                // The Comment constructor takes the same reader and reads from its
                                // current position. This loop then carries on from wherever that
                                // leaves the reader.
                                Comment item = new Comment(reader);
                                comments.Add(item);
                            }

                            if (reader.XmlReader.LocalName == "commentList" && reader.XmlReader.NamespaceURI == Util.x2006Main)
                            {
                                if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
            }
        }

        public CommentSet Clone()
        {
            // The new set gets its own lists filled with the result of each item's Clone, so
            // adding to or removing from either set's lists does not affect the other.
            CommentSet commentSet = new CommentSet();

            foreach (Author author in authors)
            {
                commentSet.authors.Add(author.Clone());
            }

            foreach (Comment comment in comments)
            {
                commentSet.comments.Add(comment.Clone());
            }

            return commentSet;
        }

        public override string ToString()
        {
            string retValue = "";

            retValue += "<comments xmlns=\"" + Util.x2006Main + "\">";

            // A wrapper is written only for a list that has items. For example, an empty set
            // becomes just the comments element with its namespace declaration.
            if (authors.Count > 0)
            {
                retValue += "<authors>";
                for (int i = 0; i < authors.Count; i++)
                {
                    retValue += authors[i].ToString();
                }
                retValue += "</authors>";
            }

            if (comments.Count > 0)
            {
                retValue += "<commentList>";
                for (int i = 0; i < comments.Count; i++)
                {
                    retValue += comments[i].ToString();
                }
                retValue += "</commentList>";
            }

            retValue += "</comments>";

            return retValue;
        }

        /// <summary>
        /// Specifies the collection of all authors of comments in the given sheet.
        /// </summary>
        public IList<Author> Authors
        {
            // Returns the live list, so changes made through it show up in later ToString and
            // Clone output.
            get
            {
                return authors;
            }
        }

        /// <summary>
        /// Specifies the collection of comments in the given sheet.
        /// </summary>
        public IList<Comment> Comments
        {
            // Also the live list, and it is serialized in list order inside commentList.
            get
            {
                return comments;
            }
        }
    }    
}
