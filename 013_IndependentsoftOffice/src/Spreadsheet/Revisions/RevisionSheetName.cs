/*
 * Holds one sheet-rename revision read from an rsnm element and writes it back as a self-closing
 * rsnm tag. Parsing reads the attributes and then moves the shared reader to the element's end,
 * while ToString writes an attribute only when its value differs from the default.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class RevisionSheetName
	{
		#region Member Variables

		/// <summary>
		/// Null names, false flags and -1 ids all mean the attribute is absent, and ToString leaves
		/// such attributes out.
		/// </summary>
		private string newName;
		private string oldName;
		private bool revisionUndoRejected;
		private bool revisionFromRejection;
		private int revisionID = -1;
		private int sheetID = -1;
		
		#endregion

		public RevisionSheetName()
		{
		}

		internal RevisionSheetName(XmlTextReader reader)
		{
			ParseXML(reader);
		}

		private void ParseXML(XmlTextReader reader)
		{
			// GetAttribute returns null for a missing attribute, so absent names stay null and are
			// not written back.
			newName = reader.GetAttribute("newName");
			oldName = reader.GetAttribute("oldName");
			string revisionUndoRejectedString = reader.GetAttribute("rejected");
			string revisionIDString = reader.GetAttribute("rId");
			string sheetIDString = reader.GetAttribute("sheetId");
			// The sheetPosition attribute fills revisionFromRejection, and ToString writes that
			// flag back under the same attribute name, so the value survives a parse and write
			// cycle.
			string revisionFromRejectionString = reader.GetAttribute("sheetPosition");

			if (revisionUndoRejectedString != null && revisionUndoRejectedString.Length > 0)
			{
				revisionUndoRejected = Util.ParseBoolean(revisionUndoRejectedString);
			}

			if (revisionIDString != null && revisionIDString.Length > 0)
			{
				// Int32.Parse throws FormatException on non-numeric text and OverflowException
				// beyond the int range; neither is caught here.
				revisionID = Int32.Parse(revisionIDString);
			}

			if (sheetIDString != null && sheetIDString.Length > 0)
			{
				sheetID = Int32.Parse(sheetIDString);
			}

			if (revisionFromRejectionString != null && revisionFromRejectionString.Length > 0)
			{
				revisionFromRejection = Util.ParseBoolean(revisionFromRejectionString);
			}

			// Advances until the reader sits on the rsnm end tag, or stays on a self-closing rsnm,
			// which is the position RevisionSet expects before its next Read. For the self-closing
			// form the check succeeds at once and no Read happens.
			while (true)
			{
				if (reader.LocalName == "rsnm" && reader.NamespaceURI == Namespace.SpreadsheetML)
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
		/// Copies all six fields; the strings can be shared because .NET strings are immutable.
		/// </summary>
		public RevisionSheetName Clone()
		{
			return new RevisionSheetName()
			{
				newName = this.newName,
				oldName = this.oldName,
				revisionUndoRejected=this.revisionUndoRejected,
				revisionID = this.revisionID,
				sheetID = this.sheetID,
				revisionFromRejection = this.revisionFromRejection
			};
		}

		/// <summary>
		/// Attributes are written in a fixed order, flags only when true and as "1". Example: rId
		/// 3, sheetId 2, oldName "A", newName "B" gives &lt;rsnm rId="3" sheetId="2" oldName="A"
		/// newName="B"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			xml += "<rsnm";

			if(revisionID > -1)
			{
				xml += " rId=\"" + revisionID  + "\"";
			}

			if(revisionFromRejection)
			{
				xml += " sheetPosition=\"1\"";
			}

			if(revisionUndoRejected)
			{
				xml += " rejected=\"1\"";
			}

			if(sheetID > -1)
			{
				xml += " sheetId=\"" + sheetID  + "\"";
			}

			if(oldName != null)
			{
				xml += " oldName=\"" + Util.EncodeToXMLValue(oldName) + "\"";
			}

			if(newName != null)
			{
				xml += " newName=\"" + Util.EncodeToXMLValue(newName) + "\"";
			}

			xml += "/>";

			return xml;
		}

		public string NewName
		{
			get
			{
				return newName;
			}

			set
			{
				this.newName = value;
			}
		}

		public string OldName
		{
			get
			{
				return oldName;
			}

			set
			{
				this.oldName = value;
			}
		}

		public bool RevisionUndoRejected
		{
			get
			{
				return revisionUndoRejected;
			}

			set
			{
				this.revisionUndoRejected = value;
			}
		}

		/// <summary>
		/// Any value below zero is omitted from ToString, the same as an absent rId.
		/// </summary>
		public int RevisionID
		{
			get
			{
				return revisionID;
			}

			set
			{
				this.revisionID = value;
			}
		}

		public int SheetID
		{
			get
			{
				return sheetID;
			}

			set
			{
				this.sheetID = value;
			}
		}

		public bool RevisionFromRejection
		{
			get
			{
				return revisionFromRejection;
			}

			set
			{
				this.revisionFromRejection = value;
			}
		}
	}
}
