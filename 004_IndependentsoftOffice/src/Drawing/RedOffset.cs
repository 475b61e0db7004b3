/*
 * Holds one red offset transform taken from the val attribute of a drawing-namespace redOff
 * element and written back as a self-closing a:redOff element; int.MinValue marks it unset.
 */
namespace Independentsoft.Office.Drawing
{
    public class RedOffset : ColorTransform
    {
        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        private int val = int.MinValue;

        public RedOffset()
        {

        }

        internal RedOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "redOff";
            string value = reader.XmlReader.GetAttribute("val");

            if (value != null && value.Length > 0)
            {
                val = int.Parse(value);
            }

            // The end test runs before the first Read, so a self-closing redOff ends the loop at
            // once; otherwise child nodes are read past until the matching end tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RedOffset Clone()
        {
            // Example: when val is unset, the copy also prints <a:redOff/> because the marker is
            // copied as-is.
            RedOffset redOffset = new RedOffset();
            redOffset.val = this.val;
            return redOffset;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:redOff" + attributes + "/>";
        }
    }
}
