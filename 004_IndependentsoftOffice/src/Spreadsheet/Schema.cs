using System.Xml;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the possible type-specific vocabularies for isolated cell contents.
    /// </summary>
    public class Schema
    {
        private string id;
        private string ns;
        private string reference;
        private string innerXml;

        /// <summary>
        /// Initializes a new instance of the Schema class.
        /// </summary>
        public Schema()
        {
        }

        internal Schema(InternalXmlReader reader)
        {
            // The reader must be positioned on a Schema start element; its attributes are read
            // before ReadInnerXml moves the reader past the element.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            id = reader.XmlReader.GetAttribute("ID");
            ns = reader.XmlReader.GetAttribute("Namespace");
            reference = reader.XmlReader.GetAttribute("SchemaRef");

            // ReadInnerXml is skipped for an empty element, so innerXml stays null and ToString
            // writes an empty Schema pair. Either way the reader is left past the element.
            if(!reader.XmlReader.IsEmptyElement)
            {
                innerXml = reader.XmlReader.ReadInnerXml();
            }
            else
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all four strings; the inner XML is kept as raw text, so the copy shares no parsed
        /// nodes with this instance.
        /// </summary>
        public Schema Clone()
        {
            Schema schema = new Schema();
            schema.id = id;
            schema.ns = ns;
            schema.reference = reference;
            schema.innerXml = innerXml;

            return schema;
        }

        /// <summary>
        /// Writes attributes in the order ID, SchemaRef, Namespace and omits any that are null. The
        /// inner XML is appended as is, without escaping, so it must already be well-formed markup.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if(id != null)
            {
                attributes += " ID=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if(reference != null)
            {
                attributes += " SchemaRef=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            if(ns != null)
            {
                attributes += " Namespace=\"" + Util.EncodeEscapeCharacters(ns) + "\"";
            }

            string where = "<Schema" + attributes + ">";

            if(innerXml != null)
            {
                where += innerXml;
            }

            where += "</Schema>";

            return where;
        }

        /// <summary>
        /// Specifies the identifier of the schema.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Specifies the XML namespace denoting the type-specific vocabularies of the isolated cell contents specified in the parent AttributesSchema element.
        /// </summary>
        public string Namespace
        {
            get
            {
                return ns;
            }
            set
            {
                ns = value;
            }
        }

        /// <summary>
        /// Specifies a link to an XSD schema for the base vocabulary specified by this CustomInfo part.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        /// <summary>
        /// Gets or sets the inner XML of the schema.
        /// </summary>
        public string InnerXml
        {
            get
            {
                return innerXml;
            }
            set
            {
                innerXml = value;
            }
        }
    }
}
