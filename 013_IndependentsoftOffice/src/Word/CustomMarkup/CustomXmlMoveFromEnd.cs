/*
 * Models the w:customXmlMoveFromRangeEnd marker, which stores just a numeric ID. The internal
 * constructor reads the ID from an InternalXmlReader. Clone copies it to a new instance, and
 * ToString writes it back as a self-closing element. The marker has no children, so its content
 * list is empty, and each interface-specific Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlMoveFromEnd : Markup, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlMoveFromEnd()
        {

        }

        /// <summary>
        /// Called while loading. It leaves the reader on the element's closing or self-closing
        /// node, which is where reading continues.
        /// </summary>
        internal CustomXmlMoveFromEnd(InternalXmlReader reader)
        {
            Parse(reader);

        }
		
		

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {

            // One node is consumed per pass until the reader is on this element's end tag or
            // self-closing form in the W namespace.
            while (!((reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // long.Parse throws on text that is not an integer or lies outside the long
                    // range. An empty or missing id keeps ID unchanged.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML move from end element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// A new empty list is returned each time, so editing it does not affect the marker.
			return new List<IContentElement>();
		}

        public CustomXmlMoveFromEnd Clone()
        {
            CustomXmlMoveFromEnd cloned = new CustomXmlMoveFromEnd();
            // Only ID is carried over, the single value this class reads and writes.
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

            // IDs of zero or more are written, and a negative ID drops w:id. For example, ID 9
            // produces <w:customXmlMoveFromRangeEnd w:id="9" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlMoveFromRangeEnd" + returnValue + " />";
        }

    }
}
