using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
    /// Represents a stream.
    /// </summary>
    public class Stream : DirectoryEntry
    {
        #region Constructors

        /// <summary>
        /// Initializes new instance of the Stream class.
        /// </summary>
        public Stream() 
        {
            this.ObjectType = DirectoryEntryType.STREAM;
        }

        /// <summary>
        /// Initializes new instance of the Stream class using the specified file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public Stream(string filePath)
            : this()
        {
            // The entry name is the file name without its directory, taken from FileInfo.Name.
            Load(filePath);
        }

        /// <summary>
        /// Initializes new instance of the Stream class using the specified stream and name.
        /// </summary>
        /// <param name="name">Stream name.</param>
                /// <param name="stream">Input stream.</param>
        public Stream(string name, System.IO.Stream stream)
            : this()
        {
            Load(name, stream);
        }

        /// <summary>
        /// Initializes new instance of the Stream class using the specified byte buffer and name.
        /// </summary>
        /// <param name="name">Stream name.</param>
        /// <param name="buffer">Input buffer.</param>
        public Stream(string name, byte[] buffer)
            : this()
        {
            // The buffer is stored by reference, so later changes to the caller's array show up in
            // this entry.
            this.EntryName = name;
            this.ExtraData = buffer;
        }

        #endregion

        #region methods
        /// <summary>
        /// Load stream from file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Load(string filePath)
        {
            FileInfo inputFile = new FileInfo(filePath);
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(inputFile.Name, stream);
            }
        }

        /// <summary>
        /// Load stream from stream and the specified name.
        /// </summary>
        /// <param name="name">Stream name.</param>
                /// <param name="stream">Input stream.</param>
        public void Load(string name, System.IO.Stream stream)
        {
            if (stream == null)
            {
                // Only the stream is checked. A null name is accepted and stored.
                throw new ArgumentNullException(StringTable.aap(36148));
            }

            this.EntryName = name;

            // The buffer is sized from the Length remaining after Position, so the stream must support Length.
            byte[] data = new byte[stream.Length - stream.Position];
            int offset = 0;
            while (offset < data.Length)
            {
                int read = stream.Read(data, offset, data.Length - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }
            if (offset < data.Length)
            {
                Array.Resize(ref data, offset);
            }
            ExtraData = data;
        }

        /// <summary>
        /// Load stream from buffer and the specified name.
        /// </summary>
        /// <param name="name">Stream name.</param>
        /// <param name="buffer">Input buffer.</param>
        public void Load(string name, byte[] buffer)
        {
            this.EntryName = name;
            this.ExtraData = buffer;
        }

        /// <summary>
        /// Saves all data to a file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Save(string filePath)
        {
            // When data is null or empty, no file is created and an existing file at the path is
            // left as it is.
            if (ExtraData != null)
            {
                if (ExtraData.Length > 0)
                {
                    // FileMode.Create truncates an existing file before writing.
                    using (FileStream stream = new FileStream(filePath, FileMode.Create))
                    {
                        stream.Write(ExtraData, 0, ExtraData.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Saves all data to a  stream.
        /// </summary>
                /// <param name="stream">Output stream.</param>
        public void Save(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(StringTable.aap(36148));
            }

            // When data is null or empty, nothing is written. The stream is never closed here, so
            // the caller keeps ownership of it.
            if (ExtraData != null && ExtraData.Length > 0)
            {
                stream.Write(ExtraData, 0, ExtraData.Length);
            }
        }

        /// <summary>
        /// Returns a new memory stream with the stream data in this instance.
        /// </summary>
        /// <returns></returns>
        public System.IO.Stream GetStream()
        {
            if (ExtraData != null)
            {
                // The MemoryStream wraps ExtraData directly. It cannot grow, and writes through it
                // change Buffer. Callers get null when there is no data.
                MemoryStream stream = new MemoryStream(ExtraData);
                return stream;
            }

            return null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets stream data buffer.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return ExtraData;
            }

            set
            {
                ExtraData = value;
            }
        }

        #endregion
    }
}
