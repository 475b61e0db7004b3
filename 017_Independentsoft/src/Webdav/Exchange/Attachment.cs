/*
 * Holds the details of one attachment as get/set properties over private fields: Address, file,
 * display and extension names, MIME type, content ID, size, position and AttachmentType. Nothing
 * is validated or computed; each setter stores the value unchanged and each getter returns it.
 */
namespace Independentsoft.Webdav.Exchange
{
    public class Attachment
    {
        private string address;
        private string fileName;
        private string displayName;
        private string mimeType;
        private string contentId;
        /// <summary>
        /// Size is a long, so values beyond the int range can be held.
        /// </summary>
        private long size;
        private int position;
        private AttachmentType type;
        private string extension;
        
        /// <summary>
        /// A new instance has null strings, Size and Position of zero, and Type at its enum's zero
        /// value until the properties are set.
        /// </summary>
        public Attachment()
        {
        }

        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string MimeType
        {
            get
            {
                return mimeType;
            }
            set
            {
                mimeType = value;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public AttachmentType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }

        /// <summary>
        /// ContentID reads and writes the contentId field; the two names differ only in letter
        /// case.
        /// </summary>
        public string ContentID
        {
            get
            {
                return contentId;
            }
            set
            {
                contentId = value;
            }
        }
    }
}
