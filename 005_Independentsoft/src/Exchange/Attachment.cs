/*
 * Abstract base for an attachment's metadata: an AttachmentId, name, content type, content id and
 * location, size, last-modified time and inline flag. Each value is stored in a field and exposed
 * by a property that reads or writes it with no checks. Concrete subclasses must supply the XML
 * form through ToXml.
 */
using System;

namespace Independentsoft.Exchange
{
    public abstract class Attachment
    {
        /// <summary>
        /// These fields are internal, so code in the same assembly can fill them directly without
        /// going through the setters.
        /// </summary>
        internal AttachmentId attachmentId;
        internal string       name;
        internal string       contentType;
        internal string       contentId;
        internal string       contentLocation;
        internal int          size;
        internal DateTime     lastModifiedTime;
        internal Boolean      isInline;

        public AttachmentId AttachmentId
        {
            get { return attachmentId; }
            set { attachmentId = value; }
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

        /// <summary>
        /// Callable from subclasses and from within the assembly; each concrete attachment type
        /// produces its own XML.
        /// </summary>
        protected internal abstract string ToXml();
    }
}
