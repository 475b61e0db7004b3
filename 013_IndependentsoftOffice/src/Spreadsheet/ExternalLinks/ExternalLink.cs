/*
 * Holds one external link part, which can carry a workbook reference, a DDE link and an OLE link,
 * and moves it between a byte buffer, a copied object and text. The internal constructor reads the
 * buffer with an InternalXmlReader and passes each recognised element to the matching child type's
 * constructor. Clone and ToString then go over the same three fields, skipping any that are null.
 */
namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class ExternalLink
	{
		private DdeLink ddeLink;
		private ExternalWorkbook externalWorkbook;
		private OleLink oleLink;

		public ExternalLink()
		{
		}

		internal ExternalLink(byte[] buffer, Relationship context)
		{
			Parse(buffer, context);
		}

		private void Parse(byte[] buffer, Relationship context)
		{
			using(System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer))
			{
				InternalXmlReader reader	= new InternalXmlReader(stream, context);

				// Walks every node of the buffer. ExternalWorkbook's parser stops on its own end
				// element, and the Read here then moves past it. If the same element appears
				// twice, the later one replaces the earlier, and an element that never appears
				// leaves its field null.
				do
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == jv.vtr(107914) && reader.XmlReader.NamespaceURI == Util.S)
						{
							ddeLink = new DdeLink(reader.XmlReader);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(107225) && reader.XmlReader.NamespaceURI == Util.S)
						{
							externalWorkbook = new ExternalWorkbook(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(107220) && reader.XmlReader.NamespaceURI == Util.S)
						{
							oleLink = new OleLink(reader);
						}
					}
				}
				while (reader.XmlReader.Read());
			}
		}

		/// <summary>
		/// Returns a new ExternalLink instance that is a copy of the current instance.
		/// </summary>
		/// <returns>A new ExternalLink instance that is a copy of this instance.</returns>
		public ExternalLink Clone()
		{
            ExternalLink link = new ExternalLink();

            if (ddeLink != null)
            {
                link.ddeLink = ddeLink.Clone();
            }

            if (externalWorkbook != null)
            {
                link.externalWorkbook = externalWorkbook.Clone();
            }

            if (oleLink != null)
            {
                link.oleLink = oleLink.Clone();
            }

            return link;
		}

		public override string ToString()
  	    {
            // Parts are written in the fixed order workbook, DDE link, OLE link, between a
            // constant prefix and closing text, whatever order they were parsed in. Null fields
            // are left out, so a new ExternalLink yields only the wrapper text.
            string xml = jv.vtr(24629);
            xml += jv.vtr(107180);

            if(externalWorkbook != null)
            {
                xml += externalWorkbook.ToString();
            }

            if(ddeLink != null)
            {
                xml += ddeLink.ToString();
            }

            if(oleLink != null)
            {
                xml += oleLink.ToString();
            }

            xml += jv.vtr(107123);
            return xml;
         }
		
		public DdeLink DdeLink 
		{
			get 
			{ 
				return ddeLink;
			}
			set
			{
				ddeLink = value;
			}
		}

		public ExternalWorkbook ExternalWorkbook 
		{
			get 
			{ 
				return externalWorkbook;
			}
			set
			{
				externalWorkbook = value;
			}
		}

		public OleLink OleLink 
		{
			get 
			{ 
				return oleLink;
			}
			set
			{
				oleLink = value;
			}
		}		
	}
}
