/*
 * Holds one cached DDE value: its text and an optional type taken from the t attribute. Parsing
 * reads the type, then takes the text of a v child until the value element closes. ToString writes
 * the same shape back.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public  class DdeValue
	{
		private string						val			 = null;
		/// <summary>
		/// None marks an absent type, and ToString then leaves out the t attribute.
		/// </summary>
		private DdeValueType				type		 = DdeValueType.None;	

		public DdeValue()
		{
		}

		public string Value
		{
			get{ return val;}
			set{val=value;}
		}

		public DdeValueType Type
		{
			get{ return type;}
			set{type=value;}
		}

        internal DdeValue(XmlReader reader)
        {
            ParseDdeValue(reader);
        }

		private void ParseDdeValue(XmlReader reader)
		{
            string attributeValue = reader.GetAttribute("t");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                type = SpreadsheetEnumConverter.ParseDdeValueType(attributeValue);
            }
            
			while (true)
			{
				if(reader.IsStartElement() && reader.LocalName == "v" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					// If several v children appear, the text of the last one is kept. A value
					// element with no v child leaves the text null.
					val = reader.ReadString();
				}

				if (reader.LocalName == "value" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();	
			}			
		}

		public DdeValue Clone()
		{
			DdeValue cloneDdeValue	= new DdeValue();
			cloneDdeValue.val		= val;	
			cloneDdeValue.type		= type;	
			
			return cloneDdeValue;
		}
		
		public override string ToString()
		{
			string attributes = "";
			
			if (type != DdeValueType.None)
			{
				attributes += " t=\"" + SpreadsheetEnumConverter.DdeValueTypeToString(type) + "\"";
			}
			
			string xml = "<a:value" + attributes + ">";					
			
			
			// Null text writes no v child, which gives an empty value element.
			if(val != null)
			{
				xml += "<a:v>" + Util.EncodeXml(val) + "</a:v>";					
			}
			
			xml += "</a:value>";	
			
			return xml;
		}
	}
}
