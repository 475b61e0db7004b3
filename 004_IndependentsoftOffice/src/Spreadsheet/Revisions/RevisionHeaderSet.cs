/*
 * Parses the root headers part of a spreadsheet's revision history from a byte buffer and
 * serializes it back to a full XML document. It keeps the workbook-level sharing, history and
 * tracking settings plus one RevisionHeader per header element. Parse reads the root attributes,
 * then scans the whole buffer and hands each header element, with the relationship table and
 * revision folder, to RevisionHeader, which consumes it up to its end. Clone deep-copies every
 * header. ToString writes flags only when true and integers only when they are not -1.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionHeaderSet
	{
		private bool diskRevisions = false;
		private bool exclusiveMode = false;
		private string guid;
		private bool history = false;
		private bool keepChangeHistory = false;
		private string lastGuid;
		/// <summary>
		/// -1 means "not present", and ToString omits preserveHistory while it holds that value.
		/// revisionID uses the same rule.
		/// </summary>
		private int preserveHistory = -1;
		private bool isProtected = false;
		private int revisionID = -1;
		private bool isShared = false;
		private bool trackRevisions = false;
		/// <summary>
		/// The default is 0, not -1, so ToString's version &gt; -1 check writes version="0" even
		/// when the source had no version attribute.
		/// </summary>
		private int version = 0;
		
		private IList<RevisionHeader> headers = new List<RevisionHeader>();
		
		public RevisionHeaderSet()
		{
				
		}
		
		/// <summary>
		/// The relationship table goes to the reader so that each header can resolve its r:id link
		/// to a revision-set part under revisionFolder.
		/// </summary>
		internal RevisionHeaderSet(byte[] buffer, Relationship relationship, string revisionFolder)
		{
			Parse(buffer, relationship, revisionFolder);
		}
		
		private void Parse(byte[] buffer, Relationship relationship, string revisionFolder)
		{
			// The stream lives only for the parse. Everything needed later is copied into fields
			// and header objects before it is disposed.
			using(MemoryStream stream = new MemoryStream(buffer))
			{			
				InternalXmlReader reader = new InternalXmlReader(stream, relationship);
				
				// Attributes are read right after the reader is built, so they come from whatever
				// node the InternalXmlReader is on at that point.
				guid = reader.XmlReader.GetAttribute("guid");
				lastGuid = reader.XmlReader.GetAttribute("lastGuid");
				string diskRevisionsValue = reader.XmlReader.GetAttribute("diskRevisions");
				string exclusiveModeValue = reader.XmlReader.GetAttribute("exclusive");
				string historyValue = reader.XmlReader.GetAttribute("history");
				string keepChangeHistoryValue = reader.XmlReader.GetAttribute("keepChangeHistory");
				string preserveHistoryValue = reader.XmlReader.GetAttribute("preserveHistory");
				string protectedValue = reader.XmlReader.GetAttribute("protected");
				string revisionIDValue = reader.XmlReader.GetAttribute("revisionId");
				string sharedValue = reader.XmlReader.GetAttribute("shared");
				string trackRevisionsValue = reader.XmlReader.GetAttribute("trackRevisions");
				string versionValue = reader.XmlReader.GetAttribute("version");
				
				// Boolean attributes go through SpreadsheetEnumUtil.ParseBoolean, and integer ones
				// through Int32.Parse, which throws on non-numeric text. An absent or empty
				// attribute keeps its default.
				if(diskRevisionsValue != null && diskRevisionsValue.Length > 0)
				{
					diskRevisions = SpreadsheetEnumUtil.ParseBoolean(diskRevisionsValue);
				}
				if(exclusiveModeValue != null && exclusiveModeValue.Length > 0)
				{
					exclusiveMode = SpreadsheetEnumUtil.ParseBoolean(exclusiveModeValue);
				}
				if(historyValue != null && historyValue.Length > 0)
				{
					history = SpreadsheetEnumUtil.ParseBoolean(historyValue);
				}
				if(keepChangeHistoryValue != null && keepChangeHistoryValue.Length > 0)
				{
					keepChangeHistory = SpreadsheetEnumUtil.ParseBoolean(keepChangeHistoryValue);
				}
				if(preserveHistoryValue != null && preserveHistoryValue.Length > 0)
				{
					preserveHistory = Int32.Parse(preserveHistoryValue);
				}
				if(protectedValue != null && protectedValue.Length > 0)
				{
					isProtected = SpreadsheetEnumUtil.ParseBoolean(protectedValue);
				}
				if(revisionIDValue != null && revisionIDValue.Length > 0)
				{
					revisionID = Int32.Parse(revisionIDValue);
				}
				if(sharedValue != null && sharedValue.Length > 0)
				{
					isShared = SpreadsheetEnumUtil.ParseBoolean(sharedValue);
				}
				if(trackRevisionsValue != null && trackRevisionsValue.Length > 0)
				{
					trackRevisions = SpreadsheetEnumUtil.ParseBoolean(trackRevisionsValue);
				}
				if(versionValue != null && versionValue.Length > 0)
				{
					version = Int32.Parse(versionValue);
				}
				
				// Reads to the end of the buffer. Each header start element in the main namespace
				// is parsed by RevisionHeader, which advances the reader to that header's end, so
				// headers are added in document order and other content is passed over.
				while(reader.XmlReader.Read())
				{
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header" && reader.XmlReader.NamespaceURI == Namespace.Main)
					{
						 RevisionHeader header = new RevisionHeader(reader, revisionFolder);
						 headers.Add(header);
					}
				}
			}
		}
		
		/// <summary>
		/// Flags and ids are copied and each header is cloned, so the copy's Headers list can be
		/// changed on its own.
		/// </summary>
		public RevisionHeaderSet Clone()
		{
			RevisionHeaderSet headerSetClone = new RevisionHeaderSet();
			headerSetClone.diskRevisions = this.diskRevisions;
			headerSetClone.exclusiveMode = this.exclusiveMode;
			headerSetClone.guid = this.guid;
			headerSetClone.history = this.history;
			headerSetClone.keepChangeHistory = this.keepChangeHistory;
			headerSetClone.lastGuid = this.lastGuid;
			headerSetClone.preserveHistory = this.preserveHistory;
			headerSetClone.isProtected = this.isProtected;
			headerSetClone.revisionID = this.revisionID;
			headerSetClone.isShared = this.isShared;
			headerSetClone.trackRevisions = this.trackRevisions;
			headerSetClone.version = this.version;								
			
			foreach(RevisionHeader header in this.headers)
			{
				 headerSetClone.headers.Add(header.Clone());
			}
			
			return headerSetClone;
		}
		
		public override string ToString()
		{
			string attributeText = "";
			
			if(guid != null)
			{
				attributeText += " guid=" + "\"" + Util.EncodeEscapeCharacters(guid) + "\"";
			}
			
			if(lastGuid != null)
			{
				attributeText += " lastGuid=" + "\"" + Util.EncodeEscapeCharacters(lastGuid) + "\"";
			}
			
			// Each flag is written as "1" only when true, and false flags are left out entirely.
			if (isShared)
			{
				 attributeText += " shared=\"1\"";
			}
			
			if (diskRevisions)
			{
				 attributeText += " diskRevisions=\"1\"";
			}
			
			if (history)
			{
				attributeText += " history=\"1\"";
			}
			
			if (trackRevisions)
			{
				 attributeText += " trackRevisions=\"1\"";
			}
			
			if (exclusiveMode)
			{
				attributeText += " exclusive=\"1\"";
			}
			
			if(revisionID > -1)
			{
				attributeText += " revisionId=" + "\"" + revisionID.ToString() + "\"";
			}
			
			if(version > -1)
			{
				attributeText += " version=" + "\"" + version.ToString() + "\"";
			}
			
			if (keepChangeHistory)
			{
			   attributeText += " keepChangeHistory=\"1\"";
			}
			
			if (isProtected)
			{
				attributeText += " protected=\"1\"";
			}
			
			if(preserveHistory > -1)
			{
				attributeText += " preserveHistory=" + "\"" + preserveHistory.ToString() + "\"";
			}
			
			// The declaration and both namespace declarations are always emitted. The r prefix
			// declared here is the one RevisionHeader.ToString uses for r:id.
			string text = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
			text += "<headers xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributeText + ">";

			for(int i = 0; i < headers.Count; i++)
			{
				text += headers[i].ToString();
			}			

			text += "</headers>";
			return text;
		}
		
		/// <summary>
		/// The list is live with no setter. Adding or removing entries changes what ToString writes
		/// and what Clone copies.
		/// </summary>
		public IList<RevisionHeader> Headers
		{
			get{return headers;}
		}
		
		public bool DiskRevisions
		{
			get{return diskRevisions;}
			set{diskRevisions = value;}
		}
		
		public bool ExclusiveMode
		{
			get{return exclusiveMode;}
			set{exclusiveMode = value;}
		}
		
		public string Guid
		{
			get{return guid;}
			set{guid = value;}
		}
		
		public bool History
		{
			get{return history;}
			set{history = value;}
		}
		
		public bool KeepChangeHistory
		{
			get{return keepChangeHistory;}
			set{keepChangeHistory = value;}
		}
		
		public string LastGuid
		{
			get{return lastGuid;}
			set{lastGuid = value;}
		}
		
		public int PreserveHistory
		{
			get{return preserveHistory;}
			set{preserveHistory = value;}
		}
		
		public bool IsProtected
		{
			get{return isProtected;}
			set{isProtected = value;}
		}
		
		public int RevisionID
		{
			get{return revisionID;}
			set{revisionID = value;}
		}
		
		public bool IsShared
		{
			get{return isShared;}
			set{isShared = value;}
		}
		
		public bool TrackRevisions
		{
			get{return trackRevisions;}
			set{trackRevisions = value;}
		}
		
		public int Version
		{
			get{return version;}
			set{version = value;}
		}
    }
}
