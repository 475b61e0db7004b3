/*
 * Keeps document parts as byte arrays keyed by part path, turning missing keys into null lookups
 * and silently skipping null or empty input instead of throwing.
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
        /// Hides the dictionary indexer: a missing key reads as null, and assigning null leaves any
        /// existing entry unchanged, so an entry cannot be cleared this way.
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
        /// Sizes one buffer from stream.Length, so the stream must report its length.
        /// </summary>
        public void Add(string path, Stream stream)
	    {
            byte[] buffer  = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            Add(path, buffer);
	    }

        /// <summary>
        /// A null or empty path, or a null or zero-length buffer, is dropped without error; a
        /// repeated path still throws from Dictionary.Add.
        /// </summary>
        public void Add(string path, byte[] buffer)
        {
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

        /// <summary>
        /// Copies every byte array, so edits to the clone's buffers do not reach this table.
        /// </summary>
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
