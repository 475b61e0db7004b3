/*
 * Models a DrawingML tab stop, with a position held as a Unit and an alignment enum. Parse reads
 * both from attributes and then only moves to the element's end. Clone copies the Unit through its
 * own Clone, and ToString writes a self-closing a:tab with whichever attributes are set.
 */
namespace Independentsoft.Office.Drawing
{
    public class TabStop
    {
        Unit position;
        TextTabAlignmentType alignment = TextTabAlignmentType.None;
        
        public TabStop()
        {
        }

        internal TabStop(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string endElementName = "tab";

            string posValue = reader.XmlReader.GetAttribute("pos");
            string algnValue = reader.XmlReader.GetAttribute("algn");

            // A missing or empty pos leaves position null, and a missing or empty algn keeps None;
            // in both cases ToString drops the attribute.
            if (posValue != null && posValue.Length > 0)
            {
                position = new Unit(posValue);
            }

            if (algnValue != null && algnValue.Length > 0)
            {
                alignment = DrawingEnumUtil.ParseTextTabAlignmentType(algnValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TabStop Clone()
        {
            TabStop tabStop = new TabStop();

            if(position != null)
            {
                // The Unit is copied through its own Clone rather than assigned by reference.
                tabStop.position = position.Clone();
            }

            tabStop.alignment = alignment;

            return tabStop;
        }

        public override string ToString()
        {
            string xml = "";

            if(position != null)
            {
                // The position is written through ToEnglishMetricUnit, so the output carries that
                // conversion's value whatever form the Unit was built from.
                xml += " pos=\"" + position.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (alignment != TextTabAlignmentType.None)
            {
                xml += " algn=\"" + DrawingEnumUtil.ParseTextTabAlignmentType(alignment) + "\"";
            }

            return "<a:tab" + xml + "/>";
        }

        public Unit Position
        {
            get { return position; }
            set { position = value; }
        }

        public TextTabAlignmentType Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }
    }
}
