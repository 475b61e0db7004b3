using System.Xml;
using System.Collections.Generic;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Identifies the end of a bookmark.
    /// </summary>
    /// <remarks>
    /// <para xml:lang="en-us">
    /// To view more complete descriptions, examples, open the Word Programmer's Reference installed with Visual Studio, and search for "bookmark (WordprocessingML)".
    /// </para>
    /// </remarks>
    /// <seealso cref="Independentsoft.Office.Word.BookmarkRange"/>
    public class BookmarkEnd : MarkupRange
    {
        /// <summary>
        /// Initializes a new instance of the BookmarkEnd class.
        /// </summary>
        public BookmarkEnd()
        {
            
        }

        /// <summary>
        /// Expects the reader to be positioned on a w:bookmarkEnd element; on return the reader is
        /// still on that element or its end tag, so the caller's next Read moves past it.
        /// </summary>
        internal BookmarkEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "bookmarkEnd";

            // GetAttribute returns null for a missing attribute, so both the null and empty checks
            // below leave the default value in place instead of failing.
            string attributeValue = reader.XmlReader.GetAttribute("w:displacedByCustomXml", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("w:id", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // long.Parse throws on a non-numeric or out-of-range id instead of skipping it, so
                // bad input aborts the parse of the whole element.
                ID = long.Parse(attributeValue);
            }

            // Skips forward until the closing w:bookmarkEnd is reached; an empty element ends the
            // loop at once. If the stream ends first, Read keeps returning false and this loop
            // never exits.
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
        /// Returns the list of content elements of the current BookmarkEnd object.
        /// </summary>
        /// <returns>An empty list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new BookmarkEnd object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new BookmarkEnd object that is a copy of this instance.</returns>
        public BookmarkEnd Clone()
        {
            // Only the id and the displacement are copied, because BookmarkEnd carries no name or
            // column range.
            return new BookmarkEnd { DisplacedByCustomXml = this.DisplacedByCustomXml, ID = this.ID };
        }

        internal override MarkupRange CreateClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string that represents the current BookmarkEnd object.
        /// </summary>
        /// <returns>A string that represents the current BookmarkEnd object.</returns>
        public override string ToString()
        {
            string innerXml = "";

            // An id below zero means unset, so no id element is written for it.
            if (ID > -1)
            {
                innerXml += "<w:id w:val=\"" + ID.ToString() + "\"/>";
            }

            if (this.DisplacedByCustomXml != Independentsoft.Office.Word.DisplacedByCustomXml.None)
            {
                innerXml += "<w:displacedByCustomXml w:val=\"" + EnumHelper.GetString(this.DisplacedByCustomXml) + "\"/>";
            }

            // Both values are written as child-style elements inside the tag string rather than as
            // attributes, so the result is not the attribute form that Parse reads.
            return "<w:bookmarkEnd " + innerXml + "/>";
        }
    }
}
