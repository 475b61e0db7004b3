/*
 * Holds the attributes of an rqt revision record: a sheet ID, a field ID and a reference string.
 * Parsing reads them from the current element and skips to its end, and ToString writes them back
 * as a self-closing rqt element.
 */
using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionQueryTable
	{
		private string queryTableReference;
		private int fieldID = -1;
		private int sheetID = -1;
		
		public RevisionQueryTable()
		{
				
		}
		
		internal RevisionQueryTable(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// The reference is stored as read and may be null. The two IDs stay -1 when absent or
		/// empty, and Int32.Parse throws on bad numbers. The loop leaves the reader on the end tag,
		/// or on the element itself if it is empty.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "rqt";
			
			queryTableReference = reader.XmlReader.GetAttribute("ref");
			string fieldIDValue = reader.XmlReader.GetAttribute("fieldId");
			string sheetIDValue = reader.XmlReader.GetAttribute("sheetId");
			
			if(fieldIDValue != null && fieldIDValue.Length > 0)
			{
				fieldID = Int32.Parse(fieldIDValue);
			}
			if(sheetIDValue != null && sheetIDValue.Length > 0)
			{
				sheetID = Int32.Parse(sheetIDValue);
			}

			while(true)
			{
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) ) 
					break;
					
				reader.XmlReader.Read();        
			}	
		}	
		
		public RevisionQueryTable Clone()
		{
			RevisionQueryTable queryTableClone = new RevisionQueryTable();
			queryTableClone.fieldID = this.fieldID;
			queryTableClone.sheetID = this.sheetID;
			queryTableClone.queryTableReference = this.queryTableReference;
			
			return queryTableClone;
		}
		
		/// <summary>
		/// Writes sheetId, ref and fieldId in that order, skipping IDs at -1 and a null reference.
		/// An empty reference string is still written as ref="".
		/// </summary>
		public override string ToString()
		{
			string attributeText = "";
			
			if(sheetID > -1)
			{
				attributeText += " sheetId=" + "\"" + sheetID.ToString() + "\"";
			}

			if (queryTableReference != null)
			{
				attributeText += " ref=" + "\"" + Util.EncodeEscapeCharacters(queryTableReference) + "\"";
			}
			
			if(fieldID > -1)
			{
				attributeText += " fieldId=" + "\"" + fieldID.ToString() + "\"";
			}
			
			return "<rqt" + attributeText + "/>";
		}
		
		public string QueryTableReference
		{
			get{return queryTableReference;}
			set{queryTableReference = value;}
		}
		
		public int FieldID
		{
			get{return fieldID;}
			set{fieldID = value;}
		}
		
		public int SheetID
		{
			get{return sheetID;}
			set{sheetID = value;}
		}
    }
}
