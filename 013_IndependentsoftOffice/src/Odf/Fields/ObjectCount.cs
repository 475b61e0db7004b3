/*
 * Holds one text:object-count field as two strings, a number format and the text shown in the
 * document, and writes it back out as markup. The internal constructor fills the object from an
 * XML reader that sits on the element. ToString rebuilds the element by joining strings, and Clone
 * copies both strings into a new object, which the base Field type reaches through Clone_.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class ObjectCount : Field
    {
        /// <summary>
        /// Null means the num-format attribute is absent, and ToString then leaves the attribute
        /// out.
        /// </summary>
        private string numberFormat;
        private string val;
       

        public ObjectCount()
        {
           
        }

        internal ObjectCount(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "object-count";

            // The attribute is looked up by local name in the scoffice namespace, and ToString
            // writes it back under the scoffice prefix.
            NumberFormat = reader.Reader.GetAttribute("num-format", OdfName.SCOFFICE_NAMESPACE);
            Value = reader.ReadInnerXmlAsString();

            // After the attribute and text are taken, the reader moves one node at a time until it
            // rests on a text-namespace object-count node that is an end tag or an empty element.
            // The reader is left on that node.
            while (true)
            {
                if (reader.Reader.LocalName == numberFormatLocalName && reader.Reader.NamespaceURI == OdfName.TEXT_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }


        public override IList<IContentElement> GetContentElements()
        {            
            // Each call returns a new empty list, because this field holds only text and has no
            // child content elements.
            return new List<IContentElement>();
        }

        public ObjectCount Clone()
        {
            ObjectCount clone = new ObjectCount();
            clone.numberFormat = numberFormat;
            clone.val = val;

            return clone;
        }

        /// <summary>
        /// Returns the typed Clone result as a Field, so code that only knows the base type gets a
        /// full copy.
        /// </summary>
        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            if (numberFormat != null)
            {
                output += " scoffice:num-format=\"" + Util.ToEscapeString(numberFormat) + "\"";
            }


            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The closing tag is added even when val is null, so an empty object gives
            // <text:object-count></text:object-count>. With NumberFormat "1", the start tag
            // becomes <text:object-count scoffice:num-format="1">.
            outputValue += "</text:object-count>";

            return "<text:object-count" + output + ">" + outputValue;
        }
   

        public string NumberFormat
        {
            get
            {
                return numberFormat;
            }
            set
            {
                numberFormat = value;
            }
        }
   

        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
 
    }
}
