/*
 * Models a text:page-count field as a number format and a text value, read from an XML reader and
 * written back as a markup string. Read takes the scoffice num-format attribute and the inner
 * text, then moves the reader to the element's closing node. ToString and Clone both work on the
 * same two private fields, and Clone_ passes the typed copy to the base Field type.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class PageCount : Field
    {
        /// <summary>
        /// A null value here makes ToString leave out the scoffice:num-format attribute entirely.
        /// </summary>
        private string numberFormat;
        private string val;
       

        public PageCount()
        {
           
        }

        internal PageCount(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "page-count";

            NumberFormat = reader.Reader.GetAttribute("num-format", OdfName.SCOFFICE_NAMESPACE);
            Value = reader.ReadInnerXmlAsString();

            // The loop steps the reader until it lands on a page-count node in the text namespace
            // that is either an end tag or a self-closing element, and leaves the reader there.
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


        /// <summary>
        /// A fresh empty list is returned on every call, since the field has no nested content
        /// elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Clones field by field rather than through the properties, giving an independent object
        /// with the same format and text.
        /// </summary>
        public PageCount Clone()
        {
            PageCount clone = new PageCount();
            clone.numberFormat = numberFormat;
            clone.val = val;

            return clone;
        }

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

            // The end tag is written whether or not val is set. A null val with NumberFormat "A"
            // gives <text:page-count scoffice:num-format="A"></text:page-count>.
            outputValue += "</text:page-count>";

            return "<text:page-count" + output + ">" + outputValue;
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
