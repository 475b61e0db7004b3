namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Target form of a sound reference; it carries no state, so every instance writes the same
    /// empty element.
    /// </summary>
    public class SoundTarget : Target
    {
        public SoundTarget()
        { 
            
        
        }
        internal SoundTarget(InternalXmlReader reader)
        {
            ParseSnd(reader);
        }

        /// <summary>
        /// Only advances the reader past the sndTgt element; no attributes or children are kept.
        /// </summary>
        private void ParseSnd(InternalXmlReader reader)
        {
            string[] names = { "sndTgt" };
            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public SoundTarget Clone()
        {
            return new SoundTarget();
        }

        internal override Target CloneTarget()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Written as the sndTgt element that the readers hand to ParseSnd.
            return "<p:sndTgt />";
        }             
    }
}
