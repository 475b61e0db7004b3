/*
 * Models the w:customXmlDelRangeStart marker, a tracked change whose author, date and ID come
 * through TrackChange. The internal constructor reads these attributes while it walks the reader
 * to the element's close. Clone copies all three into a new instance. ToString emits a
 * self-closing element that holds only the attributes with a value. There is no child content, so
 * GetContentElements returns an empty list, and each interface Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlDeletionStart : TrackChange, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlDeletionStart()
        {
        }

        /// <summary>
        /// Parses at construction time, so a reader-built instance already holds its attributes
        /// when it is returned.
        /// </summary>
        internal CustomXmlDeletionStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {
            // Each pass advances one node. The loop ends with the reader on this element's end tag
            // or self-closing form in the W namespace, and the caller resumes from there.
            while (!((reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("author", Namespace.W);
                // Unlike date and id, author is assigned with no check, so a missing attribute
                // leaves Author null and ToString then drops w:author.
                this.Author = temp;

                temp = reader.XmlReader.GetAttribute("date", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // The invariant culture keeps parsing the same on any machine locale. Text
                    // that is not a valid date throws FormatException.
                    this.Date = DateTime.Parse(temp, System.Globalization.CultureInfo.InvariantCulture);
                }

                temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Throws if the text is not an integer or exceeds the long range. Empty or
                    // missing text keeps the current ID.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML deletion start element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// Range markers hold no content, so each call returns a fresh empty list that the
			// caller may change freely.
			return new List<IContentElement>();
		}

        public CustomXmlDeletionStart Clone()
        {
            CustomXmlDeletionStart cloned = new CustomXmlDeletionStart();

            // Strings are immutable, so the copy sharing the Author reference stays independent of
            // the source.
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

        Math.IMathElement Math.IMathElement.Clone()
        {
            return this.Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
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

            // Only dates after DateTime.MinValue are written, so a Date left at MinValue emits no
            // w:date. Written dates use the sortable "s" pattern yyyy-MM-ddTHH:mm:ss.
            if (this.Date.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += " w:date=\"" + this.Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // For example, ID 3 with a null author and no date yields <w:customXmlDelRangeStart
            // w:id="3" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlDelRangeStart" + returnValue + " />";
        }

    }
}
