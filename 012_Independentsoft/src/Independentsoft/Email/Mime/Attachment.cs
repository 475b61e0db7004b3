/*
 * Keeps an attachment's content as an in-memory byte array, together with its name and MIME
 * headers, and writes it back to streams or files. The constructors fill the bytes either directly
 * from a buffer or through Read, which drains a stream. Open reads a file the same way and then
 * takes the file's name. The save methods, GetStream and GetBytes all read the same stored array.
 * GetFileName turns the name into a string usable as a file name.
 */
using System;
using System.IO;

namespace Independentsoft.Email.Mime
{
    public class Attachment
    {
        private string name;
        private byte[] data;
        /// <summary>
        /// The content type defaults to a generic binary type until a caller replaces it.
        /// </summary>
        private ContentType contentType = new ContentType("application/octet-stream");

        private string contentID;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }


        private string contentLocation;

        private string contentDescription;

        /// <summary>
        /// Read adds a filename parameter to this disposition, so replacing it afterwards drops
        /// that parameter.
        /// </summary>
        private ContentDisposition contentDisposition = new ContentDisposition(ContentDispositionType.Attachment);

        public ContentType ContentType
        {
            get
            {
                return contentType;
            }
            set
            {
                contentType = value;
            }
        }

        public string ContentID
        {
            get
            {
                return contentID;
            }
            set
            {
                contentID = value;
            }
        }

        public string ContentLocation
        {
            get
            {
                return contentLocation;
            }
            set
            {
                contentLocation = value;
            }
        }

        public string ContentDescription
        {
            get
            {
                return contentDescription;
            }
            set
            {
                contentDescription = value;
            }
        }

        public ContentDisposition ContentDisposition
        {
            get
            {
                return contentDisposition;
            }
            set
            {
                contentDisposition = value;
            }
        }

        public Attachment()
        {
        }

        public Attachment(string filePath)
            : this()
        {
            Open(filePath);
        }

        public Attachment(Stream stream)
            : this()
        {
            Read(stream);
        }

        /// <summary>
        /// The buffer is kept as given, and no filename parameter is added to the disposition.
        /// </summary>
        public Attachment(byte[] buffer)
            : this()
        {
            data = buffer;
        }

        public Attachment(Stream stream, string name)
            : this()
        {
            // The name must be set before Read, because Read adds the filename parameter only when
            // the name is not null.
            this.name = name;
            Read(stream);
        }

        public Attachment(byte[] buffer, string name)
            : this()
        {
            data = buffer;
            this.name = name;
        }

        public void Open(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Read(stream);
            }
            // The name is taken from the path only after Read has run, so during that Read it
            // still holds any earlier value.
            FileInfo file = new FileInfo(filePath);
            name = file.Name;
        }   

        private void Read(Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The stream is copied in chunks of 32768 bytes until Read returns 0, so the whole
                // remaining stream ends up in memory.
                byte[] data = new byte[32768];
                int num;

                while ((num = stream.Read(data, 0, data.Length)) > 0)
                {
                    memoryStream.Write(data, 0, num);
                }

                this.data = memoryStream.ToArray();
                if (name != null)
                {
                    contentDisposition.Parameters.Add(new Parameter("filename", name));
                }
            }
        }

        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("Argument Stream can't be null");
            }

            // With no data, nothing is written and no error is raised.
            if (data != null)
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {

            // CreateNew makes the FileStream throw an IOException when the file already exists,
            // and Create truncates an existing file.
            FileMode fileMode = FileMode.CreateNew;

            if (overwrite == true)
            {
                fileMode = FileMode.Create;
            }

            using (FileStream file = new FileStream(filePath, fileMode, FileAccess.Write))
            {
                Save(file);
            }
        }

        public Stream GetStream()
        {
            if (data != null)
            {
                // Each call returns a new stream over the stored array, or null when there is no
                // data.
                MemoryStream memoryStream = new MemoryStream(data);
                return memoryStream;
            }
            return null;
        }

        /// <summary>
        /// This returns the stored array itself, so changing its contents changes the attachment.
        /// </summary>
        public byte[] GetBytes()
        {
            return data;
        }

        public string GetFileName()
        {
            // With no name, a random number from MimeUtilities is appended to a fixed prefix, so
            // repeated calls can give different names.
            if (name == null)
            {
                return "msg_attachment_" + MimeUtilities.NextRandomInt();
            }

            string output = name;

            // Each of these characters is replaced with an underscore, which also flattens any
            // directory part of the name.
            output = output.Replace("\\", "_");
            output = output.Replace("/", "_");
            output = output.Replace(":", "_");
            output = output.Replace("*", "_");
            output = output.Replace("?", "_");
            output = output.Replace("\"", "_");
            output = output.Replace("<", "_");
            output = output.Replace(">", "_");
            output = output.Replace("|", "_");

            // A name over 128 characters is cut to its first 128 characters. For example, with 140
            // characters and the last dot at index 135, the extension from index 135 to the end is
            // appended again, giving 133 characters.
            if (output.Length > 128)
            {
                int i = output.LastIndexOf('.');
                string extension = "";

                // If the last dot is at index 124 or earlier, no extension is appended, and the
                // result is exactly 128 characters.
                if (i > 124)
                {
                    extension = output.Substring(i);
                }

                output = output.Substring(0, 128) + extension;
            }
            return output;
        }

        /// <summary>
        /// Returns the raw name without any of GetFileName's changes, and null when no name has
        /// been set.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
