using System.Xml;

namespace Independentsoft.Office.Diagrams
{
   /// <summary>
    /// Specifies simplified data describing what the hoped for general result of a color transformation with respect to a particular data model structure.
   /// </summary>
    public class ColorTransformSampleData
    {
        private DataModel dataModel;
        /// <summary>
        /// False by default, so a clrData without useDef reads as false.
        /// </summary>
        private bool useDefault;

        /// <summary>
        /// Initializes a new instance of the ColorTransformSampleData class.
        /// </summary>
        public ColorTransformSampleData()
        {
        }

        internal ColorTransformSampleData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            const string COLOR_TRANSFORM_SAMPLE_DATA_ELEMENT = "clrData";

            string useDefaultAttribue = reader.XmlReader.GetAttribute("useDef");

            // A missing or empty useDef leaves the default false.
            if (useDefaultAttribue != null && useDefaultAttribue.Length > 0)
            {
                useDefault = DiagramsEnumUtil.ParseBoolean(useDefaultAttribue);
            }

            while (true)
            {
                // Only a dataModel child is read; if several appear, the last one wins.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataModel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    dataModel = new DataModel(reader);
                }

                if (reader.XmlReader.LocalName == COLOR_TRANSFORM_SAMPLE_DATA_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new ColorTransformSampleData that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ColorTransformSampleData that is a copy of this instance.</returns>
        public ColorTransformSampleData Clone()
        {
            ColorTransformSampleData colorTransformSampleData = new ColorTransformSampleData();

            if (this.dataModel != null)
            {
                // The data model is cloned, not shared, when one is present.
                colorTransformSampleData.dataModel = dataModel.Clone();
            }

            colorTransformSampleData.useDefault = useDefault;

            return colorTransformSampleData;
        }

        public override string ToString()
        {
            string attributes = "";

            // Only true is written, as "1". False leaves useDef out, which reads back the same as
            // an explicit false value.
            if (useDefault)
            {
                attributes += " useDef=\"1\"";
            }

            // Always writes a full element pair, even with no data model.
            string text = "<dgm:clrData" + attributes + ">";

            if (dataModel != null)
            {
                text += dataModel.ToString();
            }

            text += "</dgm:clrData>";

            return text;
        }

        /// <summary>
        /// Gets or sets the sample data model which will be transformed.
        /// </summary>
        public DataModel DataModel
        {
            get
            {
                return dataModel;
            }
            set
            {
                dataModel = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the diagram should be displayed with the defined color style label list or with the default colors. 
        /// </summary>
        public bool UseDefault
        {
            get
            {
                return useDefault;
            }
            set
            {
                useDefault = value;
            }
        }
    }
}
