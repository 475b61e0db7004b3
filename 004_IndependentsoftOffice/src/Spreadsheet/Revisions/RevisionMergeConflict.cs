/*
 * Holds the attributes of an rcft revision record: a revision ID, a sheet ID and two flags read
 * from ra and ua. The constructor that takes a reader parses the attributes of the current element
 * and moves past the element. Clone copies all four fields, and ToString writes a self-closing
 * rcft element containing only the attributes that are set.
 */
using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionMergeConflict
	{
		private bool revisionUndoRejected = false;
		/// <summary>
		/// -1 marks an unset ID, and ToString writes an ID only when it is above -1.
		/// </summary>
		private int revisionID = -1;
		private int sheetID = -1;
		private bool revisionFromRejection = false;
		
		public RevisionMergeConflict()
		{
				
		}
		
		internal RevisionMergeConflict(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads attributes from the current node, so the reader must sit on the rcft start tag.
		/// Empty or absent attributes leave the defaults in place, and a non-integer rId or sheetId
		/// makes Int32.Parse throw.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "rcft";

			string revisionUndoRejectedValue = reader.XmlReader.GetAttribute("ra");
			string revisionIDValue = reader.XmlReader.GetAttribute("rId");
			string sheetIDValue = reader.XmlReader.GetAttribute("sheetId");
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
			if(revisionFromRejectionValue != null && revisionFromRejectionValue.Length > 0)
			{
				revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(revisionFromRejectionValue);
			}
			
			// Advances to the end of this element, stopping immediately if it is empty. Any nested
			// nodes are therefore consumed here rather than by the caller.
			while(true)
			{
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) ) 
					break;
					
				reader.XmlReader.Read();        
			}	
		}	
		
		public RevisionMergeConflict Clone()
		{
			RevisionMergeConflict conflictClone = new RevisionMergeConflict();
			conflictClone.revisionUndoRejected = this.revisionUndoRejected;
			conflictClone.revisionID = this.revisionID;
			conflictClone.sheetID = this.sheetID;
			conflictClone.revisionFromRejection = this.revisionFromRejection;
			
			return conflictClone;
		}
		
		/// <summary>
		/// Example: revisionID 5 and revisionUndoRejected true give &lt;rcft rId="5" ra="1"/&gt;.
		/// With nothing set, the result is &lt;rcft/&gt;.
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

			return "<rcft" + attributeText + "/>";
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
		
		public bool RevisionFromRejection
		{
			get{return revisionFromRejection;}
			set{revisionFromRejection = value;}
		}
    }
}
