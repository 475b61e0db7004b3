using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
    ///<summary>
    /// Represents a bold and italic font file that is embedded in a main document part.
    ///</summary>
    public class EmbeddedFontBoldItalic : EmbeddedFont
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EmbeddedFontBoldItalic()
        {
        }

       internal EmbeddedFontBoldItalic(InternalXmlReader reader)
        {
            // Reads the attributes and the relationship-linked font data of the element under the
            // reader, then leaves the reader at that element's end.
            Parse(reader);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="filePath">Full path of the font file.</param>
        public EmbeddedFontBoldItalic(String filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="stream">A stream containing the font data.</param>
        public EmbeddedFontBoldItalic(String fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="buffer">A byte array containing the font data.</param>
        public EmbeddedFontBoldItalic(String fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Loads a font file.
        /// </summary>
        /// <param name="filePath">Full path of the font file.</param>
        public void Load(String filePath)
        {
            FileInfo info = new FileInfo(filePath);
            
            // FileInfo.Name drops the directory, so only the bare file name is kept. The stream is
            // disposed after loading.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(info.Name, fileStream);
            }
        }

        /// <summary>
        /// Loads a font file.
        /// </summary>
        /// <param name="fileName">File name of the font.</param>
        /// <param name="stream">A stream object containing the font data.</param>
        public void Load(String fileName, Stream stream)
        {
            this.fileName = fileName;
            // The array length is taken from stream.Length, which requires a stream that reports
            // its length. Reading starts at the current position.
            buffer = new byte[stream.Length];
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Loads a font file.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="buffer">A byte array containing the font data.</param>
        public void Load(String fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The given array is kept by reference and is not copied, so the caller and this font
            // share it.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves the font file to file system (If the file already exist an exception is thrown).
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        public void Save(String filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Saves font file to file system.
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        /// <param name="overwrite">Value indicating whether the destination file should be overwritten.</param>
        public void Save(String filePath, bool overwrite)
        {
            // A null or empty buffer skips writing entirely, so no file is created.
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew fails when the file already exists. Create overwrites it.
                FileMode mode = FileMode.CreateNew;

                if (overwrite)
                {
                    mode = FileMode.Create;
                }

                using (FileStream fileStream = new FileStream(filePath, mode, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Saves the font file data to a stream.
        /// </summary>
        /// <param name="stream">A destination stream.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Gets a stream object that contains the font data.
        /// </summary>
        /// <returns>A stream object that contains the font data.</returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The returned stream is backed by the same array, so it is not an independent
                // copy.
                return new MemoryStream(buffer);
            }

            // Null signals that no data is loaded. An empty array still yields a stream.
            return null;
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "boldItalicId";
            XmlReader xmlReader = reader.XmlReader;

            this.fileName = xmlReader.GetAttribute("name", Namespace.W);
            this.relationshipID = xmlReader.GetAttribute("id", StringTable.Get(24139));

            // A missing attribute leaves subsetted unchanged. Explicit false becomes Off, which
            // ToString emits, unlike False.
            string subsettedValue = xmlReader.GetAttribute(StringTable.Get(95640), Namespace.W);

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

            if (this.relationshipID != null && reader.Relationship != null)
            {
                RelationshipItem relationship = reader.Relationship.Items[this.relationshipID];

                if (relationship != null)
                {
                    string target = relationship.Target;
                    // Dots are trimmed before slashes. For example "../fonts/font2.odttf" becomes
                    // "/fonts/font2.odttf" and then "fonts/font2.odttf", which is appended to the
                    // root path to form the part key.
                    target = target.Trim(new char[] { '.' });
                    target = target.Trim(new char[] { '/' });

                    OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;
                    buffer = package.inputFileTable[package.mainDocumentFolderName + StringTable.Get(27454) + target];

                    // Searches the original target. With no separator, index is -1 and
                    // Substring(0) keeps the whole target.
                    int index = relationship.Target.LastIndexOf(StringTable.Get(27454));
                    fileName = relationship.Target.Substring(index + 1);
                }
            }

            // Advances until the end tag of this element, or stops at once on a self-closing
            // element, so the caller continues after it.
            while (!(xmlReader.LocalName == elementName && xmlReader.NamespaceURI == Namespace.W && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
            {
                xmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public EmbeddedFontBoldItalic Clone()
        {
            EmbeddedFontBoldItalic embeddedFontBoldItalic = new EmbeddedFontBoldItalic();
            embeddedFontBoldItalic.fileName = this.fileName;
            embeddedFontBoldItalic.relationshipID = this.relationshipID;
            embeddedFontBoldItalic.subsetted = subsetted;

            if (buffer != null)
            {
                // A fresh array makes the clone's data independent of this instance.
                embeddedFontBoldItalic.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedFontBoldItalic.buffer, 0, buffer.Length);
            }

            embeddedFontBoldItalic.fileName = fileName;
            
            return embeddedFontBoldItalic;
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override String ToString()
        {
            // Every call adds a relationship to the shared writer and overwrites id with the
            // writer's result, so calling it changes state.
            if (buffer != null && buffer.Length > 0)
            {
                String target = StringTable.Get(95638) + fileName;
                SharedObjects writer = SharedObjects.GetInstance();
                RelationshipItem relationship = new RelationshipItem(StringTable.Get(95599), target);
                // The candidate id is derived from the array's hash code. The writer may return a
                // different one.
                relationship.ID = "rId" + buffer.GetHashCode();
                this.relationshipID = writer.AddFont(relationship, buffer);
            }

            String temp = "";

            if (this.fileName != null)
            {
                temp += "name=\"" + Util.EncodeEscapeCharacters(this.fileName) + "\" ";
            }

            if (this.relationshipID != null)
            {
                temp += "id=\"" + Util.EncodeEscapeCharacters(this.relationshipID) + "\" ";
            }

            // Nothing is emitted for False. True and the remaining values, such as Off, emit
            // different fragments.
            if (subsetted != ExtendedBoolean.False)
            {
                if (subsetted == ExtendedBoolean.True)
                {
                    temp += StringTable.Get(95537);
                }
                else
                {
                    temp += StringTable.Get(95495);
                }
            }

            return "<font boldItalicId=\"" + temp + "\"/>";
        }
    }
}
