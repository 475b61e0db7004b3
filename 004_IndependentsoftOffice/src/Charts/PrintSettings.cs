/*
 * Models chart print settings: header/footer, page margins and page setup, each optional. Parse
 * fills whichever of the three children appear, and Clone copies the non-null ones. ToString
 * writes those present inside c:printSettings in the fixed order header/footer, margins, page
 * setup. IsEmpty lets a caller recognize the output produced when none of the three is set.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Defines options for printing charts.
	/// </summary>
    public class PrintSettings
    {
        private HeaderFooter headerFooter;
        private PageMargins pageMargins;
        private PageSetup pageSetup;

        public PrintSettings()
        {
        }

        internal PrintSettings(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the c:printSettings start tag and leaves it on the closing tag, or
		/// on the start tag if the element is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            string localName = "printSettings";

            while (true)
            {
                if (reader.XmlReader.LocalName == "headerFooter" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    headerFooter = new HeaderFooter(reader);
                }
                else if (reader.XmlReader.LocalName == "pageMargins" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    pageMargins = new PageMargins(reader);
                }
                else if (reader.XmlReader.LocalName == "pageSetup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    pageSetup = new PageSetup(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PrintSettings Clone()
        {
            PrintSettings copy = new PrintSettings();

			if(headerFooter != null)
			{
				copy.headerFooter = headerFooter.Clone();
			}

			if(pageMargins != null)
			{
				copy.pageMargins = pageMargins.Clone();
			}

			if(pageSetup != null)
			{
				copy.pageSetup = pageSetup.Clone();
			}

            return copy;
        }

        public override string ToString()
        {
            string xml = "<c:printSettings>";

			if(headerFooter != null)
			{
				xml += headerFooter.ToString();
			}

			if(pageMargins != null)
			{
				xml += pageMargins.ToString();
			}

			if(pageSetup != null)
			{
				xml += pageSetup.ToString();
			}

			xml += "</c:printSettings>";

            return xml;
        }

		/// <summary>
		/// Compares against the exact text ToString returns with all three children null. For
		/// example, new PrintSettings().ToString() gives
		/// "&lt;c:printSettings&gt;&lt;/c:printSettings&gt;" and this returns true. Any other
		/// spelling of an empty element, such as with whitespace or a self-closing tag, returns
		/// false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<c:printSettings></c:printSettings>")
			{
				return true;
			}

			return false;
		}

		public HeaderFooter HeaderFooter
		{
			get
			{
				return headerFooter;
			}
			set
			{
				headerFooter = value;
			}
		}

		public PageMargins PageMargins
		{
			get
			{
				return pageMargins;
			}
			set
			{
				pageMargins = value;
			}
		}

		public PageSetup PageSetup
		{
			get
			{
				return pageSetup;
			}
			set
			{
				pageSetup = value;
			}
		}
	} 
}
