/*
 * Models the w:customXmlDelRangeEnd marker, which carries only a numeric ID. The internal
 * constructor fills the ID from an InternalXmlReader. Clone copies it, and ToString writes it back
 * as a self-closing element. The marker has no children, so its content list is empty, and every
 * interface-specific Clone hands back the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlDeletionEnd : Markup, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlDeletionEnd()
        {

        }

        /// <summary>
        /// Used while loading a document. It returns with the reader sitting on the element's
        /// closing or self-closing node, which is where the caller continues.
        /// </summary>
        internal CustomXmlDeletionEnd(InternalXmlReader reader)
        {
            Parse(reader);

        }
		
		

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {

            // Moves forward one node per pass and stops once the reader is on this element's end
            // tag or its self-closing form in the W namespace.
            while (!((reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // long.Parse throws on text that is not an integer or that exceeds the long
                    // range. An absent or empty id leaves ID as it was.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML deletion end element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// A new empty list is built on each call, so a caller can add to it without changing
			// the marker.
			return new List<IContentElement>();
		}

        public CustomXmlDeletionEnd Clone()
        {
            // Only ID is set on the copy, since it is the only value this class reads or writes.
            CustomXmlDeletionEnd cloned = new CustomXmlDeletionEnd();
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

            // IDs of zero and up are written, and a negative ID leaves out w:id. For example, ID 7
            // gives <w:customXmlDelRangeEnd w:id="7" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlDelRangeEnd" + returnValue + " />";
        }

    }
}
