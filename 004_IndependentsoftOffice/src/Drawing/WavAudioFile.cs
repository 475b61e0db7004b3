using System.Xml;
using System;
using System.IO;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// WAVE audio-embedded file.
    /// </summary>
    public class WavAudioFile
    {
        private string name;
        private Boolean builtIn;
        private byte[] buffer;
        private string fileName;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WavAudioFile()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="filePath">The absolute path of the file to open as a audio file.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public WavAudioFile(string filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Used only while loading a document; the audio bytes come from the package's input file
        /// table, not from disk.
        /// </summary>
        internal WavAudioFile(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loads a file from local file system.
        /// </summary>
        /// <param name="filePath">The absolute path of the file to open as a audio file.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public void Load(string filePath)
        {
            // FileInfo is used only to take the bare file name. That name later forms the media
            // path written on save.
            FileInfo file = new FileInfo(filePath);

            using (FileStream reader = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(file.Name, reader);
            }
        }

        /// <summary>
        /// Loads a file from stream.
        /// </summary>
        /// <param name="fileName">The name of the file to open as a audio file.</param>
        /// <param name="stream">Stream containing the audio to load.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public void Load(string fileName, Stream stream)
        {            
            this.fileName = fileName;

            // Needs a seekable stream, since Length must be known. Read is repeated until the buffer
            // is full or the stream ends.
            buffer = new byte[stream.Length];
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Loads a file from memory.
        /// </summary>
        /// <param name="fileName">The name of the file to open as a audio file.</param>
        /// <param name="buffer">Byte array containing the audio to load.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept as is, not copied, so later changes to it show up in this
            // object.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves a file to local file system.
        /// </summary>
        /// <param name="filePath">The path where the file to be saved.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Saves a file to local file system.
        /// </summary>
        /// <param name="filePath">The path where the file to be saved.</param>
        /// <param name="overwrite">true to overwrite the file if file exists; otherwise false.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public void Save(string filePath, bool overwrite)
        {
            // A null or empty buffer writes nothing and creates no file.
            if (buffer != null && buffer.Length > 0)
            {
                // By default CreateNew throws IOException if the file exists. overwrite switches
                // to Create, which truncates the file.
                FileMode fileMode = FileMode.CreateNew;

                if (overwrite)
                {
                    fileMode = FileMode.Create;
                }

                using (FileStream reader = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    reader.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Saves a file to stream.
        /// </summary>
        /// <param name="stream">The stream where the file to be saved.</param>
        /// <exception cref="IOException">Input/output error.</exception>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Gets the audio as stream.
        /// </summary>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // Each call returns a new stream over the same array, with no copy made.
                return new MemoryStream(buffer);
            }

            return null;
        }

        private void Parse(InternalXmlReader reader)
        {
            name = reader.XmlReader.GetAttribute("name");

            string builtInString = reader.XmlReader.GetAttribute("builtIn");
            string relationshipID = reader.XmlReader.GetAttribute("embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            if (builtInString != null && builtInString.Length > 0)
            {
                builtIn = DrawingEnumUtil.ParseBoolean(builtInString);
            }

            // The relationship ID is resolved only when the reader has relationships; otherwise
            // buffer and fileName stay null.
            if (relationshipID != null && reader.Relationship != null)
            {
                RelationshipItem item = reader.Relationship.Items[relationshipID];

                if (item != null)
                {
                    string target = item.Target;
                    // Leading and trailing dots and then slashes are stripped. For example,
                    // "../media/a.wav" becomes "media/a.wav" before it is joined to the main
                    // document folder as the table key.
                    target = target.Trim(new char[] { '.' });
                    target = target.Trim(new char[] { '/' });

                    SharedOfficeDocument sharedOfficeDocument = SharedOfficeDocument.GetInstance();

                    // The shared document instance supplies the loaded package parts. The key must
                    // match the table's path form exactly.
                    buffer = sharedOfficeDocument.OfficeDocument.inputFileTable[sharedOfficeDocument.OfficeDocument.mainDocumentFolderName + "/" + target];

                    int index = item.Target.LastIndexOf("/");
                    // The file name is taken from the untrimmed target. LastIndexOf returns -1
                    // when there is no slash, which gives the whole target.
                    fileName = item.Target.Substring(index + 1);
                }
            }
        }

        /// <summary>
        /// Creates a copy of WAVE audio-embedded file.
        /// </summary>
        public WavAudioFile Clone()
        {
            WavAudioFile copy = new WavAudioFile();

            copy.name = name;
            copy.builtIn = builtIn;

            if (buffer != null)
            {
                // The bytes are copied, so the clone does not share its buffer with this instance.
                copy.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
            }

            copy.fileName = fileName;            

            return copy;
        }

        /// <summary>
        /// Writing this element registers the audio bytes as a package part as a side effect, so
        /// each call adds a relationship through the shared objects.
        /// </summary>
        public override string ToString()
        {
            string relationshipID = null;

            if (buffer != null && buffer.Length > 0)
            {
                string mediaFileName = fileName;

                if (mediaFileName == null || mediaFileName.Length == 0)
                {
                    mediaFileName = "audio" + Util.MD5(Convert.ToBase64String(buffer)) + ".wav";
                }

                string relativePath = "media/" + mediaFileName;
                relativePath = Util.ReplaceFileNameEscapeCharacters(relativePath);

                SharedObjects sharedObjects = SharedObjects.GetInstance();
                RelationshipItem item = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/audio", relativePath);
                // The ID is derived from the path, so the same media path always gets the same rId
                // and repeated writes point at one part.
                item.ID = "rId" + Util.MD5(relativePath);
                relationshipID = sharedObjects.AddImage(item, buffer);
            }

            string attributes = "";

            if (relationshipID != null)
            {
                // With no data, the element is written without r:embed, so the audio link is lost.
                attributes += " r:embed=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
            }

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (builtIn)
            {
                attributes += " builtIn=\"1\"";
            }

            return "<a:wavAudioFile" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the name of the audio-embedded file.
        /// </summary>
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

        /// <summary>
        ///    Gets or sets a value indicating whether the audio file is built in.        
        /// </summary>
        public bool BuiltIn
        {
            get
            {
                return builtIn;
            }
            set
            {
                builtIn = value;
            }
        }
     
        /// <summary>
        /// Gets the file name without path.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Gets or sets the byte array containing the file data.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
            set
            {
                buffer = value;
            }
        }
    }
}
