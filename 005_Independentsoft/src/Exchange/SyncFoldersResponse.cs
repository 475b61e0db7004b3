/*
 * Builds a folder-synchronization result from an XML response stream. The internal constructor
 * hands the stream to Parse, which reads it once, start to end, with a forward-only reader. Parse
 * fills the inherited status fields and this class's sync state, range flag and three change
 * lists. Nested loops each own one element level (ResponseMessages, then Changes, then Create,
 * Update or Delete) and leave only when the reader sits on that level's closing tag or on an empty
 * start tag of it. The read-only properties just return what Parse stored.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Adds sync results to the inherited Response status fields (response class, code, message
	/// text, descriptive link key, message XML and server version info), which Parse sets directly.
	/// </summary>
	public class SyncFoldersResponse : Response
    {
        /// <summary>
        /// Text of the SyncState element, or null when the response has none; a later SyncState
        /// element overwrites an earlier one.
        /// </summary>
        private string state;
        /// <summary>
        /// Stays false unless an IncludesLastFolderInRange element with non-empty text is found.
        /// </summary>
        private bool includesLastFolderInRange;
        /// <summary>
        /// The three lists start empty and Parse only appends to them, so a response with no
        /// Changes element yields empty lists rather than null.
        /// </summary>
        private IList<Folder> createdFolders = new List<Folder>();
        private IList<Folder> updatedFolders = new List<Folder>();
        private IList<FolderId> deletedFolders = new List<FolderId>();

        /// <summary>
        /// Keeps code outside the class from creating an instance that has no parsed content.
        /// </summary>
        private SyncFoldersResponse()
        {
        }

        /// <summary>
        /// Parsing happens entirely inside the constructor, so a constructed instance is already
        /// fully populated; parser exceptions surface from here.
        /// </summary>
        internal SyncFoldersResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            // Holds the raw ResponseCode text before it is converted to the enumeration value.
            string id = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, external references such as DTDs are not fetched while reading.
            reader.XmlResolver = null;

            // The outer loop keeps reading after the ResponseMessages block closes, so a second
            // ServerVersionInfo or ResponseMessages later in the stream is parsed again; scalar
            // fields are overwritten and the lists are appended to.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.ServerVersionInfo) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    // Skips the ResponseMessages test for this node and goes straight to the next
                    // Read.
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.ResponseMessages) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                {
                    // The attribute is read from the ResponseMessages element itself; a missing or
                    // empty value leaves responseClass untouched.
                    string responseClassValue = reader.GetAttribute(AttributeName.ResponseClass);

                    if (responseClassValue != null && responseClassValue.Length > 0)
                    {
                        responseClass = Enumerations.GetResponseClass(responseClassValue);
                    }

                    // Each pass tests the current node against every known child, then checks for
                    // the closing ResponseMessages tag, then advances one node. After ReadString
                    // or ReadInnerXml the reader has already moved on, so that node is tested
                    // again by the end check before Read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.MessageText) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.ResponseCode) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            id = reader.ReadString();
                            responseCode = Enumerations.GetResponseCode(id);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.DescriptiveLinkKey) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.MessageXml) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            // Keeps the child markup of MessageXml as a raw string instead of
                            // parsing it.
                            messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.SyncState) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            state = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.IncludesLastFolderInRange) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            // bool.Parse accepts "true" or "false" in any letter case and throws
                            // FormatException for other text, which aborts the whole parse.
                            string value = reader.ReadString();

                            if (value != null && value.Length > 0)
                            {
                                includesLastFolderInRange = bool.Parse(value);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Changes) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace))
                        {
                            // Walks the Changes element node by node; Create, Update and Delete
                            // blocks may appear in any order and any number of times, each
                            // appending to its own list.
                            while (true)
                            {
                                if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Create) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                {
                                    // Example: for Create holding a Folder and then a
                                    // CalendarFolder, the first pass is on the Create tag itself
                                    // and only reads on. Later passes hand each folder element to
                                    // its constructor. The loop ends on the closing Create tag.
                                    while (true)
                                    {
                                        if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Folder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            // The Folder constructor consumes the element from the
                                            // current reader position; the shared reader then
                                            // continues from wherever it stopped.
                                            Folder createdFolder = new Folder(reader);
                                            createdFolders.Add(createdFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.CalendarFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            // Each specialized folder kind is added to the same
                                            // Folder-typed list, so callers must check the runtime
                                            // type to tell them apart.
                                            CalendarFolder createdFolder = new CalendarFolder(reader);
                                            createdFolders.Add(createdFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.ContactsFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            ContactsFolder createdFolder = new ContactsFolder(reader);
                                            createdFolders.Add(createdFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.TasksFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            TasksFolder createdFolder = new TasksFolder(reader);
                                            createdFolders.Add(createdFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.SearchFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            SearchFolder createdFolder = new SearchFolder(reader);
                                            createdFolders.Add(createdFolder);
                                        }

                                        // IsEmptyElement covers a self-closing Create tag, which
                                        // has no end element to wait for.
                                        if (reader.LocalName == Enumerations.GetStringValue(ElementName.Create) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }

                                        reader.Read();
                                    }
                                }
                                else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Update) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                {
                                    // Mirrors the Create loop, differing only in the tag that ends
                                    // it and the list it fills.
                                    while (true)
                                    {
                                        if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Folder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            Folder updatedFolder = new Folder(reader);
                                            updatedFolders.Add(updatedFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.CalendarFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            CalendarFolder updatedFolder = new CalendarFolder(reader);
                                            updatedFolders.Add(updatedFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.ContactsFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            ContactsFolder updatedFolder = new ContactsFolder(reader);
                                            updatedFolders.Add(updatedFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.TasksFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            TasksFolder updatedFolder = new TasksFolder(reader);
                                            updatedFolders.Add(updatedFolder);
                                        }
                                        else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.SearchFolder) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            SearchFolder updatedFolder = new SearchFolder(reader);
                                            updatedFolders.Add(updatedFolder);
                                        }

                                        if (reader.LocalName == Enumerations.GetStringValue(ElementName.Update) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }

                                        reader.Read();
                                    }
                                }
                                else if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.Delete) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                {
                                    while (true)
                                    {
                                        // Deletions carry only identifiers. The element name is
                                        // passed so the FolderId reader knows which tag it is
                                        // reading.
                                        if (reader.IsStartElement() && reader.LocalName == Enumerations.GetStringValue(ElementName.FolderId) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace))
                                        {
                                            FolderId deletedFolder = new FolderId(reader, Enumerations.GetStringValue(ElementName.FolderId));
                                            deletedFolders.Add(deletedFolder);
                                        }

                                        // Same exit rule as the Create and Update loops, tested
                                        // against the Delete tag.
                                        if (reader.LocalName == Enumerations.GetStringValue(ElementName.Delete) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.TypeNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                        {
                                            break;
                                        }

                                        reader.Read();
                                    }
                                }

                                // Uses the message namespace, unlike the Create, Update and Delete
                                // tags inside it, which use the type namespace.
                                if (reader.LocalName == Enumerations.GetStringValue(ElementName.Changes) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // Stops the ResponseMessages loop; control returns to the outer loop,
                        // which reads the rest of the stream.
                        if (reader.LocalName == Enumerations.GetStringValue(ElementName.ResponseMessages) && reader.NamespaceURI == Enumerations.GetStringValue(NamespaceName.MessageNamespace) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the SyncState text exactly as read, with no trimming or validation.
        /// </summary>
        public string State
        {
            get { return state; }
        }

        public bool IncludesLastFolderInRange
        {
            get { return includesLastFolderInRange; }
        }

        /// <summary>
        /// Returns the live list, so changes made by a caller are visible through this instance.
        /// </summary>
        public IList<Folder> CreatedFolders
        {
            get { return createdFolders; }
        }

        public IList<Folder> UpdatedFolders
        {
            get { return updatedFolders; }
        }

        /// <summary>
        /// Holds only folder identifiers, since a deletion carries no folder contents.
        /// </summary>
        public IList<FolderId> DeletedFolders
        {
            get { return deletedFolders; }
        }
    }
}
