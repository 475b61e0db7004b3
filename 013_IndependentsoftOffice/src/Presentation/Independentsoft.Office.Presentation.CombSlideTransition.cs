/*
 * Represents the comb slide transition. It reads an optional dir attribute from p:comb, skips
 * everything else up to the element's end, and writes the element back with dir only when a
 * direction is set. Cloning also goes through CloneTransition, so callers holding a Transition get
 * a copy of the right type.
 */
namespace Independentsoft.Office.Presentation
{
    public class CombSlideTransition : Transition
    {
        private Direction direction = Direction.None;

        public CombSlideTransition()
        {
        }

        internal CombSlideTransition(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "comb";

            string direction = xmlReader.XmlReader.GetAttribute("dir"); 
               
            // A missing or empty dir leaves Direction.None, which ToString then omits, writing a
            // bare <p:comb></p:comb>.
            if(direction != null && direction.Length > 0)
            {
                this.direction = Independentsoft.Office.EnumConverter.ParseDirection(direction);
            }
                    
            // Advances to the end of p:comb, or stops at once on a self-closing element; child
            // content is not kept.
            while(!(xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }
        }

        public CombSlideTransition Clone()
        {
            return new CombSlideTransition() {direction = direction};
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outString = "";

            if(direction != Direction.None)
            {
                outString = outString + " dir=" + "\"" + Independentsoft.Office.EnumConverter.FormatDirection(direction) + "\"";
            }

            return "<p:comb" + outString + "></p:comb>"; 
        }
    
        public Direction Direction
        {
            get {return direction;}
            set{direction = value;}
        }
    }
}
