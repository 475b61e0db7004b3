/*
 * Models the w:customXmlInsRangeStart marker, a tracked change carrying the author, date and ID
 * held by TrackChange. The internal constructor reads those attributes while advancing the reader
 * to the element's close. Clone copies the three values into a new instance. ToString rebuilds a
 * self-closing element, writing each attribute only when it holds a value. There are no child
 * elements, so GetContentElements returns an empty list, and every interface Clone returns the
 * typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlInsertionStart : TrackChange, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlInsertionStart()
        {
        }

        /// <summary>
        /// Parsing happens in the constructor, so the object is complete when the reader-based
        /// construction returns.
        /// </summary>
        internal CustomXmlInsertionStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {
            // Advances one node per pass and stops on this element's end tag or self-closing form
            // in the W namespace, leaving the reader there for the caller.
            while (!((reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("author", Namespace.W);
                // Author is taken as returned, null included, while date and id are only assigned
                // when non-empty. A null Author makes ToString skip w:author.
                this.Author = temp;

                temp = reader.XmlReader.GetAttribute("date", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Uses the invariant culture so results do not depend on the local date
                    // format. Malformed text throws FormatException.
                    this.Date = DateTime.Parse(temp, System.Globalization.CultureInfo.InvariantCulture);
                }

                temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Throws if the text is not a whole number or does not fit in a long.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML insertion start element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// Insertion range markers hold no content, so each call returns a new empty list.
			return new List<IContentElement>();
		}

        public CustomXmlInsertionStart Clone()
        {
            CustomXmlInsertionStart cloned = new CustomXmlInsertionStart();

            // All three tracked-change values are copied. The shared Author string is immutable,
            // so the two objects stay separate.
            cloned.Author = this.Author;
            cloned.Date = this.Date;
            cloned.ID = this.ID;              
			  
            return cloned;
        }

        Tables.IRowContent Tables.IRowContent.Clone()
        {
            return this.Clone();
        }

        Tables.ICellContent Tables.ICellContent.Clone()
        {
            return this.Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return this.Clone();
        }

        Math.IMathElement Math.IMathElement.Clone()
        {
            return this.Clone();
        }

        IBlockElement IBlockElement.Clone()
        {
            return this.Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a System.String that represents the current object.
        /// </summary>
        /// <returns>A System.String that represents the current object.</returns>
        public override string ToString()
        {
           
            string returnValue = "";

            if (this.Author != null)
            {
                returnValue += " w:author=\"" + Util.EncodeEscapeCharacters(this.Author) + "\"";
            }

            // A Date still equal to DateTime.MinValue counts as unset and is skipped. Later dates
            // are written in the "s" pattern yyyy-MM-ddTHH:mm:ss.
            if (this.Date.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += " w:date=\"" + this.Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // For example, ID 4 with no author and no date gives <w:customXmlInsRangeStart
            // w:id="4" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlInsRangeStart" + returnValue + " />";
        }

    }        
}
