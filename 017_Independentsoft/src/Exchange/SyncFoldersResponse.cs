/*
 * Reads an XML response stream and fills the fields inherited from Response plus its own sync
 * data: a state string, a last-in-range flag, and the created, updated and deleted folder lists.
 * Load runs once, inside the stream constructor. It scans the stream for a version element and for
 * ResponseMessage elements. Inside each ResponseMessage, nested loops walk node by node until the
 * matching end tag or empty element, collecting the scalar values and the children of Changes. The
 * properties then expose the parsed values and the same list objects that were filled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	public class SyncFoldersResponse : Response
	{

		/// <summary>
		/// Raw text of the SyncState element; stays null when the element is absent.
		/// </summary>
		private string                   state;
		/// <summary>
		/// Stays false unless the element is present with non-empty text.
		/// </summary>
		private bool                     includesLastFolderInRange;
		/// <summary>
		/// Created at declaration, so the properties return an empty list rather than null when
		/// Changes is missing. Each subclass instance added by Load is stored through its Folder
		/// base type.
		/// </summary>
		private IList<Folder>            createdFolders  = new List<Folder>();
		private IList<Folder>            updatedFolders  = new List<Folder>();
		private IList<FolderId>          deletedFolders = new List<FolderId>();

		/// <summary>
		/// Not used by anything shown; instances come only from the stream constructor.
		/// </summary>
		private SyncFoldersResponse()
		{

		}

		/// <summary>
		/// Parsing errors such as XmlException or FormatException from Load propagate out of the
		/// constructor.
		/// </summary>
		internal SyncFoldersResponse(Stream stream)
		{
			Load(stream);
		}

		private void Load(Stream stream)
		{
			string value = null;

     		// Clearing XmlResolver stops the reader from fetching external DTDs or entities named
     		// in the stream.
     		XmlTextReader reader = new XmlTextReader(stream);
     		reader.XmlResolver = null;

			// Elements are matched by local name plus namespace URI, so any namespace prefix
			// works.
			while(reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == Constants.ResponseVersionName && reader.NamespaceURI == Constants.TypesNamespace)
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseMessageName && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					// A missing or empty attribute leaves responseClass at whatever value it
					// already had.
					string responseClassValue = reader.GetAttribute(Constants.ResponseClassAttribute);

					if (responseClassValue != null && responseClassValue.Length > 0)
					{
						responseClass = Enums.GetResponseClass(responseClassValue);
					}

					// Each pass tests the current node against the known children, then checks for
					// the ResponseMessage end, then advances one node. The value-reading calls
					// move the reader past an element's text, so the same pass can also see the
					// end tag.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MessageTextName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							message = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCodeName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							value = reader.ReadString();

							if (value != null)
							{
								responseCode = ResponseCodeMessages.ParseResponseCode(value);
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKeyName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							descriptiveLinkKey = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.InnerErrorName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							// Keeps the inner error's child markup as a raw string.
							xmlMessage = reader.ReadInnerXml();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.SyncStateName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							state = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.IncludesLastFolderInRangeName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							value = reader.ReadString();

							if (value != null && value.Length > 0)
							{
								// Boolean.Parse accepts "true" or "false" in any letter case, so
								// "True" sets the flag. Any other text throws a FormatException.
								includesLastFolderInRange = Boolean.Parse(value);
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ChangesName && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							// Same scan pattern one level down; it ends at the Changes end tag or
							// at an empty Changes element.
							while (true)
							{
								if (reader.IsStartElement() && reader.LocalName == Constants.CreatedName && reader.NamespaceURI == Constants.TypesNamespace)
								{
									while (true)
									{
										// Each folder constructor is handed the reader and
										// advances it through the folder element.
										if (reader.IsStartElement() && reader.LocalName == Constants.FolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											Folder folder = new Folder(reader);
											createdFolders.Add(folder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.CalendarFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											CalendarFolder calendarFolder = new CalendarFolder(reader);
											createdFolders.Add(calendarFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.ContactsFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											ContactsFolder contactsFolder = new ContactsFolder(reader);
											createdFolders.Add(contactsFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.TasksFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											TasksFolder tasksFolder = new TasksFolder(reader);
											createdFolders.Add(tasksFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.SearchFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											SearchFolder searchFolder = new SearchFolder(reader);
											createdFolders.Add(searchFolder);
										}

										// The IsEmptyElement test handles <Created/>. On the first
										// pass the reader sits on that empty element and breaks at
										// once; otherwise the loop would keep reading past it with
										// no end tag to stop at.
										if (reader.LocalName == Constants.CreatedName && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										reader.Read();
									}
								}
								else if (reader.IsStartElement() && reader.LocalName == Constants.UpdatedName && reader.NamespaceURI == Constants.TypesNamespace)
								{
									while (true)
									{
										if (reader.IsStartElement() && reader.LocalName == Constants.FolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											Folder folder = new Folder(reader);
											updatedFolders.Add(folder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.CalendarFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											CalendarFolder calendarFolder = new CalendarFolder(reader);
											updatedFolders.Add(calendarFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.ContactsFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											ContactsFolder contactsFolder = new ContactsFolder(reader);
											updatedFolders.Add(contactsFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.TasksFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											TasksFolder tasksFolder = new TasksFolder(reader);
											updatedFolders.Add(tasksFolder);
										}
										else if (reader.IsStartElement() && reader.LocalName == Constants.SearchFolderName && reader.NamespaceURI == Constants.TypesNamespace)
										{
											SearchFolder searchFolder = new SearchFolder(reader);
											updatedFolders.Add(searchFolder);
										}

										if (reader.LocalName == Constants.UpdatedName && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										reader.Read();
									}
								}
								else if (reader.IsStartElement() && reader.LocalName == Constants.DeletedName && reader.NamespaceURI == Constants.TypesNamespace)
								{
									while (true)
									{
										if (reader.IsStartElement() && reader.LocalName == Constants.FolderId && reader.NamespaceURI == Constants.TypesNamespace)
										{
											// Only FolderId children are collected; other nodes
											// inside Deleted are stepped over.
											FolderId folderId = new FolderId(reader, Constants.FolderId);
											deletedFolders.Add(folderId);
										}

										if (reader.LocalName == Constants.DeletedName && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										reader.Read();
									}
								}

								// The namespace differs from Created, Updated and Deleted: Changes
								// is matched in the messages namespace, while its children are
								// matched in the types namespace.
								if (reader.LocalName == Constants.ChangesName && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
								{
									break;
								}

								reader.Read();
							}
						}

						// After this break the outer loop keeps reading. If a second
						// ResponseMessage appears, its scalars overwrite the earlier values and
						// its folders are appended to the same lists.
						if (reader.LocalName == Constants.ResponseMessageName && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}

		/// <summary>
		/// Null when the response carried no SyncState element.
		/// </summary>
		public string State
		{
			get
			{
				return state;
			}
		}

		public bool IncludesLastFolderInRange
		{
			get
			{
				return includesLastFolderInRange;
			}
		}

		/// <summary>
		/// Returns the internal list itself, so a caller's changes to it alter this response's
		/// data.
		/// </summary>
		public IList<Folder> CreatedFolders
		{
			get
			{
				return createdFolders;
			}
		}

		public IList<Folder> UpdatedFolders
		{
			get
			{
				return updatedFolders;
			}
		}

		/// <summary>
		/// Holds only identifiers, because Deleted entries carry FolderId elements rather than full
		/// folders.
		/// </summary>
		public IList<FolderId> DeletedFolders
		{
			get
			{
				return deletedFolders;
			}
		}
	}
}
