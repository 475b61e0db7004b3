/*
 * Wraps a diagram data model together with a flag read from the useDef attribute of a styleData
 * element. Parsing reads the attribute, then advances the shared reader through the element and
 * builds a DataModel from its dataModel child. ToString writes a styleData root with namespace
 * declarations around the model's own text.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class StyleData
	{
        private DataModel dataModel;
		/// <summary>
		/// Stays false when the attribute is missing or empty, since the field keeps its default.
		/// </summary>
		private bool useDefault;

        public StyleData()
        {
        }

		internal StyleData(OpenXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(OpenXmlReader reader)
        {
            string element = "styleData";

            string useDefaultValue = reader.Reader.GetAttribute("useDef");

            if (useDefaultValue != null && useDefaultValue.Length > 0)
            {
                useDefault = ConvertHelper.ToBoolean(useDefaultValue);
            }

            // Stops on the closing styleData tag, or right away for a self-closing one. A repeated
            // dataModel child replaces the earlier one.
            while (!((reader.Reader.LocalName == element && reader.Reader.NamespaceURI == Namespace.DGM14) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "dataModel" && reader.Reader.NamespaceURI == Namespace.DGM14)
                {
                    dataModel = new DataModel(reader);
                }

                reader.Reader.Read();
            }
        }

		public StyleData Clone()
		{
			StyleData styleDataCopy = new StyleData();

			if(dataModel != null)
			{
				styleDataCopy.dataModel = dataModel.Clone();
			}
			
			styleDataCopy.useDefault = useDefault;
			
			return styleDataCopy;
		}

		public override string ToString()
		{
            string xml = "";

            // Only true is written, as useDef="1". False leaves the attribute out, and the field's
            // default reads that absence as false.
            if (useDefault)
            {
                xml = " useDef=\"1\"";
            }

            string result = "<dgm:styleData" + xml + " xmlns:a=\"" + Namespace.A + "\" xmlns:dgm=\"" + Namespace.DGM14 + "\">";

			// With no data model the output is just the empty styleData element with its namespace
			// declarations.
			if(dataModel != null)
			{
				result += dataModel.ToString();
			}
						
			result += "</dgm:styleData>";
			
			return result;
		}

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
