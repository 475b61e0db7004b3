/*
 * Holds the attributes of a ris revision record in the main spreadsheet namespace: it reads them
 * from an XML reader positioned on that element, copies them, and writes them back as a
 * self-closing ris element. Parse fills the fields from the attributes and then advances the
 * reader to the element's end, so the caller resumes after it. ToString emits only the attributes
 * that differ from their unset defaults.
 */
using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionInsertSheet
	{
		private string name;
		private bool revisionUndoRejected = false;
		/// <summary>
		/// Integer fields use -1 to mean unset. ToString omits any value that is not above -1, so a
		/// negative value set through a property is also left out.
		/// </summary>
		private int revisionID = -1;
		private int sheetID = -1;
		private int sheetPosition = -1;
		private bool revisionFromRejection = false;
		
		public RevisionInsertSheet()
		{
				
		}
		
		internal RevisionInsertSheet(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the ris start tag, because attributes are read from the current
		/// node. Missing or empty attributes keep the field defaults, and Int32.Parse throws on
		/// non-numeric or out-of-range text.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "ris";

			name = reader.XmlReader.GetAttribute("name");
			string revisionUndoRejectedValue = reader.XmlReader.GetAttribute("ra");
			string revisionIDValue = reader.XmlReader.GetAttribute("rId");
			string sheetIDValue = reader.XmlReader.GetAttribute("sheetId");
			string sheetPositionValue = reader.XmlReader.GetAttribute("sheetPosition");
			string revisionFromRejectionValue = reader.XmlReader.GetAttribute("ua");
			
			if(revisionUndoRejectedValue != null && revisionUndoRejectedValue.Length > 0)
			{
				revisionUndoRejected = SpreadsheetEnumUtil.ParseBoolean(revisionUndoRejectedValue);
			}
			if(revisionIDValue != null && revisionIDValue.Length > 0)
			{
				revisionID = Int32.Parse(revisionIDValue);
			}
			if(sheetIDValue != null && sheetIDValue.Length > 0)
			{
				sheetID = Int32.Parse(sheetIDValue);
			}
			if(sheetPositionValue != null && sheetPositionValue.Length > 0)
			{
				sheetPosition = Int32.Parse(sheetPositionValue);
			}
			if(revisionFromRejectionValue != null && revisionFromRejectionValue.Length > 0)
			{
				revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(revisionFromRejectionValue);
			}
			
			// Skips any child content. The loop breaks at once on an empty ris element; otherwise
			// it reads until the matching end tag and leaves the reader on it.
			while(true)
			{
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) ) 
					break;
					
				reader.XmlReader.Read();        
			}	
		}	
		
		public RevisionInsertSheet Clone()
		{
			RevisionInsertSheet sheetClone = new RevisionInsertSheet();
			sheetClone.name = name;
			sheetClone.revisionUndoRejected = revisionUndoRejected;
			sheetClone.revisionID = revisionID;
			sheetClone.sheetID = sheetID;
			sheetClone.sheetPosition = sheetPosition;
			sheetClone.revisionFromRejection = revisionFromRejection;
			
			return sheetClone;
		}
		
		/// <summary>
		/// Attribute order is fixed and differs from the read order. Booleans appear only when
		/// true, written as "1". Example: revisionID 12, revisionFromRejection true, sheetID 3 and
		/// everything else unset gives &lt;ris rId="12" ua="1" sheetId="3"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributeText = "";
			
			if(revisionID > -1)
			{
				attributeText += " rId=" + "\"" + revisionID.ToString() + "\"";
			}
			
			if (revisionFromRejection)
			{
				attributeText += " ua=" + "\"1\"";
			}
			
			if (revisionUndoRejected)
			{
				attributeText += " ra=" + "\"1\"";
			}
			
			if(sheetID > -1)
			{
				attributeText += " sheetId=" + "\"" + sheetID.ToString() + "\"";
			}

			// Only the name passes through Util.EncodeEscapeCharacters; numeric values are written
			// as they are.
			if (name != null)
			{
				attributeText += " name=" + "\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			if(sheetPosition > -1)
			{
				attributeText += " sheetPosition=" + "\"" + sheetPosition.ToString() + "\"";
			}
			
			return "<ris" + attributeText + "/>";
		}
		
		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		
		public bool RevisionUndoRejected
		{
			get{return revisionUndoRejected;}
			set{revisionUndoRejected = value;}
		}
		
		public int RevisionID
		{
			get{return revisionID;}
			set{revisionID = value;}
		}
		
		public int SheetID
		{
			get{return sheetID;}
			set{sheetID = value;}
		}
		
		public int SheetPosition
		{
			get{return sheetPosition;}
			set{sheetPosition = value;}
		}
		
		public bool RevisionFromRejection
		{
			get{return revisionFromRejection;}
			set{revisionFromRejection = value;}
		}
    }
}
