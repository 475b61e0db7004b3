/*
 * Stores file contents as byte arrays keyed by path, hiding missing keys and empty input. Lookups
 * return null for an absent path. The setter drops null data, and Add also drops empty data. Clone
 * builds a copy with fresh arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office
{
    public class FileTable : Dictionary<string, byte[]>
    {
        public FileTable()
        {
        }

        /// <summary>
        /// Hides the dictionary indexer so a missing key yields null instead of throwing; assigning
        /// null leaves any existing entry unchanged.
        /// </summary>
        public new byte[] this[string key]
        {
            get
            {
                if (ContainsKey(key))
                {
                    return base[key];                
                }

                return null;
            }   
            set
            {
                if (value != null)
                {
                    base[key] = value;
                }
            }  
        }

        /// <summary>
        /// Reads the rest of the stream from its current position into one buffer sized by the
        /// remaining length, so the stream must be seekable. Read is called until the buffer is
        /// full or the stream ends.
        /// </summary>
        public void Add(string path, Stream stream)
	    {
            byte[] buffer  = new byte[stream.Length - stream.Position];
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }
            // If the stream ends early, the buffer is trimmed to what was read, e.g. 100 expected
            // but 60 read gives a 60-byte entry.
            if (offset < buffer.Length)
            {
                Array.Resize(ref buffer, offset);
            }
            Add(path, buffer);
	    }

        public void Add(string path, byte[] buffer)
        {
            // A null or empty path or buffer is skipped silently; a duplicate path throws from
            // Dictionary.Add, whereas the indexer overwrites.
            if(path != null)
            {
                if(path.Length > 0 && buffer != null)
                {
                    if(buffer.Length > 0)
                    {
                        base.Add(path, buffer);
                    }
                }
            }
        }

        public FileTable Clone()
        {
            FileTable ft = new FileTable();

            foreach (string key in Keys)
            {
                byte[] bufferCopy = null;

                byte[] buffer = this[key];

                if(buffer != null)
                {
                    bufferCopy = new byte[buffer.Length];
                    Array.Copy(buffer, 0, bufferCopy, 0, buffer.Length);
                }

                // Entries set to an empty array through the indexer are dropped here, since Add
                // skips zero-length buffers.
                ft.Add(key, bufferCopy);
            }

            return ft;
        }
        
        public override string ToString()
        {
            return jv.vtr(25157);
        }
    }
}
