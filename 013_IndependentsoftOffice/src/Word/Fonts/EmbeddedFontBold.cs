using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
    /// <summary>
    /// Represents a bold font file that is embedded in a main document part.
    /// </summary>
    public class EmbeddedFontBold : EmbeddedFont
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EmbeddedFontBold()
        {
        }

       internal EmbeddedFontBold(InternalXmlReader reader)
        {
            // Reads the attributes and the relationship-linked font data of the element under the
            // reader, then leaves the reader at that element's end.
            Parse(reader);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="filePath">Full path of the font file.</param>
        public EmbeddedFontBold(String filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="stream">A stream containing the font data.</param>
        public EmbeddedFontBold(String fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="buffer">A byte array containing the font data.</param>
        public EmbeddedFontBold(String fileName, byte[] buffer)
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
            
            // FileInfo.Name keeps only the file name without its directory, and that name is
            // stored with the data. The file stream is disposed once its bytes are copied.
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
            // The buffer is sized from stream.Length, so the stream must support Length. Bytes are
            // read from the stream's current position.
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
            // Stores the caller's array reference without copying it, so later changes to that
            // array show up in this font.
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
            // With no data, nothing is written and no file is created, even when overwrite is
            // true.
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew throws if the file already exists. Create truncates an existing file
                // instead.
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
                // The stream wraps the same array, so writes through it change this font's data.
                // An empty buffer gives an empty stream.
                return new MemoryStream(buffer);
            }

            // Null rather than an empty stream tells the caller that no data was loaded.
            return null;
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "boldId";
            XmlReader xmlReader = reader.XmlReader;

            this.fileName = xmlReader.GetAttribute("name", Namespace.W);
            this.relationshipID = xmlReader.GetAttribute("id", StringTable.Get(24139));

            // When the attribute is missing, subsetted keeps its current value. An explicit false
            // maps to Off, not False, so ToString writes it back instead of dropping it.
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
                    // Trims dots first, then slashes, from both ends. For example
                    // "../fonts/font1.odttf" becomes "/fonts/font1.odttf" and then
                    // "fonts/font1.odttf", which is a key relative to the package root.
                    target = target.Trim(new char[] { '.' });
                    target = target.Trim(new char[] { '/' });

                    OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;
                    buffer = package.inputFileTable[package.mainDocumentFolderName + StringTable.Get(27454) + target];

                    // Uses the untrimmed target. If the separator is absent, index is -1 and the
                    // whole target becomes the file name.
                    int index = relationship.Target.LastIndexOf(StringTable.Get(27454));
                    fileName = relationship.Target.Substring(index + 1);
                }
            }

            // Skips any child content until this element's end tag, or until the element is
            // self-closing, so the caller resumes after it.
            while (!(xmlReader.LocalName == elementName && xmlReader.NamespaceURI == Namespace.W && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
            {
                xmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public EmbeddedFontBold Clone()
        {
            EmbeddedFontBold embeddedFontBold = new EmbeddedFontBold();
            embeddedFontBold.fileName = this.fileName;
            embeddedFontBold.relationshipID = this.relationshipID;
            embeddedFontBold.subsetted = subsetted;

            if (buffer != null)
            {
                // Copies the bytes so the clone and the original never share one array.
                embeddedFontBold.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedFontBold.buffer, 0, buffer.Length);
            }

            embeddedFontBold.fileName = fileName;
            
            return embeddedFontBold;
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override String ToString()
        {
            // Each call registers the data with the shared relationship writer and replaces id
            // with the one the writer returns. Without data, any id read earlier is written as is.
            if (buffer != null && buffer.Length > 0)
            {
                String target = StringTable.Get(95638) + fileName;
                SharedObjects writer = SharedObjects.GetInstance();
                RelationshipItem relationship = new RelationshipItem(StringTable.Get(95599), target);
                // The proposed id comes from the array's hash code. The writer's return value is
                // what ends up in the markup.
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

            // False writes nothing. True and any other value, such as Off from parsing, each emit
            // their own fragment.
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

            return "<font boldId=\"" + temp + "\"/>";
        }
    }
}
