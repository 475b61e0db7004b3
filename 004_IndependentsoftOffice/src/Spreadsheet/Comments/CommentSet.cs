/*
 * Models a whole comments part: a list of authors, a list of comments and any raw extension-list
 * XML. The internal constructor parses an XML byte buffer by reading every node in order. It fills
 * authors from the author text inside authors, builds each Comment from the reader inside
 * commentList, and copies extLst verbatim. ToString emits a complete document with an XML
 * declaration and the main namespace. Clone copies each author and comment through their own Clone
 * methods.
 */
using Independentsoft.Office.Spreadsheet;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Authors and comments keep the order in which they were read; both lists start empty and are
    /// exposed live through the properties.
    /// </summary>
    public class CommentSet
    {
        private IList<Author> authors = new List<Author>();
        private IList<Comment> comments = new List<Comment>();
        /// <summary>
        /// Raw outer XML of extLst, written back unchanged; null when the source had none.
        /// </summary>
        private string extensionList;

        public CommentSet()
        {
        }

        internal CommentSet(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            // The stream is disposed when parsing ends, so this reader must not be used
            // afterwards.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                // Reads until the buffer ends; each branch handles one top-level section.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "authors" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "author" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                Author author = new Author();
                                // Each author element becomes one Author, appended in the order
                                // read.
                                author.Name = reader.ReadString();
                                authors.Add(author);
                            }

                            // Both inner loops stop on the closing tag or on a self-closing
                            // section element, so an empty authors element adds nothing.
                            if (reader.XmlReader.LocalName == "authors" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentList" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "comment" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                // The Comment constructor moves the reader up to the comment's
                                // closing node, so the check and Read that follow move past it.
                                Comment comment = new Comment(reader);
                                comments.Add(comment);
                            }

                            if (reader.XmlReader.LocalName == "commentList" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // ReadOuterXml copies the element and its children as one string and moves
                        // the reader past them.
                        extensionList = reader.XmlReader.ReadOuterXml();
                    }
                }
            }
        }

        public CommentSet Clone()
        {
            // Authors and comments are cloned one by one; the extension string is shared, which is
            // harmless because strings cannot change.
            CommentSet commentSet = new CommentSet();

            foreach (Author item in authors)
            {
                commentSet.authors.Add(item.Clone());
            }

            foreach(Comment comment in comments)
            {
                commentSet.comments.Add(comment.Clone());
            }

            commentSet.extensionList = extensionList;

            return commentSet;
        }

        public override string ToString()
        {
            // The authors and commentList elements are always written, even when empty, while the
            // extension list is appended only when it is non-empty. Example: one author and no
            // comments give an authors element holding one author and an empty commentList.
            string commentSetXml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";

            commentSetXml = commentSetXml + "<comments xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">";
            commentSetXml = commentSetXml + "<authors>";

            for (int i = 0; i < authors.Count; i++)
            {
                commentSetXml = commentSetXml + authors[i].ToString();
            }

            commentSetXml = commentSetXml + "</authors>";

            commentSetXml = commentSetXml + "<commentList>";

            for (int i = 0; i < comments.Count; i++)
            {
                commentSetXml = commentSetXml + comments[i].ToString();
            }

            commentSetXml = commentSetXml + "</commentList>";

            if (extensionList != null && extensionList.Length > 0)
            {
                commentSetXml = commentSetXml + extensionList;
            }

            commentSetXml = commentSetXml + "</comments>";

            return commentSetXml;
        }

        /// <summary>
        /// Live list: adding an Author here adds it to the next ToString output.
        /// </summary>
        public IList<Author> Authors
        {
            get
            {
                return authors;
            }
        }

        /// <summary>
        /// Live list: comments added here are written, in list order, inside commentList.
        /// </summary>
        public IList<Comment> Comments
        {
            get
            {
                return comments;
            }
        }
    }
}
