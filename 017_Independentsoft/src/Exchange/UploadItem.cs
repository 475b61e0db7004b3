using System;
using System.IO;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains an MIME stream.
    /// </summary> 
    public class UploadItem
    {
        private ItemId itemId;
        private FolderId parentFolderId;
        private string data;
        private CreateAction createAction;
        private bool isAssociated;

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        public UploadItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="filePath">A file path that contains an MIME stream.</param>
        public UploadItem(string filePath)
        {
            // The stream is opened before the using block, so an exception from its Length would
            // leave the file open until it is finalized.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            byte[] buffer = new byte[fs.Length];

            using (fs)
            {
                // A single Read may return fewer bytes than requested; its return value is not
                // checked, so any bytes it did not fill stay zero.
                fs.Read(buffer, 0, buffer.Length);
            }

            // The MIME content is stored base64 encoded, so 8-bit content is kept as is.
            this.data = System.Convert.ToBase64String(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="filePath">A file path that contains an MIME stream.</param>
        /// <param name="parentFolderId">The folder identifier representing the parent folder for the uploaded item.</param>
        public UploadItem(string filePath, FolderId parentFolderId) : this(filePath)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="stream">Stream that contains an MIME stream.</param>
        public UploadItem(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }

            // The stream must support Length, and it is read from its current position until Read
            // returns no more bytes; Data holds only the bytes read.
            byte[] buffer = new byte[stream.Length];
            int offset = 0;
            int read;

            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }

            this.data = System.Convert.ToBase64String(buffer, 0, offset);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="stream">Stream that contains an MIME stream.</param>
        /// <param name="parentFolderId">The folder identifier representing the parent folder for the uploaded item.</param>
        public UploadItem(Stream stream, FolderId parentFolderId) : this(stream)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="buffer">A memory buffer that contains an MIME stream.</param>
        public UploadItem(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new System.ArgumentNullException("buffer");
            }

            this.data = System.Convert.ToBase64String(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Initializes a new instance of the UploadItem class.
        /// </summary>
        /// <param name="buffer">A memory buffer that contains an MIME stream.</param>
        /// <param name="parentFolderId">The folder identifier representing the parent folder for the uploaded item.</param>
        public UploadItem(byte[] buffer, FolderId parentFolderId)
            : this(buffer)
        {
            this.parentFolderId = parentFolderId;
        }

        /// <summary>
        /// Gets or sets the item identifier of the item to which to add the uploaded data.
        /// </summary>
        public ItemId ItemId
        {
            get
            {
                return itemId;
            }
            set
            {
                itemId = value;
            }
        }

        /// <summary>
        /// Gets or sets the folder identifier representing the parent folder for the uploaded item.
        /// </summary>
        public FolderId ParentFolderId
        {
            get
            {
                return parentFolderId;
            }
            set
            {
                parentFolderId = value;
            }
        }

        /// <summary>
        /// Gets or sets Multipurpose Internet Mail Extensions (MIME) content to associate with the newly created item or overwrite the existing content in the item in binary format.
        /// </summary>
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of operation to execute against the item.
        /// </summary>
        public CreateAction CreateAction
        {
            get
            {
                return createAction;
            }
            set
            {
                createAction = value;
            }
        }

        /// <summary>
        /// Gets or sets true if this is an associated item; otherwise, this is false.
        /// </summary>
        public bool IsAssociated
        {
            get
            {
                return isAssociated;
            }
            set
            {
                isAssociated = value;
            }
        }

        /// <summary>
        /// CreateAction is always written, while IsAssociated appears only when it is true. The
        /// parent folder comes before the item id and both come before Data, which is the order the
        /// server's schema expects.
        /// </summary>
        internal string ToXml()
        {
            string attributes = " CreateAction=\"" + Converter.ConvertCreateAction(createAction) + "\"";

            if (isAssociated)
            {
                attributes += " IsAssociated=\"true\"";
            }

            string xml = "<t:Item" + attributes + ">";

            if (parentFolderId != null)
            {
                xml += parentFolderId.ToXml("t");
            }

            if (itemId != null)
            {
                xml += itemId.GetItemString();
            }

            if (data != null)
            {
                // Data is inserted as is, without escaping, so it must already be valid element
                // text such as base64.
                xml = xml + "<t:Data>" + data + "</t:Data>";
            }

            xml += "</t:Item>";

            return xml;
        }
    }
}
