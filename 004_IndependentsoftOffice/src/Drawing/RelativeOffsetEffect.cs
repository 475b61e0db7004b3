/*
 * Models a relative offset effect: the tx and ty attributes of a drawing-namespace relOff element
 * are parsed into two integers, copied by Clone and written back by ToString as a self-closing
 * a:relOff element. Both offsets use -1 as unset, tested with inequality, so every other negative
 * value is written.
 */
namespace Independentsoft.Office.Drawing
{
    public class RelativeOffsetEffect
    {
        public int XOffset
        {
            get { return xOffset; }
            set { xOffset = value; }
        }

        public int YOffset
        {
            get { return yOffset; }
            set { yOffset = value; }
        }

        /// <summary>
        /// With -1 as the unset marker, an offset of exactly -1 is dropped when written, so a parsed
        /// tx="-1" comes out without a tx attribute.
        /// </summary>
        private int xOffset = -1;
        private int yOffset = -1;

        public RelativeOffsetEffect()
        {

        }

        internal RelativeOffsetEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "relOff";
            // Both attributes are read before the loop below moves the reader off the start
            // element.
            string tx = reader.XmlReader.GetAttribute("tx");
            string ty = reader.XmlReader.GetAttribute("ty");

            if (tx != null && tx.Length > 0)
            {
                // int.Parse throws on non-numeric or out-of-range text; an absent or empty
                // attribute keeps -1.
                xOffset = int.Parse(tx);
            }

            if (ty != null && ty.Length > 0)
            {
                yOffset = int.Parse(ty);
            }

            while (true)
            {
                // Stops on the relOff end tag, or at once if the element is self-closing, so child
                // nodes are skipped.
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RelativeOffsetEffect Clone()
        {
            RelativeOffsetEffect relativeOffsetEffect = new RelativeOffsetEffect();
            relativeOffsetEffect.xOffset = this.xOffset;
            relativeOffsetEffect.yOffset = this.yOffset;

            return relativeOffsetEffect;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: XOffset -20000 with YOffset left at -1 gives <a:relOff tx="-20000"/>.
            if (xOffset != -1)
            {
                attributes += " tx=\"" + xOffset.ToString() + "\"";
            }

            if (yOffset != -1)
            {
                attributes += " ty=\"" + yOffset.ToString() + "\"";
            }

            return "<a:relOff" + attributes + "/>";
        }
    }
}
