/*
 * Holds a diagram sampData element: a useDef flag and an optional data model. It is read from the
 * reader's current element and written back as a dgm:sampData element. Clone copies the flag and
 * clones the model.
 */
namespace Independentsoft.Office.Diagrams
{
	public class SampleData
	{
		private DataModel dataModel;
		private bool useDefault;

		public SampleData()
		{
		}

		internal SampleData(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "sampData";			

			string useDefAttribute = reader.XmlReader.GetAttribute("useDef");
			
			if (useDefAttribute != null && useDefAttribute.Length > 0)
			{
				useDefault = DiagramsEnumUtil.ParseBoolean(useDefAttribute);
			}

			// Gives the reader to DataModel when it is on a dataModel start tag, then stops on the
			// sampData end tag or on the self-closing start tag; other children are skipped.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataModel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					dataModel = new DataModel(reader);
				}
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SampleData Clone()
		{
			SampleData sampleData = new SampleData();

			if (dataModel != null)
			{
				sampleData.dataModel = dataModel.Clone();
			}

			sampleData.useDefault = useDefault;

			return sampleData;
		}
		
		public override string ToString()
		{
			string body = "";

			// useDef is written only when true, so false and absent give the same output; the tag
			// pair is always written, even with no data model.
			if (useDefault)
			{
				body += " useDef=\"1\"";
			}

			string xml = "<dgm:sampData" + body + ">";

            if (dataModel != null)
            {
				xml += dataModel.ToString();
			}

			xml += "</dgm:sampData>";

			return xml;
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
