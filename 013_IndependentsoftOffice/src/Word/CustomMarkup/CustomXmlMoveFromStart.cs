/*
 * Models the w:customXmlMoveFromRangeStart marker, a tracked change holding author, date and ID
 * from TrackChange. The internal constructor collects those attributes as it moves the reader to
 * the element's close. Clone copies the three values into a new instance. ToString writes a
 * self-closing element containing only the attributes that are set. The marker has no content, so
 * GetContentElements returns an empty list, and each interface Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlMoveFromStart : TrackChange, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlMoveFromStart()
        {
        }

        /// <summary>
        /// The constructor parses straight away, so a reader-built instance holds its attributes as
        /// soon as it exists.
        /// </summary>
        internal CustomXmlMoveFromStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {
            // Moves one node per pass and exits with the reader on this element's end tag or
            // self-closing form in the W namespace, where the caller carries on.
            while (!((reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("author", Namespace.W);
                // Assigned without a check, so an absent author sets Author to null. ToString then
                // leaves out w:author, whereas date and id keep their values when absent.
                this.Author = temp;

                temp = reader.XmlReader.GetAttribute("date", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // The invariant culture makes the parse independent of the local settings. An
                    // unparseable date throws FormatException.
                    this.Date = DateTime.Parse(temp, System.Globalization.CultureInfo.InvariantCulture);
                }

                temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // Throws on non-integer text or on a value too large for a long.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML move from start element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// Each call returns a fresh empty list because a range marker holds no child content.
			return new List<IContentElement>();
		}

        public CustomXmlMoveFromStart Clone()
        {
            CustomXmlMoveFromStart cloned = new CustomXmlMoveFromStart();

            // Author, Date and ID are all copied. Sharing the immutable Author string keeps the
            // clone independent.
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

        IParagraphContent IParagraphContent.Clone()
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

            // Dates not after DateTime.MinValue are treated as unset and omitted. Others are
            // written as yyyy-MM-ddTHH:mm:ss using the "s" pattern.
            if (this.Date.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += " w:date=\"" + this.Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // For example, ID 2 with a null author and an unset date gives
            // <w:customXmlMoveFromRangeStart w:id="2" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlMoveFromRangeStart" + returnValue + " />";
        }

    }
}
