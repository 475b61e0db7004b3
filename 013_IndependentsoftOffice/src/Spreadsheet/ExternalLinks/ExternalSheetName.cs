using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class ExternalSheetName
	{
		private string name;

		public ExternalSheetName()
		{
		}

		internal ExternalSheetName(af reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The name is taken from the start element before the loop, since the reader leaves that
		/// element while looking for the end.
		/// </summary>
		private void Parse(af reader)
		{
            string elementName = jv.vtr(107065);

            name = reader.wat.GetAttribute(jv.vtr(31360));

            do
            {
                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == al.ake)
                {
                    if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.wat.Read();
            }
            while (true);
        }

        /// <summary>
        /// Returns a new ExternalSheetName instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ExternalSheetName instance that is a copy of this instance.</returns>
        public ExternalSheetName Clone()
        {           
            return new ExternalSheetName() 
            { 
                name = this.name
            };
        }

        public override string ToString()
  	    {
            string attributes = "";

            // A null name drops the attribute, while an empty name is still written.
            if (name != null)
            {
                // The name passes through al.akp before it is placed inside the attribute value.
                attributes += jv.vtr(87123) + al.akp(name) + jv.vtr(24950);
            }

            return jv.vtr(107063) + attributes + jv.vtr(24870);
        }

		/// <summary>
		/// Represents the sheet name
		/// </summary>
		public string Name 
		{
			get 
			{ 
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
