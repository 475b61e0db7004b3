/*
 * Holds file contents as byte arrays keyed by path, on top of a Dictionary whose additions
 * silently skip null or empty paths and null buffers. The stream overload copies the stream into a
 * buffer and hands it to the byte-array Add. Clone copies every buffer. The hiding indexer returns
 * null instead of throwing for a missing key.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office
{
    public class FileTable : Dictionary<string, byte[]>
    {
        public FileTable()
        {

        }

        /// <summary>
        /// Takes only the bytes after the stream's current position. An empty stream still yields a
        /// zero-length entry, which the byte-array Add accepts because it rejects only a null
        /// buffer.
        /// </summary>
        public void Add(string path, System.IO.Stream stream)
        {
            // Reads from the stream's current position until Read reports the end of the stream.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            byte[] chunk = new byte[8192];
            int read;
            while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                memoryStream.Write(chunk, 0, read);
            }
            byte[] buffer = memoryStream.ToArray();
            this.Add(path, buffer);
        }

        public new void Add(string path, byte[] buffer)
        {
            // Invalid input is ignored rather than rejected, but a duplicate path still reaches
            // base.Add, which throws ArgumentException.
            if (path != null && path.Length > 0 && buffer != null)
            {
                base.Add(path, buffer);
            }
        }

        /// <summary>
        /// Unlike Add, this overwrites an existing entry for the same path, with the same silent
        /// skipping of invalid input.
        /// </summary>
        public void Set(string path, byte[] buffer)
        {
            if (path != null && path.Length > 0 && buffer != null)
            {
                this[path] = buffer;
            }
        }

        public FileTable Clone()
        {
            FileTable newFileTable = new FileTable();

            // Each buffer is copied, so writing into the clone's arrays leaves this table's arrays
            // unchanged.
            foreach (string key in this.Keys)
            {
                byte[] oldBuffer = this[key];

                if (oldBuffer != null)
                {
                    byte[] newBuffer = new byte[oldBuffer.Length];
                    Array.Copy(oldBuffer, 0, newBuffer, 0, oldBuffer.Length);
                    newFileTable.Add(key, newBuffer);
                }
            }

            return newFileTable;
        }

        public new byte[] this[string key]
        {
            get
            {
                if ((ContainsKey(key)))
                {
                    return base[key];
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // Assigning null does nothing, so an entry can be removed only through Remove.
                if (value != null)
                {
                    base[key] = value;
                }
            }
        }

        public override string ToString()
        {
            return "Independentsoft.Office.FileTable";
        }
    }
}
