using System;

namespace Independentsoft.Msg
{
    /// <summary>
    /// An attachment of a message: its data (or an embedded message or OLE storage), names and MIME properties.
    /// </summary>
    public class Attachment
    {
        private string displayName;
        private string fileName;
        private string longFileName;
        private string pathName;
        private string longPathName;
        private string extension;
        private string mimeTag;
        private string contentId;
        private string contentLocation;
        private string contentBase;
        private string contentDisposition;
        private string transportName;
        private byte[] data;
        private byte[] additionalInfo;
        private byte[] encoding;
        private byte[] rendering;
        private byte[] tag;
        private byte[] recordKey;
        private AttachmentMethod method;
        private AttachmentFlags flags;
        private ObjectType objectType;
        private uint size;
        private uint mimeSequence;
        private uint renderingPosition;
        private bool isHidden;
        private bool isContactPhoto;
        private DateTime creationTime;
        private DateTime lastModificationTime;
        private Message embeddedMessage;
        private Independentsoft.IO.StructuredStorage.Storage dataObjectStorage;

        /// <summary>
        /// The attachment's own property stream, kept for an OLE attachment that is written back
        /// with its storages.
        /// </summary>
        internal Independentsoft.IO.StructuredStorage.Stream propertiesStream;

        public Attachment()
        {
        }

        public Attachment(string name, byte[] data)
        {
            this.longFileName = name;
            this.displayName = name;
            this.data = data;
        }

        /// <summary>
        /// Returns the data as it is held, not a copy.
        /// </summary>
        public byte[] GetBytes()
        {
            return data;
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string LongFileName
        {
            get { return longFileName; }
            set { longFileName = value; }
        }

        public string PathName
        {
            get { return pathName; }
            set { pathName = value; }
        }

        public string LongPathName
        {
            get { return longPathName; }
            set { longPathName = value; }
        }

        public string Extension
        {
            get { return extension; }
            set { extension = value; }
        }

        public string MimeTag
        {
            get { return mimeTag; }
            set { mimeTag = value; }
        }

        public string ContentId
        {
            get { return contentId; }
            set { contentId = value; }
        }

        public string ContentLocation
        {
            get { return contentLocation; }
            set { contentLocation = value; }
        }

        public string ContentBase
        {
            get { return contentBase; }
            set { contentBase = value; }
        }

        public string ContentDisposition
        {
            get { return contentDisposition; }
            set { contentDisposition = value; }
        }

        public string TransportName
        {
            get { return transportName; }
            set { transportName = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public byte[] AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }

        public byte[] Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public byte[] Rendering
        {
            get { return rendering; }
            set { rendering = value; }
        }

        public byte[] Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public byte[] RecordKey
        {
            get { return recordKey; }
            set { recordKey = value; }
        }

        public AttachmentMethod Method
        {
            get { return method; }
            set { method = value; }
        }

        public AttachmentFlags Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public ObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public uint Size
        {
            get { return size; }
            set { size = value; }
        }

        public uint MimeSequence
        {
            get { return mimeSequence; }
            set { mimeSequence = value; }
        }

        public uint RenderingPosition
        {
            get { return renderingPosition; }
            set { renderingPosition = value; }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        public bool IsContactPhoto
        {
            get { return isContactPhoto; }
            set { isContactPhoto = value; }
        }

        public DateTime CreationTime
        {
            get { return creationTime; }
            set { creationTime = value; }
        }

        public DateTime LastModificationTime
        {
            get { return lastModificationTime; }
            set { lastModificationTime = value; }
        }

        public Message EmbeddedMessage
        {
            get { return embeddedMessage; }
            set { embeddedMessage = value; }
        }

        public Independentsoft.IO.StructuredStorage.Storage DataObjectStorage
        {
            get { return dataObjectStorage; }
            set { dataObjectStorage = value; }
        }
    }
}
