using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents the data contained in one or more diagram style definition parts.
    /// </summary>
    public class StyleData
    {
        private DataModel dataModel;
        /// <summary>
        /// A false value is never written, so false and a missing useDef attribute read back the
        /// same.
        /// </summary>
        private bool useDefault = false;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public StyleData()
        {
            
        }

        internal StyleData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string qName = "styleData";

            string attributeValue = reader.XmlReader.GetAttribute("useDef");
            // Empty values keep the default of false.
            if (attributeValue != null && attributeValue.Length > 0) useDefault = DiagramsEnumUtil.ParseBoolean(attributeValue);

            while (true)
            {
                // A later dataModel replaces an earlier one. Any other child is passed over.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataModel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    dataModel = new DataModel(reader);
                }

                // The end test also covers a self-closing styleData element.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public StyleData Clone()
        {
            StyleData styleData = new StyleData();

            if (dataModel != null)
            {
                styleData.dataModel = dataModel.Clone();
            }

            styleData.useDefault = useDefault;

            return styleData;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string attributes = "";

            if (useDefault)
            {
                attributes += " useDef=\"1\"";
            }

            string xml = "<dgm:styleData" + attributes + ">";

            if (dataModel != null)
            {
                xml += dataModel.ToString();
            }

            xml += "</dgm:styleData>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the data model.
        /// </summary>
        public DataModel DataModel
        {
            get{return dataModel;}
            set{dataModel = value;}
        }

        /// <summary>
        /// Gets or sets a boolean value that determines if the user selects a style that is defined in the document.
        /// </summary>
        public bool UseDefault
        {
            get{return useDefault;}
            set{useDefault = value;}
        }
    }
}
