/*
 * Holds one row or column insert/delete revision, the rrc element. It keeps the action, range
 * reference, flags and ids, plus the cell changes, format changes and undo records nested inside
 * it. Parse reads the attributes, then hands each rcc, rfmt and undo child to its own class until
 * the rrc element ends. Clone deep-copies all three lists, and ToString writes the element with
 * its children grouped by kind.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionRowColumn
	{
		/// <summary>
		/// None means no action attribute was read, and ToString writes action only when the value
		/// differs from None.
		/// </summary>
		private RowColumnActionType action = RowColumnActionType.None;
		private bool edgeDeleted = false;
		private bool endOfList = false;
		private string reference;
		private bool revisionUndoRejected = false;
		private int revisionID = -1;
		private int sheetID = -1;
		private bool revisionFromRejection = false;
		
		private IList<RevisionCellChange> revisionCellChanges = new List<RevisionCellChange>();
		private IList<RevisionFormat> revisionFormats = new List<RevisionFormat>();
		private IList<Undo> undos = new List<Undo>();
		
		public RevisionRowColumn()
		{
				
		}
		
		internal RevisionRowColumn(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "rrc";
			
			reference = reader.XmlReader.GetAttribute("ref");
			string actionValue = reader.XmlReader.GetAttribute("action");
			string edgeDeletedValue = reader.XmlReader.GetAttribute("edge");
			string endOfListValue = reader.XmlReader.GetAttribute("eol");
			string revisionUndoRejectedValue = reader.XmlReader.GetAttribute("ra");
			string revisionIDValue = reader.XmlReader.GetAttribute("rId");
			// This record names its sheet id attribute sId rather than sheetId, and ToString
			// writes it back under the same name.
			string sheetIDValue = reader.XmlReader.GetAttribute("sId");			
			string revisionFromRejectionValue = reader.XmlReader.GetAttribute("ua");
			
			// SpreadsheetEnumUtil.ParseRowColumnActionType maps the text to the enum. ToString
			// calls that method's enum overload to turn it back into text.
			if(actionValue != null && actionValue.Length > 0)
			{
				action = SpreadsheetEnumUtil.ParseRowColumnActionType(actionValue);
			}
			if(edgeDeletedValue != null && edgeDeletedValue.Length > 0)
			{
				edgeDeleted = SpreadsheetEnumUtil.ParseBoolean(edgeDeletedValue);
			}
			if(endOfListValue != null && endOfListValue.Length > 0)
			{
				endOfList = SpreadsheetEnumUtil.ParseBoolean(endOfListValue);
			}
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
			
			// Each child object is built while the reader is on its start element, and the end
			// check runs in the same pass. A self-closing rrc stops at once, and otherwise the
			// loop ends on the rrc end tag. Children with other names are passed over.
			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rcc" && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					 RevisionCellChange cell = new RevisionCellChange(reader);
					 revisionCellChanges.Add(cell);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rfmt" && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					RevisionFormat format = new RevisionFormat(reader);
					revisionFormats.Add(format);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "undo" && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					Undo undo = new Undo(reader);
					undos.Add(undo);
				}
				 
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) ) 
					break;
					
				reader.XmlReader.Read();        
			}	
		}	
		
		/// <summary>
		/// Scalars are copied and every cell change, format and undo is cloned, so the copy's lists
		/// can be changed on their own.
		/// </summary>
		public RevisionRowColumn Clone()
		{
			RevisionRowColumn rowColumnClone = new RevisionRowColumn();
			rowColumnClone.action = this.action;
			rowColumnClone.edgeDeleted = this.edgeDeleted;
			rowColumnClone.endOfList = this.endOfList;
			rowColumnClone.reference = this.reference;
			rowColumnClone.revisionUndoRejected = this.revisionUndoRejected;
			rowColumnClone.revisionID = this.revisionID;
			rowColumnClone.sheetID = this.sheetID;
			rowColumnClone.revisionFromRejection = this.revisionFromRejection;
			
			foreach(RevisionCellChange cell in this.revisionCellChanges)
			{
				 rowColumnClone.revisionCellChanges.Add(cell.Clone());
			}
			
			foreach(RevisionFormat format in this.revisionFormats)
			{
				 rowColumnClone.revisionFormats.Add(format.Clone());
			}
			
			foreach(Undo undo in this.undos)
			{
				 rowColumnClone.undos.Add(undo.Clone());
			}
			
			return rowColumnClone;
		}
		
		public override string ToString()
		{
			string attributeText = "";
			
			// rId, ua, ra and sId follow the same rules as the other revision records: -1 ids and
			// false flags are left out.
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
				attributeText += " sId=" + "\"" + sheetID.ToString() + "\"";
			}
			
			if (endOfList)
			{
				attributeText += " eol=" + "\"1\"";
			}
			
			if (reference != null)
			{
				attributeText += " ref=" + "\"" + Util.EncodeEscapeCharacters(reference) + "\"";
			}
			
			if (action != RowColumnActionType.None)
			{
				attributeText += " action=" + "\"" + SpreadsheetEnumUtil.ParseRowColumnActionType(action) + "\"";
			}
			
			if (edgeDeleted)
			{
				attributeText += " edge=" + "\"1\"";
			}
			
			// The element is always written with separate open and close tags, even when all three
			// lists are empty.
			string text = "<rrc" + attributeText + ">";
			
			// Children are grouped as all undo, then all rcc, then all rfmt, so an interleaved
			// input order is not kept on output.
			for(int i = 0; i < undos.Count; i++)
			{
				text += undos[i].ToString();
			}
			
			for(int c = 0; c < revisionCellChanges.Count; c++)
			{
				text += revisionCellChanges[c].ToString();
			}
			
			for(int f = 0; f < revisionFormats.Count; f++)
			{
				text += revisionFormats[f].ToString();
			}

			text += "</rrc>";


			return text;
		}
		
		/// <summary>
		/// These lists are live with no setters, so callers edit them in place.
		/// </summary>
		public IList<Undo> Undos
		{
			get{return undos;}
		}
		
		public IList<RevisionCellChange> RevisionCellChanges
		{
			get{return revisionCellChanges;}
		}
		
		public IList<RevisionFormat> RevisionFormats
		{
			get{return revisionFormats;}
		}
		
		public RowColumnActionType Action
		{
			get{return action;}
			set{action = value;}
		}
		
		public bool EdgeDeleted
		{
			get{return edgeDeleted;}
			set{edgeDeleted = value;}
		}
		
		public bool EndOfList
		{
			get{return endOfList;}
			set{endOfList = value;}
		}
		
		public string Reference
		{
			get{return reference;}
			set{reference = value;}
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
