/*
 * Reads and writes the end marker of a tracked "move to" range in WordprocessingML. The reader
 * constructor takes the optional displacedByCustomXml and id attributes, then advances the shared
 * XmlReader to the closing or self-closing moveToRangeEnd element, so the caller resumes after it.
 * Clone copies both values, and CreateClone returns that copy through the MarkupRange base.
 * ToString writes a self-closing element, leaving out id when negative and displacedByCustomXml
 * when None.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Represents the end of a moveTo range in a tracked move operation.
	/// </summary>
	public class MoveToRangeEnd : MarkupRange
	{
        /// <summary>
        /// Default constructor.
        /// </summary>
		public MoveToRangeEnd() 
		{
		}

        internal MoveToRangeEnd(InternalXmlReader reader)
        {
            string mainTagLocalName = "moveToRangeEnd";

            if (reader.XmlReader.HasAttributes)
            {
                string attributeValue = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(attributeValue);
                }

                attributeValue = reader.XmlReader.GetAttribute("id", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    // A non-numeric id makes Int64.Parse throw instead of being skipped.
                    ID = Int64.Parse(attributeValue);
                }
            }

            // A self-closing element ends the loop at once; otherwise reading continues through
            // any children until the matching end tag.
            while (!(reader.XmlReader.LocalName == mainTagLocalName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the list of content objects (paragraphs, tables etc.) of this object.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // The end marker holds no content, so a new empty list is returned on each call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Return a copy of this object.
        /// </summary>
        public MoveToRangeEnd Clone()
        {
            MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd();
            moveToRangeEnd.DisplacedByCustomXml = DisplacedByCustomXml;
            moveToRangeEnd.ID = ID;

            return moveToRangeEnd;
        }

        internal override MarkupRange CreateClone()
        {
            return this.Clone();
        }

        /// <summary>
        ///  Returns the XML representation of this object.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // For example, ID 5 adds w:id="5", while -1 adds nothing.
            if (ID > -1)
            {
                xml = xml + " w:id=\"" + ID.ToString() + "\"";
            }
            if (DisplacedByCustomXml != DisplacedByCustomXml.None)
            {
                xml = xml + " w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
            }

            return "<w:moveToRangeEnd" + xml + "/>\n";
        }        
    }
}
