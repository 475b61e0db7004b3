/*
 * Holds one cell fill, which may carry a gradient fill, a pattern fill or both, read from a
 * spreadsheetml fill element and written back as markup. Parsing moves the reader forward from the
 * fill start tag and hands each recognized child element to its own class. It stops on the fill
 * end tag or on an empty fill tag. Clone and ToString both follow the two child references and
 * skip whichever is null.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class Fill
    {
        private GradientFill gradientFill;
        private PatternFill patternFill;

        public Fill(){}

        internal Fill(OoxmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each child constructor consumes its own element, so when it returns the reader sits on
        /// that child's end; the fill end test then fails and Read moves on. A second gradientFill
        /// or patternFill child replaces the first one read.
        /// </summary>
        private void Parse(OoxmlReader reader)
        {
            string endElementName = "fill"; 

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gradientFill" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "patternFill" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    patternFill = new PatternFill(reader);
                }

                if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml) || (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElementName  && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml))
                {
                    break;
                }

                reader.XmlReader.Read();
            }     
        }

        public Fill Clone()
        {
            Fill newFill = new Fill();

            if (gradientFill != null)
            {
                newFill.gradientFill = gradientFill.Clone();
            }

            if (patternFill != null)
            {
                newFill.patternFill = patternFill.Clone();
            }

            return newFill; 
        }

        public override string ToString()
        {
            string s = "<fill>";

            if (gradientFill != null)
            {
                s += gradientFill.ToString();
            }

            if(patternFill != null)
            {
                s += patternFill.ToString();
            }
           
            s += "</fill>";
            return s;
        }

        public GradientFill Gradient
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public PatternFill Pattern
        {
            get { return patternFill; }
            set { patternFill = value; }
        }
    }
}
