using System;
using System.IO;

namespace Independentsoft.Office.Drawing
{
    /// Specifies audio file type / format. 
    public class WavAudioFile
    {
        private string name;
        private bool builtIn;
        private byte[] buffer;
        private string fileName;

        /// Initializes a new instance of the Independentsoft.Office.Drawing.WavAudioFile class.
        public WavAudioFile()
        {
        }

        /// Initializes a new instance of the Independentsoft.Office.Drawing.WavAudioFile class.
        /// Specifies audio file's path.</param>
        public WavAudioFile(string filePath)
        {
            Load(filePath);
        }

        internal WavAudioFile(OfficeXmlReader reader)
        {
            Parse(reader);
        }

        /// Loads audio file's from path.
        /// Specifies audio file's path.</param>
        public void Load(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, stream);
            }
        }

        /// Loads audio file's from stream.
        /// Specifies audio file's name.</param>
        /// Specifies audio file's stream.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;

            // The buffer is sized from stream.Length, so the stream must be seekable, and reading
            // starts at its current position; a single Read call may return fewer bytes than
            // requested, leaving the tail of the buffer zero.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        /// Loads audio file's from buffer.
        /// Specifies audio file's name.</param>
        /// Specifies audio file's buffer.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept by reference, so later changes to it show up in this
            // instance and in what Save writes.
            this.buffer = buffer;
        }

        /// Saves audio file's buffer to an audio file.
        /// Specifies audio file's path.</param>
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// Saves audio file's buffer to an audio file.
        /// Specifies audio file's path.</param>
        /// Specifies if audio file could be overwritten.</param>
        public void Save(string filePath, bool overwrite)
        {
            // With a null or empty buffer nothing is written and no file is created, so Save can
            // return without error and without output.
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew throws if the file already exists; overwrite switches to Create, which
                // truncates an existing file.
                FileMode fileMode = FileMode.CreateNew;

                if (overwrite)
                {
                    fileMode = FileMode.Create;
                }

                using (FileStream fileStream = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// Saves audio file's buffer to a stream.
        /// Specifies stream.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// Gets audio file's buffer as a stream.
        /// Specified as System.IO.Stream.</returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The stream wraps the same array rather than a copy, and is not resizable; null
                // is returned when nothing was loaded.
                return new MemoryStream(buffer);
            }

            return null;
        }
        
        private void Parse(OfficeXmlReader reader)
        {
            string fileNameValue = reader.Reader.GetAttribute("name");
            name = fileNameValue;

            string builtInValue = reader.Reader.GetAttribute("builtIn", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            // The value read from the isBuiltIn attribute in the extension namespace is used below
            // as a boolean; the builtIn attribute holds the relationship id.
            string isBuiltInValue = reader.Reader.GetAttribute("isBuiltIn", "http://schemas.openxmlformats.org/officeDocument/2006/extension-list/powerpoint/2010/main");

            if (isBuiltInValue != null && isBuiltInValue.Length > 0)
            {
                builtIn = Utils.ParseBoolean(isBuiltInValue);
            }

            string relationshipID = builtInValue;

            if (relationshipID != null && reader.Part != null)
            {
                Relationship relationship = reader.Part.Relationships[relationshipID];

                if (relationship != null)
                {
                    string uriString = relationship.Target;
                    // Leading "../" segments are stripped so the target can be joined onto the
                    // root part's path; for example "../media/a.wav" becomes "media/a.wav".
                    uriString = uriString.Trim('.');
                    uriString = uriString.Trim('/');

                    PackagePart part = Package.GetCurrent().RootPart;

                    buffer = part.Content[part.Path + "/" + uriString];

                    int position = relationship.Target.LastIndexOf("/");

                    // The file name is the text after the last slash of the unmodified target, so
                    // "../media/a.wav" gives "a.wav"; with no slash the whole target is used.
                    fileName = relationship.Target.Substring(position + 1);
                }
            }
        }
        
        /// Returns a copy of this instance of the Independentsoft.Office.Drawing.WavAudioFile class.
        /// Specified as Independentsoft.Office.Drawing.WavAudioFile.</returns>
        public WavAudioFile Clone()
        {
            WavAudioFile copy = new WavAudioFile();

            copy.name = name;
            copy.builtIn = builtIn;

            if (buffer != null)
            {
                // The buffer is deep-copied so the clone's bytes stay independent of this
                // instance.
                copy.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
            }

            copy.fileName = fileName;
            return copy;
        }
        
        /// Returns a System.String that represents this Independentsoft.Office.Drawing.WavAudioFile.
        /// Representation of this  Independentsoft.Office.Drawing.WavAudioFile.</returns>
        public override string ToString()
        {
            string content = null;

            if (buffer != null && buffer.Length > 0)
            {
                string id = "/x/" + fileName;
                id = XmlWriterHelper.NormalizePartName(id);

                RelationshipWriter writer = RelationshipWriter.GetCurrent();
                Relationship relationship = new Relationship("builtInAudio", id);
                // The id comes from the array's hash code, so it is stable only for the same array
                // instance; two different arrays could share an id.
                relationship.Id = "rId" + buffer.GetHashCode().ToString();

                // Writing markup also registers the buffer with the current relationship writer,
                // so calling ToString has a side effect and needs a writer in scope.
                content = writer.Add(relationship, buffer);
            }

            string output = "";

            if (content != null)
            {
                output = output + " r:builtIn=\"" + XmlWriterHelper.Escape(content) + "\"";
            }

            if (name != null)
            {
                output = output + " name=\"" + XmlWriterHelper.Escape(name) + "\"";
            }

            if (builtIn)
            {
                output += " p15:isBuiltIn=\"1\"";
            }

            return "<p15:media" + output + "/>";
        }

        /// Name of media (sound) file.
        /// Specified as System.String.
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// Determines if sound file is built-in or not.
        /// Specified as System.Boolean.
        public bool BuiltIn
        {
            get { return builtIn; }
            set { builtIn = value; }
        }

        /// Building-in audio file name.
        /// Specified as System.String.
        public string FileName
        {
            get { return fileName; }
        }

        /// Building-in audio file loaded to buffer.
        /// Specified as System.Byte[].
        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }
    }
}
