using System.Xml;
using System.Collections.Generic;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a regular bookmark.
    /// </summary>
    /// <remarks>
    /// <para xml:lang="en-us">
    /// To view more complete descriptions, examples, open the Word Programmer's Reference installed with Visual Studio, and search for "bookmark (WordprocessingML)".
    /// </para>
    /// </remarks>
    public class BookmarkStart : Bookmark
    {
        /// <summary>
        /// Initializes a new instance of the BookmarkStart class.
        /// </summary>
        public BookmarkStart()
        {

        }

        /// <summary>
        /// Expects the reader on a w:bookmarkStart element and leaves it on that element or on its
        /// end tag.
        /// </summary>
        internal BookmarkStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "bookmarkStart";

            // The name is taken as is, including null when the attribute is absent and the empty
            // string when it is blank.
            Name = reader.XmlReader.GetAttribute("w:name", Namespace.W);

            string attributeValue = reader.XmlReader.GetAttribute("w:displacedByCustomXml", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:id", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // Unlike the columns, the id goes through long.Parse, which throws on text that is
                // not a valid number.
                ID = long.Parse(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:colFirst", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // Columns use XmlUtil.ToInt, so a failed conversion follows that helper's rule
                // rather than long.Parse's.
                FirstColumn = Util.ParseInt(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:colLast", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                LastColumn = Util.ParseInt(attributeValue);
            }

            // Consumes nodes up to the closing tag so any nested content is skipped; a
            // self-closing start tag stops at once.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                        break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the list of content elements of the current BookmarkStart object.
        /// </summary>
        /// <returns>An empty list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new BookmarkStart object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new BookmarkStart object that is a copy of this instance.</returns>
        public BookmarkStart Clone()
        {
            // Copies every value, the inherited column range and id included; the name string is
            // shared, which is harmless because strings are immutable.
            return new BookmarkStart { DisplacedByCustomXml = this.DisplacedByCustomXml, FirstColumn = this.FirstColumn, ID = this.ID, LastColumn = this.LastColumn, Name = this.Name };
        }

        internal override MarkupRange CreateClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string that represents the current BookmarkStart object.
        /// </summary>
        /// <returns>A string that represents the current BookmarkStart object.</returns>
        public override string ToString()
        {
            string innerXml = "";

            if (Name != null)
            {
                // The name is escaped because it is user text; the numeric values below need no
                // escaping.
                innerXml += "<w:name w:val=\"" + Util.EncodeEscapeCharacters(Name) + "\"/>";
            }

            // Each column is written on its own, so a range with only one end set is written as it
            // stands.
            if (FirstColumn > -1)
            {
                innerXml += "<w:colFirst w:val=\"" + FirstColumn.ToString() + "\"/>";
            }

            if (LastColumn > -1)
            {
                innerXml += "<w:colLast w:val=\"" + LastColumn.ToString() + "\"/>";
            }

            if (ID > -1)
            {
                innerXml += "<w:id w:val=\"" + ID.ToString() + "\"/>";
            }

            if (this.DisplacedByCustomXml != Independentsoft.Office.Word.DisplacedByCustomXml.None)
            {
                innerXml += "<w:displacedByCustomXml w:val=\"" + EnumHelper.GetString(this.DisplacedByCustomXml) + "\"/>";
            }

            // Values are written as child-style elements inside the tag string, not as the
            // attributes Parse reads, so the output does not round-trip through Parse.
            return "<w:bookmarkStart " + innerXml + "/>";
        }
    }
}
