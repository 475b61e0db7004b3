/*
 * Turns a CopiedEvent notification element from an Exchange Web Services XML stream into an object
 * exposing the event's timestamp, the copied item or folder id, its parent folder, and the old id
 * and old parent folder. Parsing happens once, in the internal constructor. After that the values
 * are only readable through get-only properties.
 */
using System;

namespace Independentsoft.Exchange
{
	public class CopiedEvent : Event
	{		
		private DateTime timeStamp;
		private Id id;
		private FolderId parentFolderId;
		private Id oldId;
		private FolderId oldParentFolderId;
		
		/// <summary>
		/// Leaves every field at its default, so the id properties are null and TimeStamp is
		/// DateTime.MinValue.
		/// </summary>
		public CopiedEvent()
		{
		}

		/// <summary>
		/// Expects the reader to be on or inside the CopiedEvent element, and leaves it on that
		/// element's end tag or on an empty CopiedEvent.
		/// </summary>
		internal CopiedEvent (System.Xml.XmlTextReader reader) 
		{
			ReadFrom(reader);
		}

		private void ReadFrom(System.Xml.XmlTextReader reader)
		{
			string timeStampString = null;

			// Each pass tests the current node against the known child names in the types
			// namespace, then advances one node. Unmatched elements are stepped over node by node.
			while (true)
			{			
				if (reader.IsStartElement() && reader.LocalName == "Watermark" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Sets the watermark field inherited from Event.
					watermark = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					timeStampString = reader.ReadString();
					timeStamp = Util.ParseDateTime(timeStampString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemId"  && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ItemId and FolderId share one field, so Id holds whichever of the two appears
					// last.
					id = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "FolderId"  && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					id = new FolderId(reader, "FolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId"  && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentFolderId = new FolderId(reader, "ParentFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "OldFolderId"  && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// OldFolderId and OldItemId likewise share oldId; the property is typed Id so it
					// can hold either kind.
					oldId = new FolderId(reader, "OldFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "OldItemId"  && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					oldId = new ItemId(reader, "OldItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "OldParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					oldParentFolderId = new FolderId(reader, "OldParentFolderId");
				}

				// This check follows the child matching, so an empty CopiedEvent start tag ends
				// the loop at once with nothing read.
				if (reader.LocalName == "CopiedEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public DateTime TimeStamp
		{
			get{return timeStamp;}
		}

		public Id Id
		{
			get{return id;}
		}

		public FolderId ParentFolderId
		{
			get{return parentFolderId;}
		}

		public Id OldId
		{
			get{return oldId;}
		}

		public FolderId OldParentFolderId
		{
			get{return oldParentFolderId;}
		}
	}
}
