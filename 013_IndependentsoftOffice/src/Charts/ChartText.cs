using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represent chart text and its properties.
    /// </summary>
    public class ChartText
    {
        private StringReference stringReference;
        private RichText richText;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ChartText()
        {
        }

        /// <summary>
        /// Expects the reader on the c:tx start tag or inside it. Parsing advances it to the
        /// closing c:tx tag.
        /// </summary>
        internal ChartText(XmlPartReader reader)
        {
            Parse(reader);
        }		

		private void Parse(XmlPartReader reader)
        {
			while(true)
			{
				// Either child may appear. If a second element of the same kind follows, it
				// replaces the one stored earlier.
				if(reader.Reader.LocalName == "strRef" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
				{
					stringReference = new StringReference(reader);
				}
				else if(reader.Reader.LocalName == "rich" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
				{
					richText = new RichText(reader);
				}

				if(reader.Reader.LocalName == "tx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.IsEmptyElement)
				{
					break;
				}

				reader.Reader.Read();
			}
        }

        /// <summary>
        /// Returns a new copy of the ChartText object.
        /// </summary>
        public ChartText Clone()
        {
            ChartText chartText = new ChartText();

            // A null child stays null in the copy. A set child is copied through its own Clone,
            // not shared.
            if (stringReference != null)
            {
                chartText.stringReference = stringReference.Clone();
            }

            if (richText != null)
            {
                chartText.RichText = richText.Clone();
            }

            return chartText;
        }

        /// <summary>
        /// Returns the string representation of the ChartText object.
        /// </summary>
        public override string ToString()
        {
            // With neither child set the result is "<c:tx></c:tx>". When both are set, the string
            // reference is written before the rich text.
            string xml = "<c:tx>";

            if (stringReference != null)
            {
                xml += stringReference.ToString();
            }

            if (richText != null)
            {
                xml += richText.ToString();
            }

            xml += "</c:tx>";

            return xml;
        }

        /// <summary>
        /// Gets or sets string reference.
        /// </summary>
        public StringReference StringReference
        {
            get { return stringReference; }
            set { stringReference = value; }
        }

        /// <summary>
        /// Gets or sets rich text for a title associated with the chart.
        /// </summary>
        public RichText RichText
        {
            get { return richText; }
            set { richText = value; }
        }
    }
}
