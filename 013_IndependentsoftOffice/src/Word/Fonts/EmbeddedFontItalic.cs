using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
    /// <summary>
    /// Represents an italic font file that is embedded in a main document part.
    /// </summary>
    public class EmbeddedFontItalic : EmbeddedFont
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EmbeddedFontItalic()
        {
        }

       internal EmbeddedFontItalic(InternalXmlReader reader)
        {
            // Reads the attributes and the relationship-linked font data of the element under the
            // reader, then leaves the reader at that element's end.
            Parse(reader);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="filePath">Full path of the font file.</param>
        public EmbeddedFontItalic(String filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font.</param>
        /// <param name="stream">A stream containing the font data.</param>
        public EmbeddedFontItalic(String fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Constructor of a new instance.
        /// </summary>
        /// <param name="fileName">File name of the font file.</param>
        /// <param name="buffer">A byte array containing the font data.</param>
        public EmbeddedFontItalic(String fileName, byte[] buffer)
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
            
            // Only the name part from FileInfo is stored, without the directory. The stream is
            // closed after the copy.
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
            // Sizing by stream.Length needs a stream that knows its length. Bytes are taken from
            // the current position.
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
            // The caller's array is stored directly and is not copied, so edits to it affect this
            // font.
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
        /// Saves the font file to file system.
        /// </summary>
        /// <param name="filePath">File path and name.</param>
        /// <param name="overwrite">Value indicating whether the destination file should be overwritten.</param>
        public void Save(String filePath, bool overwrite)
        {
            // When there is no data, the method does nothing and creates no file.
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew throws if the target exists. Passing overwrite switches to Create,
                // which replaces the file.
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
                // The MemoryStream shares this font's array, so it is not a copy.
                return new MemoryStream(buffer);
            }

            // Null is returned only when no buffer exists. An empty buffer gives an empty stream.
            return null;
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "italicId";
            XmlReader xmlReader = reader.XmlReader;

            this.fileName = xmlReader.GetAttribute("name", Namespace.W);
            this.relationshipID = xmlReader.GetAttribute("id", StringTable.Get(24139));

            // Leaves subsetted as is when the attribute is absent. False maps to Off so that it
            // survives a round trip through ToString.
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
                    // Strips dots and then slashes at both ends. For example
                    // "../fonts/font3.odttf" becomes "/fonts/font3.odttf" and then
                    // "fonts/font3.odttf".
                    target = target.Trim(new char[] { '.' });
                    target = target.Trim(new char[] { '/' });

                    OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;
                    buffer = package.inputFileTable[package.mainDocumentFolderName + StringTable.Get(27454) + target];

                    // Works on the untrimmed target. A missing separator gives -1, so the full
                    // target is used as the file name.
                    int index = relationship.Target.LastIndexOf(StringTable.Get(27454));
                    fileName = relationship.Target.Substring(index + 1);
                }
            }

            // Moves the reader to this element's end tag, or stays on a self-closing element, so
            // parsing continues after it.
            while (!(xmlReader.LocalName == elementName && xmlReader.NamespaceURI == Namespace.W && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
            {
                xmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public EmbeddedFontItalic Clone()
        {
            EmbeddedFontItalic embeddedFontItalic = new EmbeddedFontItalic();
            embeddedFontItalic.fileName = this.fileName;
            embeddedFontItalic.relationshipID = this.relationshipID;
            embeddedFontItalic.subsetted = subsetted;

            if (buffer != null)
            {
                // A separate copy keeps the clone unaffected by later changes to this instance's
                // array.
                embeddedFontItalic.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedFontItalic.buffer, 0, buffer.Length);
            }

            embeddedFontItalic.fileName = fileName;
            
            return embeddedFontItalic;
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override String ToString()
        {
            // Registers the data with the shared relationship writer on each call and stores the
            // id it returns, so ToString has side effects.
            if (buffer != null && buffer.Length > 0)
            {
                String target = StringTable.Get(95638) + fileName;
                SharedObjects writer = SharedObjects.GetInstance();
                RelationshipItem relationship = new RelationshipItem(StringTable.Get(95599), target);
                // The id offered to the writer is built from the array's hash code. The writer's
                // returned id is the one used.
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

            // False produces no fragment. True and other values like Off produce different
            // fragments.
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

            return "<font italicId=\"" + temp + "\"/>";
        }
    }
}
