/*
 * Holds one red color transform value. It is read from the val attribute of a drawing-namespace
 * red element and written back as a self-closing a:red element, with int.MinValue meaning unset in
 * parsing, cloning and output.
 */
namespace Independentsoft.Office.Drawing
{
    public class Red : ColorTransform
    {
        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        private int val = int.MinValue;

        public Red()
        {

        }

        internal Red(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "red";
            string value = reader.XmlReader.GetAttribute("val");

            if (value != null && value.Length > 0)
            {
                val = int.Parse(value);
            }

            // Reads forward until the reader is on this element's end tag, or stays put when the
            // element is self-closing, so child nodes are skipped and the caller continues after
            // red.
            while (true)
            {
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Red Clone()
        {
            Red red = new Red();
            red.val = this.val;
            return red;
        }

        internal override ColorTransform CloneColorTransform()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: Value 50000 gives <a:red val="50000"/>, while the unset marker gives
            // <a:red/>.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:red" + attributes + "/>";
        }
    }
}
