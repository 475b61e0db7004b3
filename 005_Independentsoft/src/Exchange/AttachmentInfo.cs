/*
 * Holds the same attachment metadata as Attachment, except that the identifier is a plain string
 * rather than an AttachmentId, and it declares no XML output. Every property simply reads or
 * writes its internal field with no validation, so an unset Size is 0 and an unset
 * LastModifiedTime is DateTime.MinValue.
 */
using System;

namespace Independentsoft.Exchange
{
    public abstract class AttachmentInfo
    {
        /// <summary>
        /// These fields are internal, so code in the assembly can set values without the setters.
        /// </summary>
        internal string   id;
        internal string   name;
        internal string   contentType;
        internal string   contentId;
        internal string   contentLocation;
        internal int      size;
        internal DateTime lastModifiedTime;
        internal Boolean  isInline;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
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

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
            set { lastModifiedTime = value; }
        }

        public Boolean IsInline
        {
            get { return isInline; }
            set { isInline = value; }
        }
    }
}
