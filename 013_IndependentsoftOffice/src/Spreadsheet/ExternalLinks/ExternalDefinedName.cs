/*
 * Holds a defined name from an external workbook: its name, refersTo and sheetId, all kept as raw
 * strings. Parsing reads the three attributes and then only moves the reader to the end of the
 * definedName element, so any child content is skipped. Clone copies the strings, and ToString
 * writes a self-closing element with the non-null ones.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public  class ExternalDefinedName
	{
		private string			name			= null;	
		private string			refersTo		= null;	
		/// <summary>
		/// Kept as text, so it is written back exactly as it was read.
		/// </summary>
		private string			sheetId			= null;	

		public ExternalDefinedName()
		{
		}

		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		public string RefersTo
		{
			get{return refersTo;}
			set{refersTo=value;}
		}

		public string SheetID
		{
			get{return sheetId;}
			set{sheetId=value;}
		}

        internal ExternalDefinedName(XmlReader reader)
        {
            ParseExternalDefinedName(reader);
        }

        private void ParseExternalDefinedName(XmlReader reader)
        {

            name = reader.GetAttribute("name");
            refersTo = reader.GetAttribute("refersTo");
            sheetId = reader.GetAttribute("sheetId");

            // Nothing inside the element is read. The loop only leaves the reader on the
            // definedName end tag, or on the element itself when it is empty.
            while(true)
           {

                if (reader.LocalName == "definedName" && reader.NamespaceURI == Namespace.SpreadsheetMain)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();	
            }			
        }
    
		public ExternalDefinedName Clone()
		{
			ExternalDefinedName cloneExternalDefinedName = new ExternalDefinedName();

			cloneExternalDefinedName.name			= name;
			cloneExternalDefinedName.refersTo		= refersTo;
			cloneExternalDefinedName.sheetId		= sheetId;
		
			return cloneExternalDefinedName;
		}

		public override string ToString()
		{
			string attributes = "";

			if(name != null)
			{
				attributes += " name=\"" + Util.EncodeXml(name) + "\"";
			}

			if(refersTo != null)
			{
				attributes += " refersTo=\"" + Util.EncodeXml(refersTo) + "\"";
			}

			if(sheetId != null)
			{
				attributes += " sheetId=\"" + Util.EncodeXml(sheetId) + "\"";
			}

			// Always self-closing, because no child content is stored.
			return "<a:definedName" + attributes + "/>";
		}		
	}
}
