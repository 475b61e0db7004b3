/*
 * Holds one item of a DDE link as it is read from and written back to spreadsheet XML. It keeps a
 * name, the ole, advise and preferPic flags, and an optional DdeValues block of cached values. The
 * reader constructor reads the attributes first, then walks forward until the ddeItem element
 * closes, passing any values child to DdeValues. Clone copies the flags and deep-copies the
 * values, and ToString emits the element again.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public  class DdeItem
	{
		private bool	  advise					  = false;
		private string	  name						  = null;	
		private bool	  ole						  = false;
		/// <summary>
		/// Read from and written to the preferPic attribute.
		/// </summary>
		private bool	  isImage					  = false;
		private DdeValues data						  = null;

		public DdeItem()
		{
		}

		public DdeValues Values
		{
			get{ return data;}
			set{data=value;}
		}

		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		public bool Advise
		{
			get{return advise;}
			set{advise=value;}
		}

		public bool Ole
		{
			get{return ole;}
			set{ole=value;}
		}

		public bool IsImage
		{
			get{return isImage;}
			set{isImage=value;}
		}

        internal DdeItem(XmlReader reader)
        {
            ParseDdeItem(reader);
        }
		
		/// <summary>
		/// The reader must sit on the ddeItem start tag, because the attributes are read from the
		/// current node. An absent or empty flag attribute leaves its field false.
		/// </summary>
		private void ParseDdeItem(XmlReader reader)
		{
			name = reader.GetAttribute("name");

            string attributeValue = reader.GetAttribute("ole");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                ole = Util.ParseBool(attributeValue);
            }

            attributeValue = reader.GetAttribute("advise");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                advise = Util.ParseBool(attributeValue);
            }

            attributeValue = reader.GetAttribute("preferPic");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                isImage = Util.ParseBool(attributeValue);
            }

            while (true)
			{
				// A nested values element becomes the cached values. If several appear, the
				// last one wins.
				if(reader.IsStartElement() && reader.LocalName == "values" && reader.NamespaceURI == Namespace.SpreadsheetMain)
                {
                    data = new DdeValues(reader);
                }

                // An empty ddeItem element ends the loop on the first pass, so it gets no values.
                if (reader.LocalName == "ddeItem" && reader.NamespaceURI == Namespace.SpreadsheetMain)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();	
			}			
		}

		/// <summary>
		/// The copy shares no DdeValues object with the original, and a null values block stays
		/// null.
		/// </summary>
		public DdeItem Clone()
		{
			DdeItem cloneDdeItem   = new DdeItem();
			cloneDdeItem.advise	   = advise;
			cloneDdeItem.name	   = name;
			cloneDdeItem.ole	   = ole;
			cloneDdeItem.isImage   = isImage;

			if(data != null)
			{
				cloneDdeItem.data  = data.Clone();
			}
			
			return cloneDdeItem;
		}

		/// <summary>
		/// False flags and a null name are left out, and true flags are written as 1. The open and
		/// close tags are written even when there are no values.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if(name != null)
			{
				attributes += " name=\"" + Util.EncodeXml(name) + "\"";
			}
			
			if(ole)
			{				
				attributes += " ole=\"1\"";
			}

			if(advise)
			{
				attributes += " advise=\"1\"";
			}

			if(isImage)
			{
				attributes += " preferPic=\"1\"";
			}
		
			string xml = "<a:ddeItem" + attributes + ">";

			if(data != null)
			{	
				xml += data.ToString();
			}

			xml += "</a:ddeItem>";

			return xml;
		}		
	}
}
