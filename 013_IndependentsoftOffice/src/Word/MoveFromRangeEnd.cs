using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies details about where a paragraph mark was removed from a document and where it was removed to as part of a move.
    /// </summary>
    public class MoveFromRangeEnd : MarkupRange
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MoveFromRangeEnd()
        {
        }

        internal MoveFromRangeEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the id and displacement of a w:moveFromRangeEnd element. The id is parsed as Int64
        /// to match Markup.id.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string displacedByCustomString = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);
            
            // An empty attribute keeps DisplacedByCustomXml at None.
            if(displacedByCustomString != null && displacedByCustomString.Length > 0)
            {
                DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displacedByCustomString);
            }

            if(idString != null && idString.Length > 0)
            {
                id = System.Int64.Parse(idString);
            }

            // Consumes through the end of w:moveFromRangeEnd, or stops on it when it is
            // self-closing.
            while(reader.XmlReader.LocalName != "moveFromRangeEnd" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a list of content elements. A content element is a deep component of a document.
        /// </summary>
        /// <returns>a list of <see cref="IContentElement"/> objects</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A range end holds no content, so the result is always a new empty list.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public MoveFromRangeEnd Clone()
        {
            MoveFromRangeEnd copy = new MoveFromRangeEnd();
            copy.DisplacedByCustomXml = this.DisplacedByCustomXml;
            // Only the id and the displacement exist on this type, so copying both gives a full
            // copy.
            copy.id = id;

            return copy;
        }

        internal override MarkupRange CreateClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            string xml = "";

            // -1, the default, means no id, so the attribute is omitted.
            if(id > -1)
            {
                xml += " w:id=\"" + id.ToString() + "\"";
            }

            if(DisplacedByCustomXml != DisplacedByCustomXml.None)
            {
                xml += " w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
            }

            // With nothing set, the output is "<w:moveFromRangeStart />"'s counterpart,
            // "<w:moveFromRangeEnd />".
            return "<w:moveFromRangeEnd" + xml + " />";
        }
    }
}
