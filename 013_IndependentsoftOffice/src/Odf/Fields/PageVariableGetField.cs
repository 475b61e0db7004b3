/*
 * Models a text:page-variable-get field: an optional number format, a letter-synchronisation flag
 * and a text value. Read pulls both scoffice attributes and the inner text from the reader, then
 * moves the reader to the element's closing node. ToString writes the format when it is not null
 * and writes the flag only when it is true. Clone copies the three fields, and the base Field type
 * reaches the copy through Clone_.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class PageVariableGetField : Field
    {
        private string numberFormat;
        /// <summary>
        /// Defaults to false, and Read changes it only when the attribute is present and non-empty.
        /// </summary>
        private bool enableLetterSynchronization;
        private string val;
       
        public PageVariableGetField()
        {
           
        }

        internal PageVariableGetField(XmlReaderWrapper reader)
        {
            Read(reader);
        }


        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "page-variable-get";

            NumberFormat = reader.Reader.GetAttribute("scoffice:num-format", OdfName.SCOFFICE_NAMESPACE);

            string enableLetterSynchronizationString = reader.Reader.GetAttribute("scoffice:enable-letter-sync", OdfName.SCOFFICE_NAMESPACE);
            // An absent or empty sync attribute leaves the flag at false. Otherwise, Util.ToBool
            // decides its value.
            if (enableLetterSynchronizationString != null && enableLetterSynchronizationString.Length > 0)
            {
                enableLetterSynchronization = Util.ToBool(enableLetterSynchronizationString);
            }

            Value = reader.ReadInnerXmlAsString();

            // Moves the reader one node at a time until it is on a text-namespace
            // page-variable-get node that is an end tag or an empty element.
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
        /// Each call creates a new, empty list, because the field carries no child content
        /// elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies the backing fields directly, so the clone matches the source in format, flag and
        /// text.
        /// </summary>
        public PageVariableGetField Clone()
        {
            PageVariableGetField clone = new PageVariableGetField();
            clone.enableLetterSynchronization = enableLetterSynchronization;
            clone.val = val;
            clone.numberFormat = numberFormat;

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

            // When the flag is true, the attribute is written as "true".
            if (enableLetterSynchronization)
            {
                output += " scoffice:enable-letter-sync=\"true\"";
            }

            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The closing tag is written even with no value. A true flag and a null val give
            // <text:page-variable-get
            // scoffice:enable-letter-sync="true"></text:page-variable-get>.
            outputValue += "</text:page-variable-get>";

            return "<text:page-variable-get" + output + ">" + outputValue;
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

        /// <summary>
        /// A false value is never written by ToString, so it cannot be told apart from an absent
        /// attribute after a round trip.
        /// </summary>
        public bool EnableLetterSynchronization
        {
            get
            {
                return enableLetterSynchronization;
            }
            set
            {
                enableLetterSynchronization = value;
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
