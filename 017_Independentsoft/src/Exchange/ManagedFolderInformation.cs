using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// An instance of the ManagedFolderInformation class describes the managed folder information.
    /// </summary>
    public class ManagedFolderInformation
    {
        private bool canDelete;
        private bool canRename;
        private bool mustDisplayComment;
        private bool hasQuota;
        private bool isRoot;
        private string id = null;
        private string comment = null;
        private long storageQuota;
        private long size;
        private string homePage = null;

        /// <summary>
        /// Initializes a new instance of the ManagedFolderInformation class.
        /// </summary>
        public ManagedFolderInformation()
        {
        }

        /// <summary>
        /// Expects the reader to be on the ManagedFolderInformation start element; parsing returns
        /// with the reader on its end tag.
        /// </summary>
        internal ManagedFolderInformation(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Reads child elements in any order until this element closes; a child that is absent
            // keeps its default, so false for flags, 0 for numbers and null for strings.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == EwsConst.CanDeleteField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    // An empty element is skipped rather than parsed, because Boolean.Parse throws
                    // on an empty string; any other text besides true or false still throws
                    // FormatException.
                    if (val != null && val.Length > 0)
                    {
                        // Boolean.Parse ignores case and surrounding whitespace, so "True" and
                        // "true" both give true.
                        canDelete = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.CanRenameField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        canRename = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.MustDisplayCommentField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        mustDisplayComment = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.HasQuotaField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        hasQuota = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.IsRootField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        isRoot = Boolean.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.FolderIdField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    // ReadString returns an empty string for an empty element, so Id can be empty
                    // as well as null.
                    id = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.CommentField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    comment = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.StorageQuotaField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    // Int64.Parse throws on text that is not a whole number or is outside the long
                    // range, and the exception leaves this object only partly filled.
                    if (val != null && val.Length > 0)
                    {
                        // A value of 0 cannot be told apart from an absent element, so callers
                        // should check HasQuota rather than rely on the quota value.
                        storageQuota = Int64.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.SizeField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    string val = reader.ReadString();
                    if (val != null && val.Length > 0)
                    {
                        size = Int64.Parse(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.HomePageField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    homePage = reader.ReadString();
                }

                // The loop ends only on the closing ManagedFolderInformation tag or on an empty
                // ManagedFolderInformation element; with neither, it runs until the reader fails.
                if (reader.LocalName == EwsConst.ManagedFolderInformationField && reader.NamespaceURI == EwsConst.TypeUri)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Each branch above has already moved past its element's text, so this read goes
                // on to the next sibling or to the closing tag.
                reader.Read();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the managed folder can be deleted. 
        /// </summary>
        public bool CanDelete
        {
            get { return canDelete; }
        }

        /// <summary>
        /// Gets a value indicating whether the managed folder can be renamed. 
        /// </summary>
        public bool CanRename
        {
            get { return canRename; }
        }

        /// <summary>
        /// Gets a value indicating whether the folder comment should be displayed when the folder is shown in the user interface (UI). 
        /// </summary>
        public bool MustDisplayComment
        {
            get { return mustDisplayComment; }
        }

        /// <summary>
        /// Gets a value indicating whether the managed folder has quota. 
        /// </summary>
        public bool HasQuota
        {
            get { return hasQuota; }
        }

        /// <summary>
        /// Gets a value indicating whether the managed folder is the root folder of the managed folder assistant. 
        /// </summary>
        public bool IsRoot
        {
            get { return isRoot; }
        }

        /// <summary>
        /// Gets the identifier of the managed folder.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets a comment that is displayed when the folder is viewed in user interface (UI). 
        /// </summary>
        public string Comment
        {
            get { return comment; }
        }

        /// <summary>
        /// Gets the storage quota of the managed folder. 
        /// </summary>
        public long StorageQuota
        {
            get { return storageQuota; }
        }

        /// <summary>
        /// Gets the size of the managed folder. 
        /// </summary>
        public long Size
        {
            get { return size; }
        }

        /// <summary>
        /// Gets an HTTP URL to provide additional information about the managed folder by the administrator. This could also be an e-mail based URL. 
        /// </summary>
        public string HomePage
        {
            get { return homePage; }
        }

    }
}
