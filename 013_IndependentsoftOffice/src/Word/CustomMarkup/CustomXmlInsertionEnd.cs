/*
 * Models the w:customXmlInsRangeEnd marker, whose only data is a numeric ID. The internal
 * constructor reads the ID from an InternalXmlReader. Clone copies it into a new instance, and
 * ToString writes it as a self-closing element. Because the marker has no children, its content
 * list is empty, and each interface-specific Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlInsertionEnd : Markup, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlInsertionEnd()
        {

        }

        /// <summary>
        /// Loading path: it returns with the reader on the element's closing or self-closing node
        /// so the caller can go on from there.
        /// </summary>
        internal CustomXmlInsertionEnd(InternalXmlReader reader)
        {
            Parse(reader);

        }
		
		

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {

            // Steps one node per pass until the reader rests on this element's end tag or its
            // self-closing form in the W namespace.
            while (!((reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // long.Parse throws on non-numeric or out-of-range text. A missing or empty id
                    // keeps the current ID.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML insertion end element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// Built fresh on each call, so changes a caller makes to the list never reach the
			// marker.
			return new List<IContentElement>();
		}

        public CustomXmlInsertionEnd Clone()
        {
            CustomXmlInsertionEnd cloned = new CustomXmlInsertionEnd();
            // The copy gets only ID, the sole value this class parses or serializes.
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

            // Negative IDs omit w:id, and zero and up are written. For example, ID 12 gives
            // <w:customXmlInsRangeEnd w:id="12" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlInsRangeEnd" + returnValue + " />";
        }

    }
}
