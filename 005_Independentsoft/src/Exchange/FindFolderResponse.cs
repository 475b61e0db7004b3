/*
 * Builds a folder-search result for one reply message from a reader the caller has already
 * positioned. It fills the inherited status fields, the paging values carried as RootFolder
 * attributes, and a list of folders. Parse walks nodes until the message element closes, entering
 * RootFolder and then its Folders container, where each recognised folder element goes to the
 * matching folder constructor and into one list of the base Folder type. The getters only return
 * what Parse stored; paging values missing from the reply keep their default of 0 or false.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;

namespace Independentsoft.Exchange
{		
	public class FindFolderResponse : Response
	{
		private int indexedPagingOffset;
		private int numeratorOffset;
		private int absoluteDenominator;
		private bool includesLastItemInRange;
		private int totalItemsInView;
		/// <summary>
		/// Holds Folder alongside the calendar, contacts, tasks and search folder types; callers
		/// need a type test to reach subtype members.
		/// </summary>
		private IList<Folder> folders = new List<Folder>();

		private FindFolderResponse()
		{
		}

		/// <summary>
		/// Unlike the conversation reply, this takes a reader already placed on the
		/// FindFolderResponseMessage start tag, whose ResponseClass attribute is read first.
		/// </summary>
		internal FindFolderResponse(XmlTextReader xtr)
		{
			Parse(xtr);
		}

		private void Parse(XmlTextReader xtr)
		{
			// An absent or empty attribute leaves responseClass unassigned here.
			string responseClassText = xtr.GetAttribute("ResponseClass");

			if (responseClassText != null && responseClassText.Length > 0)
			{
				responseClass = EnumUtil.ParseResponseClass(responseClassText);
			}

			// Steps through nodes until FindFolderResponseMessage closes; the caller's reader is left on
			// that end tag.
			while (true)
			{
				if (xtr.IsStartElement() && xtr.LocalName == "MessageText" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					messageText = xtr.ReadString();
				}
				else if (xtr.IsStartElement() && xtr.LocalName == "ResponseCode" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string responseCodeText = xtr.ReadString();
					// The code text is converted to the enum through EnumUtil; the raw text is not
					// kept.
					responseCode = EnumUtil.ParseResponseCode(responseCodeText);
				}
				else if (xtr.IsStartElement() && xtr.LocalName == "DescriptiveLinkKey" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					descriptiveLinkKey = xtr.ReadString();
				}
				else if (xtr.IsStartElement() && xtr.LocalName == "MessageXml" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					messageXml = xtr.ReadInnerXml();

				}
				else if (xtr.IsStartElement() && xtr.LocalName == "RootFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// All five paging values are attributes, so they are read on the RootFolder
					// start tag before the loop below moves the reader into its children.
					string indexedPagingOffsetText = xtr.GetAttribute("IndexedPagingOffset");
					string numeratorOffsetText = xtr.GetAttribute("NumeratorOffset");
					string absoluteDenominatorText = xtr.GetAttribute("AbsoluteDenominator");
					string includesLastItemInRangeText = xtr.GetAttribute("IncludesLastItemInRange");
					string totalItemsInViewText = xtr.GetAttribute("TotalItemsInView");

					// Each value is parsed only when present and non-empty. Example:
					// TotalItemsInView="12" with no IndexedPagingOffset gives totalItemsInView 12
					// and indexedPagingOffset 0; a non-numeric value makes int.Parse throw
					// FormatException.
					if (indexedPagingOffsetText != null && indexedPagingOffsetText.Length > 0)
					{
						indexedPagingOffset = int.Parse(indexedPagingOffsetText);
					}
				
					if (numeratorOffsetText != null && numeratorOffsetText.Length > 0)
					{
						numeratorOffset = int.Parse(numeratorOffsetText);
					}

					if (absoluteDenominatorText != null && absoluteDenominatorText.Length > 0)
					{
						absoluteDenominator = int.Parse(absoluteDenominatorText);
					}

					if (includesLastItemInRangeText != null && includesLastItemInRangeText.Length > 0)
					{
						// bool.Parse accepts True or False in any letter case; other text throws
						// FormatException.
						includesLastItemInRange = bool.Parse(includesLastItemInRangeText);
					}

					if (totalItemsInViewText != null && totalItemsInViewText.Length > 0)
					{
						totalItemsInView = int.Parse(totalItemsInViewText);
					}

					while (true)
					{
						// Folders sits in the types namespace while RootFolder and the message
						// fields use the messages namespace, so both namespace checks must stay as
						// they are.
						if (xtr.IsStartElement() && xtr.LocalName == "Folders" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							while (true)
							{
								// Elements with other names inside Folders are skipped without
								// being parsed or stored; each folder constructor receives the
								// reader on its own start tag.
								if (xtr.IsStartElement() && xtr.LocalName == "Folder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									Folder folder = new Folder(xtr);
									folders.Add(folder);
								}
								else if (xtr.IsStartElement() && xtr.LocalName == "CalendarFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									CalendarFolder calendarFolder = new CalendarFolder(xtr);
									folders.Add(calendarFolder);
								}
								else if (xtr.IsStartElement() && xtr.LocalName == "ContactsFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									ContactsFolder contactsFolder = new ContactsFolder(xtr);
									folders.Add(contactsFolder);
								}
								else if (xtr.IsStartElement() && xtr.LocalName == "TasksFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									TasksFolder tasksFolder = new TasksFolder(xtr);
									folders.Add(tasksFolder);
								}	
								else if (xtr.IsStartElement() && xtr.LocalName == "SearchFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									SearchFolder tasksFolder = new SearchFolder(xtr);
									folders.Add(tasksFolder);
								}

								// The same test stops at once on an empty <Folders/>, leaving the
								// list empty.
								if (xtr.LocalName == "Folders" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
									{
										break;
									}
								}
								xtr.Read();
							}	
						}

						// Leaving RootFolder returns to the outer loop, whose end test for the
						// message element runs next.
						if (xtr.LocalName == "RootFolder" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
							{
								break;
							}
						}
						xtr.Read();
					}
				}

				// Because this test also fires on an empty element, a self-closing message element
				// ends parsing on the first pass without reading anything further.
				if (xtr.LocalName == "FindFolderResponseMessage" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
					{
						break;
					}
				}	
		 
				xtr.Read();
			}
		}

		public int IndexedPagingOffset
		{
			get
			{
				return indexedPagingOffset;
			}
		}

		public int NumeratorOffset
		{
			get
			{
				return numeratorOffset;
			}
		}

		public int AbsoluteDenominator
		{
			get
			{
				return absoluteDenominator;
			}
		}

		public bool IncludesLastItemInRange
		{
			get
			{
				return includesLastItemInRange;
			}
		}

		public int TotalItemsInView
		{
			get
			{
				return totalItemsInView;
			}
		}

		/// <summary>
		/// Returns the same list instance Parse filled, so changes made by a caller are visible to
		/// later calls.
		/// </summary>
		public IList<Folder> Folders
		{
			get
			{
				return folders;
			}
		}
	}
}
