/*
 * Holds managed folder settings parsed from a ManagedFolderInformation element in the 2006 types
 * namespace. The internal constructor passes the reader to Parse, which steps through the nodes
 * and converts boolean, long and string child elements into fields. It stops at the
 * ManagedFolderInformation end tag, or at once if that element is self-closing. Absent children
 * leave their field at its default: false, 0 or null. The public parameterless constructor gives
 * an instance with every default, and since only Parse assigns the fields, that instance stays so.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ManagedFolderInformation
	{
		private bool canDelete;
		private bool canRename;
		private bool mustDisplayComment;
		private bool hasQuota;
		private bool isRoot;
		private string id;
		private string comment;
		/// <summary>
		/// Held as long, so quota and size values above the int limit of 2,147,483,647 still parse.
		/// </summary>
		private long storageQuota;
		private long size;
		private string homePage;

		public ManagedFolderInformation()
		{
		}

		internal ManagedFolderInformation(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{        
			while (true)
			{
				if(reader.IsStartElement() && reader.LocalName == "CanDelete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					// Empty text, as from <CanDelete/>, leaves the flag false; only text
					// bool.Parse accepts, such as true or False, is stored, and anything else
					// throws FormatException.
					if(val != null && val.Length > 0)
					{
						canDelete = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "CanRename" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						canRename = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "MustDisplayComment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						mustDisplayComment = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "HasQuota" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						hasQuota = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "IsRoot" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						isRoot = bool.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Stored as read, with no empty check, so an empty FolderId gives an empty
					// string while a missing one leaves null.
					id = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Comment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					comment = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "StorageQuota" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						storageQuota = long.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "FolderSize" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string val = reader.ReadString();
					if(val != null && val.Length > 0)
					{
						// For example, <FolderSize>2048</FolderSize> sets size to 2048, returned
						// by the Size property; an empty element keeps 0.
						size = long.Parse(val);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "HomePageUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					homePage = reader.ReadString();
				}

				// Tested after each branch, including on the end tag a ReadString left the reader
				// on, so the loop ends on this element's closing tag rather than running into
				// following siblings.
				if (reader.LocalName == "ManagedFolderInformation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}            
		}

		public bool CanDelete
		{
			 get{return canDelete;}
		}

		public bool CanRename
		{
			 get{return canRename;}
		}

		public bool MustDisplayComment
		{
			 get{return mustDisplayComment;}
		}

		public bool HasQuota
		{
			 get{return hasQuota;}
		}

		public bool IsRoot
		{
			 get{return isRoot;}
		}

		public string Id
		{
			 get{return id;}
		}

		public string Comment
		{
			 get{return comment;}
		}

		public long StorageQuota
		{
			 get{return storageQuota;}
		}

		public long Size
		{
			 get{return size;}
		}

		public string HomePage
		{
			 get{return homePage;}
		}
	}
}
