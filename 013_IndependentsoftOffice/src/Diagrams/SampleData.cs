/*
 * Holds the sample data for a diagram element: an optional DataModel plus a use-default flag. The
 * internal constructor reads both from a sampData element, and ToString writes them back. Parse
 * walks the reader from the sampData start tag to its end tag and hands any dataModel child to the
 * DataModel constructor. Clone makes a separate copy and duplicates the DataModel instead of
 * sharing the reference.
 */
namespace Independentsoft.Office.Diagrams
{
	public class SampleData
	{
        private DataModel dataModel;
        /// <summary>
        /// Stays false unless the useDef attribute parses as true. ToString writes the attribute
        /// only when this is true, so a false value and a missing attribute produce the same
        /// output.
        /// </summary>
        private bool useDefault;

        public SampleData()
        {
        }

        internal SampleData(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            string atr = reader.Reader.GetAttribute("useDef");

            if (atr != null && atr.Length > 0)
            {
                useDefault = StringHelper.ParseBoolean(atr);
            }

            // The reader moves forward one node at a time. The loop ends only on the sampData end
            // tag, or at once when sampData is empty, so the reader is left on that closing node.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "dataModel" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    dataModel = new DataModel(reader);
                }

                if (reader.Reader.LocalName == "sampData" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public SampleData Clone()
        {
            SampleData clone = new SampleData();

            if (this.dataModel != null)
            {
                clone.dataModel = this.dataModel.Clone();
            }

            clone.useDefault = this.useDefault;
          
            return clone;
        }

        public override string ToString()
        {
            string attributes = "";

            if (useDefault)
            {
                attributes += " useDef=\"1\"";
            }

            string outerXml = "<dgm:sampData xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" + attributes + ">";

            if (dataModel != null)
            {
                outerXml += dataModel.ToString();
            }

            outerXml += "</dgm:sampData>";

            return outerXml;
        }

        public DataModel DataModel
        {
            get { return dataModel; }
            set { dataModel = value; }
        }

        public bool UseDefault
        {
            get { return useDefault; }
            set { useDefault = value; }
        }
	}
}
