/*
 * Holds a fixed set of WebDAV property identifiers for folders. Each is a PropertyName built from
 * a namespace URI and a local name and stored in a public static readonly field. Callers read the
 * fields straight off the type, so no instance is needed, and the fields are created once, when
 * the type is first initialized.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Deriving from ItemProperty lets the static fields declared there be reached through the name
    /// FolderProperty as well, so code can name both sets from one type.
    /// </summary>
    public class FolderProperty : ItemProperty
    {
        public FolderProperty()
        {
        }

        /// <summary>
        /// The first argument is the namespace URI and the second is the local property name, and
        /// every field below passes them in that order.
        /// </summary>
        public static readonly PropertyName ContainerClass = new PropertyName("http://schemas.microsoft.com/exchange/", "outlookfolderclass");
        public static readonly PropertyName AdminFolderDescription = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName BaseSchema = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName ContentExpiryAgeLimit = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName DeletedItemsAgeLimit = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName ExpectedContentClass = new PropertyName("urn:schemas-microsoft-com:office:office#", "SharingFolder");
        public static readonly PropertyName FolderAdminGroup = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName FolderProxy = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName FolderSize = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName ReplicationMessagePriority = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName ReplicationSchedule = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName ReplicationStyle = new PropertyName("urn:schemas:httpmail:", "outlookfolderclass");
        public static readonly PropertyName SearchRequest = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0E980102");
        public static readonly PropertyName SearchType = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0E980102");
        /// <summary>
        /// "DAV:" is the core WebDAV namespace, the one in which the standard WebDAV properties are
        /// defined.
        /// </summary>
        public static readonly PropertyName Special = new PropertyName("DAV:", "lastmodified");
        public static readonly PropertyName UnreadCount = new PropertyName("DAV:", "resourcetype");
    }
}
