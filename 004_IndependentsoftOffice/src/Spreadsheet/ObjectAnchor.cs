/*
 * Describes where a drawn object is anchored on the sheet: optional move-with-cells and
 * size-with-cells flags, plus a start and an end anchor point. The internal constructor parses an
 * anchor element in the main namespace. Clone copies the flags and clones both points. ToString
 * writes the anchor back with from and to serialized in the main namespace.
 */
using System.Xml;
using Independentsoft.Office.Spreadsheet.Drawing;

namespace Independentsoft.Office.Spreadsheet
{
    public class ObjectAnchor
    {
        private StartAnchorPoint from;
        /// <summary>
        /// Nullable so that an attribute absent from the source stays absent when written; false
        /// and unset are distinct.
        /// </summary>
        private System.Boolean? moveWithCells;

        private System.Boolean? sizeWithCells;
        private EndAnchorPoint to;

        public ObjectAnchor()
        {
        }

        internal ObjectAnchor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Attributes are read before any Read call, while the reader is still on the anchor
            // start tag.
            string moveWithCellsValue = reader.XmlReader.GetAttribute("moveWithCells");
            string sizeWithCellsValue = reader.XmlReader.GetAttribute("sizeWithCells");

            if (moveWithCellsValue != null && moveWithCellsValue.Length > 0)
            {
                moveWithCells = SpreadsheetEnumUtil.ParseBoolean(moveWithCellsValue);
            }

            if (sizeWithCellsValue != null && sizeWithCellsValue.Length > 0)
            {
                sizeWithCells = SpreadsheetEnumUtil.ParseBoolean(sizeWithCellsValue);
            }

            // A self-closing anchor has no end tag for the loop below to stop at, so parsing ends
            // here with the reader still on it.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // from and to children in the main namespace are handed to StartAnchorPoint and
                // EndAnchorPoint with that namespace. Other children are stepped over by the Read
                // at the bottom.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "from" &&
                    reader.XmlReader.NamespaceURI                                  == Util.S)
                {
                    from = new StartAnchorPoint(reader, Util.S);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "to" &&
                         reader.XmlReader.NamespaceURI                                    == Util.S)
                {
                    to = new EndAnchorPoint(reader, Util.S);
                }

                // Stops on the anchor end tag without reading past it.
                if (reader.XmlReader.LocalName == "anchor" && reader.XmlReader.NamespaceURI == Util.S &&
                    reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ObjectAnchor Clone()
        {
            ObjectAnchor copy = new ObjectAnchor();

            copy.moveWithCells = moveWithCells;
            copy.sizeWithCells = sizeWithCells;

            if (from != null)
            {
                copy.from = from.Clone();
            }

            if (to != null)
            {
                copy.to = to.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string attributesValue = "";

            // Flags are written as 1 or 0 only when set. The element always gets a separate
            // closing tag, even with no points.
            if (moveWithCells.HasValue)
            {
                attributesValue = attributesValue + " moveWithCells=\"" + (moveWithCells.Value ? "1" : "0") + "\"";
            }

            if (sizeWithCells.HasValue)
            {
                attributesValue = attributesValue + " sizeWithCells=\"" + (sizeWithCells.Value ? "1" : "0") + "\"";
            }

            string stringValue = "<anchor" + attributesValue + ">";

            if (from != null)
            {
                stringValue += from.ToMainNamespaceString();
            }

            if (to != null)
            {
                stringValue += to.ToMainNamespaceString();
            }

            stringValue += "</anchor>";

            return stringValue;
        }

        public System.Boolean? MoveWithCells
        {
            get => moveWithCells;
            set => moveWithCells = value;
        }

        public System.Boolean? SizeWithCells
        {
            get => sizeWithCells;
            set => sizeWithCells = value;
        }

        public StartAnchorPoint From
        {
            get => from;
            set => from = value;
        }

        public EndAnchorPoint To
        {
            get => to;
            set => to = value;
        }
    }
}
