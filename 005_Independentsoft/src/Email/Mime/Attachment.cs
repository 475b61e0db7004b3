/*
 * Holds one MIME attachment's content as a byte array, alongside its header values, and loads it
 * from a file, stream or buffer or writes it back out. Open and the stream constructors go through
 * SetStream, which copies the whole source into memory and, when a name is already set, adds a
 * name parameter to the disposition. Save, GetStream and GetBytes all read that one array.
 * GetFileName turns the name into a file name by replacing some characters and limiting its
 * length.
 */
using System;
using System.IO;

namespace Independentsoft.Email.Mime
{
    public class Attachment
    {
        private string name;
        private byte[] bytes;

        /// <summary>
        /// Stays text/plain until a caller sets another type, since nothing here infers it from the
        /// content.
        /// </summary>
        private ContentType contentType = new ContentType("text", "plain");
        private string contentID;
        private string contentLocation;
        private string contentDescription;
        /// <summary>
        /// Each instance gets its own disposition object, so any name parameters that SetStream
        /// adds build up on it.
        /// </summary>
        private ContentDisposition contentDisposition = new ContentDisposition(ContentDispositionType.Attachment);

        public Attachment()
        {
        }

        public Attachment(string filePath)
            : this()
        {
            this.Open(filePath);
        }

        public Attachment(System.IO.Stream stream)
            : this()
        {
            this.SetStream(stream);
        }

        /// <summary>
        /// The array is stored as given, so later changes to the caller's buffer show through
        /// GetBytes and Save.
        /// </summary>
        public Attachment(byte[] buffer)
            : this()
        {
            this.bytes = buffer;
        }

        public Attachment(System.IO.Stream stream, string name)
            : this()
        {
            // The name is set before SetStream so that the disposition gets a name parameter,
            // which the byte array constructors never add.
            this.name = name;

            this.SetStream(stream);
        }

        public Attachment(byte[] buffer, string name)
            : this()
        {
            this.bytes = buffer;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ContentType ContentType 
        {
            get { return contentType; } 
            set { contentType = value; } 
        }

        public string ContentID 
        {
            get { return contentID; }
            set { contentID = value; }
        }

        public string ContentLocation 
        {
            get { return contentLocation; }
            set { contentLocation = value; }
        }

        public string ContentDescription 
        {
            get { return contentDescription; }
            set { contentDescription = value; }
        }

        public ContentDisposition ContentDisposition 
        {
            get { return contentDisposition; }
            set { contentDisposition = value; }
        }

        public void Open(string filePath)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                this.SetStream(stream);
            }

            // The name is taken only after reading, so SetStream sees the earlier name (null on a
            // new instance) and adds no parameter for this file.
            FileInfo fileInfo = new System.IO.FileInfo(filePath);
            this.name = fileInfo.Name;
        }

        private void SetStream(System.IO.Stream stream)
        {
            MemoryStream memoryStream = null;

            try
            {
                byte[] buffer = new byte[32768];

                memoryStream = new System.IO.MemoryStream();

                int readed = 0;

                // Reads 32 KB chunks until Read returns 0, so it takes everything from the
                // stream's current position to its end and leaves the stream open.
                while ((readed = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, readed);
                }

                this.bytes = memoryStream.ToArray();
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
            }

            if (this.name != null)
            {
                Parameter nameParameter = new Parameter("name", this.name);
                // Each call adds another parameter, so setting content twice on a named attachment
                // gives two name parameters.
                contentDisposition.Parameters.Add(nameParameter);
            }
        }

        public void Save(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // With no content, nothing is written and no exception is raised.
            if (bytes != null)
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            // CreateNew makes the save fail when the file already exists, unless overwrite is
            // true.
            System.IO.FileMode mode = System.IO.FileMode.CreateNew;

            if (overwrite)
            {
                mode = System.IO.FileMode.Create;
            }

            using (System.IO.FileStream stream = new System.IO.FileStream(filePath, mode, System.IO.FileAccess.Write))
            {
                Save(stream);
            }
        }

        public System.IO.Stream GetStream()
        {
            if (bytes != null)
            {
                // Each call returns a new stream over the same array.
                return new System.IO.MemoryStream(bytes);
            }

            return null;
        }

        public byte[] GetBytes()
        {
            return this.bytes;
        }

        public string GetFileName()
        {
            if (name == null)
            {
                // An unnamed attachment gets a generated name with no extension.
                return "Attachment_" + MimeUtil.CreateUniqueId();
            }

            string encodedName = name;

            encodedName = encodedName.Replace("\\", "_");
            encodedName = encodedName.Replace("/", "_");
            encodedName = encodedName.Replace(":", "_");
            encodedName = encodedName.Replace("|", "_");
            encodedName = encodedName.Replace("<", "_");
            encodedName = encodedName.Replace(">", "_");
            encodedName = encodedName.Replace("\"", "_");
            encodedName = encodedName.Replace("*", "_");
            encodedName = encodedName.Replace("?", "_");

            // For example, a 140-character name whose last dot is at index 136 keeps its first 128
            // characters plus ".pdf", giving 132 characters. If the dot is at index 124 or lower,
            // nothing is added back and the name is cut to 128.
            if (encodedName.Length > 128)
            {
                int lastIndexOfDot = encodedName.LastIndexOf(".");
                string ext = "";

                if (lastIndexOfDot > 124)
                {
                    ext = encodedName.Substring(lastIndexOfDot);
                }

                encodedName = encodedName.Substring(0, 128) + ext;
            }

            return encodedName;
        }

        public override string ToString()
        {
            // Returns null for an unnamed attachment, unlike GetFileName.
            return name;
        }
    }
}
