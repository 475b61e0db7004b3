/*
 * Supplies shared, read-only PropertyName values for properties in the DAV namespace, each pairing
 * a lowercase local name with Constants.DavNamespace. The first group holds the names the base
 * WebDAV protocol defines, such as getetag and lockdiscovery, and the second group adds more names
 * under the same namespace. The values are built once, when the class is first used, and all
 * callers share them.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Contains only static fields, so instances carry no state of their own.
    /// </summary>
    public class DavProperty
    {
        /// <summary>
        /// Every local name here is lowercase and must stay so, since XML names are case-sensitive;
        /// CreationDate maps to creationdate, not CreationDate.
        /// </summary>
        public static readonly PropertyName CreationDate = new PropertyName("creationdate", Constants.DavNamespace);
        public static readonly PropertyName DisplayName = new PropertyName("displayname", Constants.DavNamespace);
        public static readonly PropertyName GetContentLanguage = new PropertyName("getcontentlanguage", Constants.DavNamespace);
        public static readonly PropertyName GetContentLength = new PropertyName("getcontentlength", Constants.DavNamespace);
        public static readonly PropertyName GetContentType = new PropertyName("getcontenttype", Constants.DavNamespace);
        /// <summary>
        /// The field GetETag has two capitals, but its local name getetag is all lowercase.
        /// </summary>
        public static readonly PropertyName GetETag = new PropertyName("getetag", Constants.DavNamespace);
        public static readonly PropertyName GetLastModified = new PropertyName("getlastmodified", Constants.DavNamespace);
        public static readonly PropertyName LockDiscovery = new PropertyName("lockdiscovery", Constants.DavNamespace);
        public static readonly PropertyName ResourceType = new PropertyName("resourcetype", Constants.DavNamespace);
        public static readonly PropertyName Source = new PropertyName("source", Constants.DavNamespace);
        public static readonly PropertyName SupportedLock = new PropertyName("supportedlock", Constants.DavNamespace);

        /// <summary>
        /// From here on the names add to the base set but keep the same namespace constant, so only
        /// the local name tells them apart from the base group.
        /// </summary>
        public static readonly PropertyName Abstract = new PropertyName("abstract", Constants.DavNamespace);
        public static readonly PropertyName ChildCount = new PropertyName("childcount", Constants.DavNamespace);
        public static readonly PropertyName Comment = new PropertyName("comment", Constants.DavNamespace);
        public static readonly PropertyName ContentClass = new PropertyName("contentclass", Constants.DavNamespace);
        public static readonly PropertyName DefaultDocument = new PropertyName("defaultdocument", Constants.DavNamespace);
        public static readonly PropertyName HasChildren = new PropertyName("haschildren", Constants.DavNamespace);
        public static readonly PropertyName HasSubs = new PropertyName("hassubs", Constants.DavNamespace);
        /// <summary>
        /// HRef carries href; the capital R in the field name does not appear in the local name.
        /// </summary>
        public static readonly PropertyName HRef = new PropertyName("href", Constants.DavNamespace);
        /// <summary>
        /// ID and UID are separate properties, with the local names id and uid.
        /// </summary>
        public static readonly PropertyName ID = new PropertyName("id", Constants.DavNamespace);
        public static readonly PropertyName IsCollection = new PropertyName("iscollection", Constants.DavNamespace);
        public static readonly PropertyName IsFolder = new PropertyName("isfolder", Constants.DavNamespace);
        public static readonly PropertyName IsHidden = new PropertyName("ishidden", Constants.DavNamespace);
        public static readonly PropertyName IsReadOnly = new PropertyName("isreadonly", Constants.DavNamespace);
        public static readonly PropertyName IsRoot = new PropertyName("isroot", Constants.DavNamespace);
        public static readonly PropertyName IsStructuredDocument = new PropertyName("isstructureddocument", Constants.DavNamespace);
        public static readonly PropertyName LastAccessed = new PropertyName("lastaccessed", Constants.DavNamespace);
        /// <summary>
        /// HasSubs above and NoSubs here are separate names, hassubs and nosubs.
        /// </summary>
        public static readonly PropertyName NoSubs = new PropertyName("nosubs", Constants.DavNamespace);
        public static readonly PropertyName ObjectCount = new PropertyName("objectcount", Constants.DavNamespace);
        public static readonly PropertyName ParentName = new PropertyName("parentname", Constants.DavNamespace);
        public static readonly PropertyName SearchRequest = new PropertyName("searchrequest", Constants.DavNamespace);
        public static readonly PropertyName SearchType = new PropertyName("searchtype", Constants.DavNamespace);
        public static readonly PropertyName UID = new PropertyName("uid", Constants.DavNamespace);
        public static readonly PropertyName VisibleCount = new PropertyName("visiblecount", Constants.DavNamespace);
    }
}
