/*
 * Gathers PropertyName constants in the DAV namespace, so requests and lookups share single
 * instances instead of building names again. Each constant pairs a local name with
 * WebdavNameSpace.DAV. The spelling, including letter case, is kept exactly as written.
 */
namespace Independentsoft.Webdav
{
    public class DavProperty
    {
        /// <summary>
        /// These core property names are all lowercase and must stay that way, because XML element
        /// names compare case-sensitively and "GetETag" would not match "getetag".
        /// </summary>
        public static readonly PropertyName CreationDate = new PropertyName("creationdate", WebdavNameSpace.DAV);
        public static readonly PropertyName DisplayName = new PropertyName("displayname", WebdavNameSpace.DAV);
        public static readonly PropertyName GetContentLanguage = new PropertyName("getcontentlanguage", WebdavNameSpace.DAV);
        public static readonly PropertyName GetContentLength = new PropertyName("getcontentlength", WebdavNameSpace.DAV);
        public static readonly PropertyName GetContentType = new PropertyName("getcontenttype", WebdavNameSpace.DAV);
        public static readonly PropertyName GetETag = new PropertyName("getetag", WebdavNameSpace.DAV);
        public static readonly PropertyName GetLastModified = new PropertyName("getlastmodified", WebdavNameSpace.DAV);
        public static readonly PropertyName LockDiscovery = new PropertyName("lockdiscovery", WebdavNameSpace.DAV);
        public static readonly PropertyName ResourceType = new PropertyName("resourcetype", WebdavNameSpace.DAV);
        public static readonly PropertyName Source = new PropertyName("source", WebdavNameSpace.DAV);
        public static readonly PropertyName SupportedLock = new PropertyName("supportedlock", WebdavNameSpace.DAV);

        /// <summary>
        /// More names in the same DAV namespace. Several mix letter case, such as "Comment", "ID"
        /// and "isCollection", and must keep it exactly, because a lowercased spelling would name a
        /// different property.
        /// </summary>
        public static readonly PropertyName Abstract = new PropertyName("abstract", WebdavNameSpace.DAV);
        public static readonly PropertyName ChildCount = new PropertyName("childcount", WebdavNameSpace.DAV);
        public static readonly PropertyName Comment = new PropertyName("Comment", WebdavNameSpace.DAV);
        public static readonly PropertyName ContentClass = new PropertyName("contentclass", WebdavNameSpace.DAV);
        public static readonly PropertyName DefaultDocument = new PropertyName("defaultdocument", WebdavNameSpace.DAV);
        public static readonly PropertyName HasChildren = new PropertyName("haschildren", WebdavNameSpace.DAV);
        public static readonly PropertyName HasSubs = new PropertyName("hassubs", WebdavNameSpace.DAV);
        public static readonly PropertyName HRef = new PropertyName("href", WebdavNameSpace.DAV);
        public static readonly PropertyName ID = new PropertyName("ID", WebdavNameSpace.DAV);
        /// <summary>
        /// The is-prefixed flags use camelCase and are not uniform, for example "isReadonly" has a
        /// lowercase o while "isStructuredDocument" capitalises each word, so copy them exactly.
        /// </summary>
        public static readonly PropertyName IsCollection = new PropertyName("isCollection", WebdavNameSpace.DAV);
        public static readonly PropertyName IsFolder = new PropertyName("isFolder", WebdavNameSpace.DAV);
        public static readonly PropertyName IsHidden = new PropertyName("isHidden", WebdavNameSpace.DAV);
        public static readonly PropertyName IsReadOnly = new PropertyName("isReadonly", WebdavNameSpace.DAV);
        public static readonly PropertyName IsRoot = new PropertyName("isRoot", WebdavNameSpace.DAV);
        public static readonly PropertyName IsStructuredDocument = new PropertyName("isStructuredDocument", WebdavNameSpace.DAV);
        public static readonly PropertyName LastAccessed = new PropertyName("lastaccessed", WebdavNameSpace.DAV);
        public static readonly PropertyName NoSubs = new PropertyName("nosubs", WebdavNameSpace.DAV);
        public static readonly PropertyName ObjectCount = new PropertyName("objectcount", WebdavNameSpace.DAV);
        public static readonly PropertyName ParentName = new PropertyName("parentname", WebdavNameSpace.DAV);
        /// <summary>
        /// "SearchRequest" starts with a capital S while "searchtype" below is all lowercase; keep
        /// both exactly as written.
        /// </summary>
        public static readonly PropertyName SearchRequest = new PropertyName("SearchRequest", WebdavNameSpace.DAV);
        public static readonly PropertyName SearchType = new PropertyName("searchtype", WebdavNameSpace.DAV);
        public static readonly PropertyName UID = new PropertyName("UID", WebdavNameSpace.DAV);
        public static readonly PropertyName VisibleCount = new PropertyName("visiblecount", WebdavNameSpace.DAV);
    }
}
