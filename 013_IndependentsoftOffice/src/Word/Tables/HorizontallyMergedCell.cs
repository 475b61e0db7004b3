using System;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Specifies the horizontal merging of this cell.
    /// </summary>
    public class HorizontallyMergedCell
    {
        /// <summary>
        /// None means no val attribute is written.
        /// </summary>
        private MergeCellType type = MergeCellType.None;

        /// <summary>
        /// Initializes a new instance of the HorizontallyMergedCell class.
        /// </summary>
        public HorizontallyMergedCell()
        {
        }

        internal HorizontallyMergedCell(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string horizontallyMergedCellElementString = "hMerge";

            string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

            // A missing or empty val attribute leaves the type as None.
            if (valueString != null && valueString.Length > 0)
            {
                type = global::WordEnumConverter.ParseMergeCellType(valueString);
            }

            // Skips to the closing tag, or stays on a self-closing tag, so the caller resumes
            // after this element.
            while (!(reader.XmlReader.LocalName == horizontallyMergedCellElementString && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copy this instance of HorizontallyMergedCell class.
        /// </summary>
        public HorizontallyMergedCell Clone()
        {
            // Only the type is copied, and it is a value type, so the copy is independent of the
            // original.
            return new HorizontallyMergedCell()
            {
                type = this.type
            };
        }

        /// <summary>
        /// Returns a formatted string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (type != MergeCellType.None)
            {
                value += " w:val=\"" + global::WordEnumConverter.FormatMergeCellType(type) + "\"";
            }

            // With the type set to None, this writes an element with no val attribute.
            return "<w:hMerge " + value + "/>";
        }

        /// <summary>
        /// Gets or sets the type of horizontaly merging. 
        /// </summary>
        public MergeCellType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
