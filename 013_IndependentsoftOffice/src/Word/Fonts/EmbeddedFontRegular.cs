using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
    
    /// <summary>
    /// Represents regular embedded fonts.  
    /// </summary>
    public class EmbeddedFontRegular : EmbeddedFont
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedFontRegular"/> class.
        /// </summary>
        public EmbeddedFontRegular()
        {

        }

        /// <summary>
        /// Reads the attributes of the current embedRegular element, then consumes the reader up to
        /// that element's end, so the caller's loop resumes after it.
        /// </summary>
        internal EmbeddedFontRegular(InternalXmlReader reader)
        {          
            Parse(reader);     
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedFontRegular"/> class and loads data from a file.
        /// </summary>
        /// <param name="filePath">Font file path.</param>
        public EmbeddedFontRegular(string filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedFontRegular"/> class and loads data from a stream.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="stream">Font stream.</param>
        public EmbeddedFontRegular(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedFontRegular"/> class and loads data from a byte array.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="buffer">Font bytes.</param>
        public EmbeddedFontRegular(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }
         
        /// <summary>
        /// Loads  embedded font from a file.
        /// </summary>
        /// <param name="filePath">Font file path.</param>
        public void Load(string filePath)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

            using (System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Load(fileInfo.Name, fileStream);
            }
        }

        /// <summary>
        /// Loads  embedded font from a stream.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="stream">Font stream.</param>
        public void Load(string fileName, Stream stream)
        {
            // The file name is kept because serialization builds the font part's target from it.
            this.fileName = fileName;
            // The buffer is sized from stream.Length, so the stream must be seekable and
            // positioned at its start; Read is repeated until the buffer is full or the stream ends.
            buffer = new byte[stream.Length];
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Loads  embedded font from a byte array.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="buffer">Font bytes.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is stored as is, so later changes to that array show up in this
            // font.
            this.buffer = buffer;        
        }

        /// <summary>
        /// Saves an embedded font to a file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Save(string filePath)
        {
            Save(filePath, false);        
        }

        /// <summary>
        /// Saves an embedded font to a file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="overwrite">Overwrite option.</param>
        public void Save(string filePath, bool overwrite)
        {
            // A null or empty buffer writes nothing and creates no file.
            if (buffer != null && buffer.Length > 0)
            {
                // Without overwrite, FileMode.CreateNew makes the call throw if the file already
                // exists; with overwrite, FileMode.Create truncates it.
                FileMode fileMode = FileMode.CreateNew;

                if (overwrite == true)
                {
                    fileMode = FileMode.Create;
                }

                using (FileStream fileStream = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }            
        }

        /// <summary>
        /// Saves an embedded font to  a stream.
        /// </summary>
        /// <param name="stream">Font stream.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Gets a stream with the embedded font data.
        /// </summary>
        /// <returns></returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The returned stream wraps the stored array rather than a copy; returns null when
                // no data has been loaded.
                return new MemoryStream(buffer);
            }

            return null;
        }

        private void Parse(InternalXmlReader reader)
        {       
            this.key = reader.XmlReader.GetAttribute("fontKey", Namespace.W);
            // The relationship id is read from a namespace other than the Word namespace, matching
            // the r:id attribute written by ToString.
            this.relationshipID = reader.XmlReader.GetAttribute("id", StringTable.Get(24139));

            string subsettedValue = reader.XmlReader.GetAttribute(StringTable.Get(95640), Namespace.W);

            // An absent attribute leaves subsetted unchanged; an explicit false becomes Off rather
            // than False, so it is written back out.
            if (subsettedValue != null)
            {
                if (Util.ParseBoolean(subsettedValue))
                {
                    subsetted = ExtendedBoolean.True;
                }
                else
                {
                    subsetted = ExtendedBoolean.Off;
                }
            }

            // Font bytes are resolved only when both a relationship id and the part's
            // relationships are available; otherwise the buffer stays null.
            if (this.relationshipID != null && reader.Relationship != null)
            {
                RelationshipItem relationship = reader.Relationship.Items[this.relationshipID];

                if (relationship != null)
                {
                    string target = relationship.Target;
                    // Leading and trailing dots and slashes are stripped so a relative target such
                    // as "../fonts/font1.odttf" becomes "fonts/font1.odttf" before it is joined to
                    // the base path.
                    target = target.Trim('.');
                    target = target.Trim('/');

                    OfficeDocument document = SharedOfficeDocument.GetInstance().OfficeDocument;
                    buffer = document.inputFileTable[string.Concat(document.mainDocumentFolderName, "/", target)];

                    // The file name is taken from the untrimmed target after its last slash; with
                    // no slash, LastIndexOf returns -1 and the whole target is used.
                    int index = relationship.Target.LastIndexOf("/");
                    this.fileName = relationship.Target.Substring(index + 1);
                }
            }

            // Skips forward to the end of this element, or stops at once when it is self-closing,
            // leaving the reader on it for the caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == "embedRegular" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new <see cref="Independentsoft.Office.Word.Fonts.EmbeddedFontRegular"/> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="Independentsoft.Office.Word.Fonts.EmbeddedFontRegular"/> that is a copy of this instance.</returns>
        public EmbeddedFontRegular Clone()
        {
            EmbeddedFontRegular embeddedFontRegular = new EmbeddedFontRegular();
            embeddedFontRegular.key = this.key;
            embeddedFontRegular.relationshipID = this.relationshipID;
            embeddedFontRegular.subsetted = subsetted;

            // The font bytes are deep-copied so the clone and the original do not share the array.
            if (buffer != null)
            {
                embeddedFontRegular.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedFontRegular.buffer, 0, buffer.Length);
            }

            embeddedFontRegular.fileName = this.fileName;
            return embeddedFontRegular;
        }

        /// <summary>
        /// Returns a String that represents the current <see cref="Independentsoft.Office.Word.Fonts.EmbeddedFontRegular"/>.
        /// </summary>
        /// <returns>A String that represents the current <see cref="Independentsoft.Office.Word.Fonts.EmbeddedFontRegular"/>.</returns>
        public override string ToString()
        {
            // Serializing has a side effect: when data exists it registers the bytes as a font
            // part and overwrites fontRef with the id returned by the collection.
            if (buffer != null && buffer.Length > 0)
            {
                string target = StringTable.Get(95638) + this.fileName;
                SharedObjects fontParts = SharedObjects.GetInstance();
                RelationshipItem relationship = new RelationshipItem(StringTable.Get(95599), target);
                // The id is derived from the array's hash code, so it depends on the array
                // instance rather than its content.
                relationship.ID = "rId" + buffer.GetHashCode().ToString();
                this.relationshipID = fontParts.AddFont(relationship, buffer);
            }

            string tag = "";

            if (this.key != null)
            {
                tag += " w:fontKey=\"" + Util.EncodeEscapeCharacters(this.key) + "\"";
            }

            if (this.relationshipID != null)
            {
                tag += " r:id=\"" + Util.EncodeEscapeCharacters(this.relationshipID) + "\"";
            }

            // False writes nothing, True and Off each write their own attribute, keeping an
            // explicit off distinct from absence.
            if (subsetted != ExtendedBoolean.False)
            {
                if (subsetted == ExtendedBoolean.True)
                {
                    tag += StringTable.Get(95537);
                }
                else
                {
                    tag += StringTable.Get(95495);
                }
            }

            return "<w:embedRegular" + tag + "/>";
        }
    }
}
