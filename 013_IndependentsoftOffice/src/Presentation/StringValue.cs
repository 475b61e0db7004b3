/*
 * Holds one string animation value read from a p:strVal element and writes it back as a
 * self-closing p:strVal, with the val attribute present only when a value is set.
 */
namespace Independentsoft.Office.Presentation
{
    public  class StringValue : ITimeAnimationValue
    {
        private string val;

        public StringValue()
        { 
            
        }

        internal StringValue(InternalXmlReader reader)
        {
            ParseStrVal(reader);
        }

        private void ParseStrVal(InternalXmlReader reader)
        {
            string[] names = { "strVal" };

            // The attribute is read before the loop below, since moving the reader leaves this
            // element's attributes behind; a missing attribute leaves val null.
            this.val = reader.XmlReader.GetAttribute("val");

            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public StringValue Clone()
        {
            return new StringValue() { val = val };
        }

        public ITimeAnimationValue CloneITimeAnimationValue()
        {
            return Clone();
        }

        public override string ToString()
        {
            string valString = "";

            // An empty string still writes val=""; only null drops the attribute.
            if (val != null)
            {
                valString =  " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }
            return "<p:strVal" + valString + "/>";
        }

        public string  Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
