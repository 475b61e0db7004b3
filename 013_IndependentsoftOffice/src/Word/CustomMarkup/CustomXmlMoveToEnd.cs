/*
 * Models the w:customXmlMoveToRangeEnd marker, whose only value is a numeric ID. The internal
 * constructor fills the ID from an InternalXmlReader. Clone copies it to a new instance, and
 * ToString writes a self-closing element. The marker has no children, so its content list is
 * empty, and every interface-specific Clone returns the typed Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlMoveToEnd : Markup, IRangeMarkupElement, IRunLevelElement
    {
        public CustomXmlMoveToEnd()
        {

        }

        /// <summary>
        /// Loading path: on return the reader sits on the element's closing or self-closing node,
        /// ready for the caller.
        /// </summary>
        internal CustomXmlMoveToEnd(InternalXmlReader reader)
        {
            Parse(reader);

        }
		
		

        #region child schemas and xml names

        private void Parse(InternalXmlReader reader)
        {

            // Steps one node at a time and stops once the reader is on this element's end tag or
            // its self-closing form in the W namespace.
            while (!((reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                string temp = reader.XmlReader.GetAttribute("id", Namespace.W);
                if (temp != null && temp.Length > 0)
                {
                    // long.Parse throws on non-numeric text or values outside the long range. A
                    // missing or empty id keeps the existing ID.
                    this.ID = long.Parse(temp);
                }

                reader.XmlReader.Read();
            }
        }

        #endregion

		/// <summary>
		/// Returns all content elements in custom XML move to end element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			// A new empty list per call, so callers can modify it without side effects on the
			// marker.
			return new List<IContentElement>();
		}

        public CustomXmlMoveToEnd Clone()
        {
            CustomXmlMoveToEnd cloned = new CustomXmlMoveToEnd();
            // The copy receives only ID, as no other value is parsed or serialized here.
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

            // Zero and above are written, and a negative ID omits w:id. For example, ID 5 gives
            // <w:customXmlMoveToRangeEnd w:id="5" />.
            if (this.ID > -1)
            {
                returnValue += " w:id=\"" + this.ID.ToString() + "\"";
            }
           
            return "<w:customXmlMoveToRangeEnd" + returnValue + " />";
        }

    }
}
