/*
 * Holds one red modulation transform, read from the val attribute of a drawing-namespace redMod
 * element and written back as a self-closing a:redMod element; int.MinValue stands for unset and
 * is kept by Clone.
 */
namespace Independentsoft.Office.Drawing
{
    public class RedModulation : ColorTransform
    {
        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        private int val = int.MinValue;

        public RedModulation()
        {

        }

        internal RedModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "redMod";
            string value = reader.XmlReader.GetAttribute("val");

            if (value != null && value.Length > 0)
            {
                // int.Parse throws on text that is not a whole number in Int32 range; a missing or
                // empty attribute keeps the unset marker.
                val = int.Parse(value);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RedModulation Clone()
        {
            RedModulation redModulation = new RedModulation();
            redModulation.val = this.val;
            return redModulation;
        }

        /// <summary>
        /// Lets code holding only a ColorTransform copy this transform without knowing its concrete
        /// type.
        /// </summary>
        internal override ColorTransform CloneColorTransform()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // A value set explicitly to int.MinValue cannot be told from unset and writes no val
            // attribute.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:redMod" + attributes + "/>";
        }
    }
}
