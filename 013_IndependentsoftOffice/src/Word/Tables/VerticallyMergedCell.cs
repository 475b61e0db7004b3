using System;
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Specifies the row merging properties for the current cell when the table is displaying using Row Layout.
    /// </summary>
    public class VerticallyMergedCell
    {
        private MergeCellType type = MergeCellType.None;

        /// <summary>
        /// Initializes a new instance of the VerticallyMergedCell class.
        /// </summary>
        public VerticallyMergedCell()
        {
        }

        /// <summary>
        /// Initializes a new instance of the VerticallyMergedCell class with the specified type.
        /// </summary>
        /// <param name="type">The merge type of the cell.</param>
        public VerticallyMergedCell(MergeCellType type)
        {
            this.type = type;
        }

        /// <summary>
        /// The reader is expected to be positioned on the vMerge element.
        /// </summary>
        internal VerticallyMergedCell(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "vMerge";

            // A missing or empty val attribute leaves the type as None, and None is written
            // without a val attribute.
            string val = reader.XmlReader.GetAttribute("val", Namespace.W);

            if (val != null)
            {
                if (val.Length > 0)
                {
                    type = global::WordEnumConverter.ParseMergeCellType(val);
                }
            }

            // vMerge has no children to read. The loop only moves the reader to the element's end,
            // or stops at once when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public VerticallyMergedCell Clone()
        {
            VerticallyMergedCell copy = new VerticallyMergedCell();
            copy.type = type;

            return copy;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string returnValue = "";

            if (type != MergeCellType.None)
            {
                returnValue = returnValue + " w:val=\"" + global::WordEnumConverter.FormatMergeCellType(type) + "\"";
            }

            return "<w:vMerge" + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets the merge type.
        /// </summary>
        public MergeCellType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
