/*
 * Holds a structured-storage stream entry's whole content as one in-memory byte array and marks
 * the entry as a stream object. Content comes from a file, from a .NET stream read from its
 * current position, or from a caller's array kept as is. It goes out to a file, to a .NET stream,
 * or to a MemoryStream over the same array. Loading from a file path goes through Load(name,
 * stream).
 */
using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    public class Stream : DirectoryEntry
    {
        /// <summary>
        /// Every other constructor chains here, so the entry type is set before any content is
        /// loaded.
        /// </summary>
        public Stream()
        {
            type = DirectoryEntryType.StreamObject;
        }

        public Stream(string filePath)
            : this()
        {
            Load(filePath);
        }

        public Stream(string name, System.IO.Stream stream)
            : this()
        {
            Load(name, stream);
        }

        public Stream(string name, byte[] buffer)
            : this()
        {
            this.name = name;
            this.buffer = buffer;
        }

        public void Load(string filePath)
        {
            // Only Name is used, which is the file name without its folder.
            FileInfo info = new FileInfo(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(info.Name, fileStream);
            }
        }

        public void Load(string name, System.IO.Stream stream)
        {
            if (stream != null)
            {
                this.name = name;
                // For a 100-byte stream at position 40, this allocates 60 bytes; Length requires a
                // seekable stream.
                this.buffer = new byte[stream.Length - stream.Position];
                // Reads from the stream's current position to its end.
                int offset = 0;
                while (offset < buffer.Length)
                {
                    int read = stream.Read(buffer, offset, buffer.Length - offset);
                    // A zero read means the stream ended early, so any unfilled tail stays zero.
                    if (read <= 0)
                    {
                        break;
                    }
                    offset += read;
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(stream));
            }
        }

        public void Load(string name, byte[] buffer)
        {
            this.name = name;
            // The caller's array is stored by reference, so later changes to it show here.
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            if (buffer != null)
            {
                // A null or empty buffer creates no file and leaves an existing file untouched.
                if (buffer.Length > 0)
                {
                    using (FileStream f = new FileStream(filePath, FileMode.Create))
                    {
                        f.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }

        public void Save(System.IO.Stream stream)
        {
            if (stream != null)
            {
                if (buffer != null)
                {
                    if (buffer.Length > 0)
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(stream));
            }
        }

        public System.IO.Stream GetStream()
        {
            if (buffer != null)
            {
                // The MemoryStream shares the array, so writes through it change Buffer, and it
                // cannot grow.
                MemoryStream stream = new MemoryStream(buffer);
                return stream;
            }

            return null;
        }

        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }
    }
}
