/*
 * Models one rsnm revision element carrying an old and a new name, a revision ID, a sheet ID and
 * two flags. Parse reads these from the reader's current element, keeping -1, null or false where
 * an attribute is absent, and ToString writes them back as a self-closing rsnm element with only
 * the set values.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionSheetName
	{
		/// <summary>
		/// -1 marks an unset ID. ToString writes rId and sheetId only for values greater than -1,
		/// so any negative value set through the property is also left out.
		/// </summary>
		private int  revisionID         = -1;
		private int  sheetID            = -1;
		private string newName;
		private string oldName;
		private bool revisionUndoRejected;
		private bool revisionFromRejection;
		
		public RevisionSheetName()
		{
		}

		internal RevisionSheetName(InternalXmlReader reader)
		{
			Parse(reader);
		}
	
		private void Parse(InternalXmlReader reader)
		{
			// Attributes are read first because GetAttribute works on the element the reader is
			// on, and the loop below moves the reader away from it.
			string endElementName                      = "rsnm";
		
			newName                            = reader.XmlReader.GetAttribute("newName");
			oldName                            = reader.XmlReader.GetAttribute("oldName");
			string revisionUndoRejectedString  = reader.XmlReader.GetAttribute("ra");
			string revisionIDString            = reader.XmlReader.GetAttribute("rId");
			string sheetIDString               = reader.XmlReader.GetAttribute("sheetId");
			string revisionFromRejectionString = reader.XmlReader.GetAttribute("ua");
		
			// Missing or empty attributes keep the defaults. For the numeric ones, non-digit text
			// makes int.Parse throw FormatException, and a value beyond int range throws
			// OverflowException.
			if(revisionUndoRejectedString != null && revisionUndoRejectedString.Length > 0)
			{
				revisionUndoRejected = SpreadsheetEnumUtil.ParseBoolean(revisionUndoRejectedString);
			}
			
			if(revisionIDString != null && revisionIDString.Length > 0)
			{
				revisionID = int.Parse(revisionIDString);
			}
			
			if(sheetIDString != null && sheetIDString.Length > 0)
			{
				sheetID = int.Parse(sheetIDString);
			}
			
			if(revisionFromRejectionString != null && revisionFromRejectionString.Length > 0)
			{
				revisionFromRejection = SpreadsheetEnumUtil.ParseBoolean(revisionFromRejectionString);
			}
			
			// Stops at once on a self-closing rsnm, otherwise reads forward to its end tag,
			// passing over any child nodes unread. RevisionSet.Parse then calls Read from that
			// position.
			while(true)
			{
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))break;
			
				reader.XmlReader.Read();
			}
		}

		public RevisionSheetName Clone()
		{
			// Strings are immutable and the other fields are value types, so copying the six
			// fields gives a fully separate object.
			return new RevisionSheetName {newName = newName, oldName = oldName, revisionUndoRejected = revisionUndoRejected, revisionID = revisionID, sheetID = sheetID, revisionFromRejection = revisionFromRejection};
		}

		/// <summary>
		/// Booleans are written only when true, as "1"; for example, revisionID 5, sheetID 2 and
		/// only revisionFromRejection set give &lt;rsnm rId="5" ua="1" sheetId="2"/&gt;. Names are
		/// written whenever non-null, so a name read as an empty attribute is written back as one.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if(revisionID > -1)
			{
				attributes += " rId=\"" + revisionID.ToString() + "\"";
			}

			if(revisionFromRejection)
			{
			    attributes += " ua=\"1\"";
			}
			
			if(revisionUndoRejected)
			{
				attributes += " ra=\"1\"";
			}

			if(sheetID > -1)
			{
				attributes += " sheetId=\"" + sheetID.ToString() + "\"";
			}

			if(oldName != null)
			{
			    attributes += " oldName=\"" + Util.EncodeEscapeCharacters(oldName) + "\"";
			}
			
			if(newName != null)
			{
				attributes += " newName=\"" + Util.EncodeEscapeCharacters(newName) + "\"";
			}
			
			return "<rsnm" + attributes + "/>";
		}

		public string NewName
		{
			get{ return newName;}
			set{ this.newName = value;}
		}

		public string OldName
		{
			get{ return oldName;}
			set{ this.oldName = value;}
		}

		public bool RevisionUndoRejected
		{
			get{ return revisionUndoRejected;}
			set{ this.revisionUndoRejected = value;}
		}

		public int RevisionID
		{
			get{ return revisionID;}
			set{ this.revisionID = value;}
		}

		public int SheetID
		{
			get{ return sheetID;}
			set{ this.sheetID = value;}
		}

		public bool RevisionFromRejection
		{
			get{ return revisionFromRejection;}
			set{ this.revisionFromRejection = value;}
		}
	}
}
