/*
 * Reads and writes the p:to point of an animation, whose x and y attributes are integers scaled by
 * 1000; the parser divides them to get the inherited coordinates and ToString multiplies them
 * back. Clone copies both coordinates into a new instance.
 */
namespace Independentsoft.Office.Presentation
{
    public class TargetLocation : Point
    {
        public TargetLocation()
        { 
            
        }

        internal TargetLocation(InternalXmlReader reader)
        {
            ParsePnt(reader);
        }

        private void ParsePnt(InternalXmlReader reader)
        {
            string[] names = { "to" };

            string xString = reader.XmlReader.GetAttribute("x");
            string yString = reader.XmlReader.GetAttribute("y");

            if (xString != null && xString.Length > 0)
            {
                // int.Parse throws on text that is not a whole number; a value of 50000 becomes
                // 50.0.
                int x = int.Parse(xString);
                this.x = x / 1000d;
            }

            if (yString != null && yString.Length > 0)
            {
                int y = int.Parse(yString);
                this.y = y / 1000d;
            }

            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public TargetLocation Clone()
        {
            return new TargetLocation(){x = x, y = y };
        }

        public override string ToString()
        {
            string ptString = "";

            // Only values other than -1 are written; an unset coordinate stays out of the
            // output.
            if (x != -1)
            {
                // The cast truncates toward zero, so 12.3456 becomes 12345 and any precision below
                // a thousandth is lost.
                int xNew = (int)(x * 1000);
                ptString += " x=\"" + xNew + "\"";
            }

            if (y != -1)
            {
                int yNew = (int)(y * 1000);
                ptString += " y=\"" + yNew + "\"";
            }

            return "<p:to" + ptString + "/>";
        }
    }
}
