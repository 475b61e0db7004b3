/*
 * Reads one revision header element of a spreadsheet's shared-change history, keeps its attributes
 * and child lists, and writes it back as XML text. Parse takes the attributes first, then loads
 * the linked revision-set part through the relationship table and the shared spreadsheet's input
 * file table, then walks child elements until the header closes. Clone makes a deep copy. ToString
 * rebuilds the header with its sheet id map and reviewed list, and integer fields hold -1 to mean
 * "not present" so it can leave them out.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionHeader
	{
		private DateTime dateTime;
		private string guid;
		/// <summary>
		/// -1 marks the attribute as absent, and ToString writes maxRId only when the value is 0 or
		/// more. lastSheetID and minimumRevisionID use the same sentinel.
		/// </summary>
		private int maximumRevisionID = -1;
		private int lastSheetID = -1;
		private int minimumRevisionID = -1;
		private string userName;
		private RevisionSet revisionSet;
		private IList<SheetID> sheetIDList = new List<SheetID>();
		private IList<Reviewed> reviewedList = new List<Reviewed>();
		
		public RevisionHeader()
		{
				
		}
		
		/// <summary>
		/// Attributes are read before any Read call, so the reader must sit on the header start
		/// element. revisionFolder is the base against which relationship targets are resolved.
		/// </summary>
		internal RevisionHeader(InternalXmlReader reader, string revisionFolder)
		{
			Parse(reader, revisionFolder);
		}
		
		private void Parse(InternalXmlReader reader, string revisionFolder)
		{
			string elementName = "header";

			guid = reader.XmlReader.GetAttribute("guid");
			userName = reader.XmlReader.GetAttribute("userName");
			string dateTimeValue = reader.XmlReader.GetAttribute("dateTime");
			string maximumRevisionIDValue = reader.XmlReader.GetAttribute("maxRId");
			string lastSheetIDValue = reader.XmlReader.GetAttribute("maxSheetId");
			string minimumRevisionIDValue = reader.XmlReader.GetAttribute("minRId");
			string revisionSetIDValue = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

			// A missing or empty attribute keeps the field's default. Non-empty text that
			// Int32.Parse cannot read throws and aborts the parse.
			if(dateTimeValue != null && dateTimeValue.Length > 0)
			{
				dateTime = Util.ParseDateTime(dateTimeValue);
			}
			if(maximumRevisionIDValue != null && maximumRevisionIDValue.Length > 0)
			{
				maximumRevisionID = Int32.Parse(maximumRevisionIDValue);
			}
			
			if(lastSheetIDValue != null && lastSheetIDValue.Length > 0)
			{
				lastSheetID = Int32.Parse(lastSheetIDValue);
			}
			if(minimumRevisionIDValue != null && minimumRevisionIDValue.Length > 0)
			{
				minimumRevisionID = Int32.Parse(minimumRevisionIDValue);
			}
			
			// The revision set is loaded only when a relationship table exists, the r:id is
			// present, it maps to a non-null item, and the resolved path has bytes in the
			// workbook's input file table. Otherwise revisionSet stays null.
			if(reader.Relationship != null && revisionSetIDValue != null && revisionSetIDValue.Length > 0)
			{
				RelationshipItem item = reader.Relationship.Items[revisionSetIDValue];
				if(item != null)
				{
					SharedSpreadsheet document = SharedSpreadsheet.GetInstance();
                
					string target = Util.ResolvePartPath(revisionFolder, item.Target);
					byte[] revisionSetByte = document.Workbook.inputFileTable[target];
					if(revisionSetByte != null)
					{
						revisionSet = new RevisionSet(revisionSetByte);
					}
				}
			}

			// Moves forward node by node, and reviewedList and sheetIdMap may come in either
			// order. Each inner loop gathers its children until that list's end tag or a
			// self-closing list element.
			while(true)
			{			
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "reviewedList" && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "reviewed" && reader.XmlReader.NamespaceURI == Namespace.Main)
						{
							Reviewed item = new Reviewed(reader);
							reviewedList.Add(item);
						}
						
						if(reader.XmlReader.LocalName == "reviewedList" && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetIdMap" && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetId" && reader.XmlReader.NamespaceURI == Namespace.Main)
						{
							SheetID item = new SheetID(reader);
							sheetIDList.Add(item);
						}

						if(reader.XmlReader.LocalName == "sheetIdMap" && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}

				// Stops on the header's own end tag, or at once if the header was self-closing.
				// This leaves the reader on that node for the caller's next Read.
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) ) 
					break;
					
				reader.XmlReader.Read();        
			}	
		}	
		
		/// <summary>
		/// Scalars are copied, and the revision set and every SheetID and Reviewed entry are
		/// cloned, so changing the copy's lists does not affect this header.
		/// </summary>
		public RevisionHeader Clone()
		{
			RevisionHeader headerClone = new RevisionHeader();
			headerClone. dateTime = this.dateTime;
			headerClone.guid = this.guid;
			headerClone.maximumRevisionID = this.maximumRevisionID;
			headerClone.lastSheetID = this.lastSheetID;
			headerClone.minimumRevisionID = this.minimumRevisionID;
			headerClone.userName = this.userName;
			
			if (revisionSet != null)
			{
				headerClone.revisionSet = this.revisionSet.Clone(); 
			}
			
			foreach(SheetID item in this.sheetIDList)
			{
				 headerClone.sheetIDList.Add(item.Clone());
			}
			
			foreach(Reviewed item in this.reviewedList)
			{
				 headerClone.reviewedList.Add(item.Clone());
			}
			
			return headerClone;
		}
		
		public override string ToString()
		{
			string attributeText = "";
			
			if(guid != null)
			{
				attributeText += " guid=" + "\"" + Util.EncodeEscapeCharacters(guid) + "\"";
			}
			
			// dateTime stays DateTime.MinValue when no attribute was read, and that value is not
			// written.
			if(dateTime.CompareTo(DateTime.MinValue) > 0)
			{
				// Written with the invariant culture as year-month-day, a literal T, then 24-hour
				// time to the second, with no fraction or zone.
				attributeText += " dateTime=" + "\"" + dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
			}
			
			if (lastSheetID > -1)
			{
				attributeText += " maxSheetId=" + "\"" + lastSheetID.ToString() + "\"";
			}
			
			if (userName != null)
			{
				attributeText += " userName=" + "\"" + Util.EncodeEscapeCharacters(userName) + "\"";
			}
			
			if (revisionSet != null)
			{
				// A set without a referenceId gets "rId" plus its hash code, e.g. hash 1234 gives
				// "rId1234". The r prefix needs the enclosing headers element to declare the
				// relationships namespace.
				string revisionSetID = revisionSet.referenceId != null ? revisionSet.referenceId : "rId" +  revisionSet.GetHashCode().ToString();

				attributeText += " r:id=" + "\"" + Util.EncodeEscapeCharacters(revisionSetID) + "\"";
			} 
			
			if (minimumRevisionID > -1)
			{
				attributeText += " minRId=" + "\"" + minimumRevisionID.ToString() + "\"";
			}
			
			if (maximumRevisionID > -1)
			{
				attributeText += " maxRId=" + "\"" + maximumRevisionID.ToString() + "\"";
			}
			
			string text = "<header" + attributeText + ">";
			
			// Each list is written only when non-empty, with count taken from it, e.g. three
			// SheetID entries give count="3". sheetIdMap always comes before reviewedList,
			// whatever the input order.
			if(sheetIDList.Count > 0)
			{
				text += "<sheetIdMap count=" + "\"" + sheetIDList.Count.ToString() + "\"" + ">";
				for(int i = 0; i < sheetIDList.Count; i++)
				{
					text += sheetIDList[i].ToString();
				}
				text += "</sheetIdMap>";				
			}
			
			if (reviewedList.Count > 0)
			{
				text += "<reviewedList count=" + "\"" + reviewedList.Count.ToString() + "\"" + ">";
				for(int i = 0; i < reviewedList.Count; i++)
				{
					text += reviewedList[i].ToString();
				}
				text += "</reviewedList>";				
			}
			
			text += "</header>";
			return text;
		}
		
		public RevisionSet RevisionSet
		{
			get{return revisionSet;}
			set{revisionSet = value;}
		}
		
		/// <summary>
		/// The list is returned live with no setter, so callers edit it in place and ToString and
		/// Clone see those edits.
		/// </summary>
		public IList<Reviewed> ReviewedList
		{
			get{return reviewedList;}
		}
		
		public IList<SheetID> SheetIDList
		{
			get{return sheetIDList;}
		}
		
		public DateTime DateTime
		{
			get{return dateTime;}
			set{dateTime = value;}
		}

		public string Guid
		{
			get{return guid;}
			set{guid = value;}
		}

		public int MaximumRevisionID
		{
			get{return maximumRevisionID;}
			set{maximumRevisionID = value;}
		}
		
		public int LastSheetID
		{
			get{return lastSheetID;}
			set{lastSheetID = value;}
		}
		
		public int MinimumRevisionID
		{
			get{return minimumRevisionID;}
			set{minimumRevisionID = value;}
		}
		
		public string UserName
		{
			get{return userName;}
			set{userName = value;}
		}
    }
}
