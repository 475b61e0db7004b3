/*
 * Models the w:customXmlMoveToRangeStart marker, a tracked change with author, date and ID kept by
 * TrackChange. The internal constructor reads these attributes while walking the reader to the
 * element's close. Clone copies all three into a new instance. ToString builds a self-closing
 * element that includes only the attributes holding a value. With no child content,
 * GetContentElements returns an empty list, and every interface Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlMoveToStart : TrackChange, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlMoveToStart()
        {
        }

        /// <summary>
        /// Parsing runs inside the constructor, so the instance is complete when the reader-based
        /// construction returns.
        /// </summary>
        internal CustomXmlMoveToStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {
            // Each pass advances one node. The loop ends with the reader on this element's end tag
            // or self-closing form in the W namespace, and the caller continues from there.
            while (!((reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("author", Namespace.W);
                // No presence check is made here, so a missing author leaves Author null and
                // ToString skips w:author. Date and id keep their values when their attributes are
                // missing.
                this.Author = temp;

                temp = reader.XmlReader.GetAttribute("date", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Parsing with the invariant culture avoids locale-dependent results. Invalid
                    // date text throws FormatException.
                    this.Date = DateTime.Parse(temp, System.Globalization.CultureInfo.InvariantCulture);
                }

                temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Throws if the text is not an integer or exceeds the range of long.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML move to start element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// Range markers carry no content, so a fresh empty list is returned on every call.
			return new List<IContentElement>();
		}

        public CustomXmlMoveToStart Clone()
        {
            CustomXmlMoveToStart cloned = new CustomXmlMoveToStart();

            // All tracked-change values are copied. The Author string is immutable, so sharing it
            // keeps the two objects independent.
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

        IBlockElement IBlockElement.Clone()
        {
            return this.Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        Math.IMathElement Math.IMathElement.Clone()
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

            // A Date at DateTime.MinValue is treated as unset and skipped. Any later date is
            // written as yyyy-MM-ddTHH:mm:ss with the "s" pattern.
            if (this.Date.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += " w:date=\"" + this.Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // For example, ID 6 with no author and no date yields <w:customXmlMoveToRangeStart
            // w:id="6" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlMoveToRangeStart" + returnValue + " />";
        }

    }
}
