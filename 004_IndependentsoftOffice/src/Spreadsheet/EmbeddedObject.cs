/*
 * Holds one OLE object entry of a spreadsheet: its oleObject attributes plus the embedded file's
 * bytes and name. An instance is filled either by the Load overloads, which take a path, stream or
 * array, or by the internal reader constructor. That constructor reads the attributes and takes
 * the bytes from the shared workbook's input file table through the relationship id. ToString
 * writes the attributes back as a self-closing oleObject element, adding an r:id derived from the
 * file name when bytes are present, while Save, GetStream and Buffer hand the bytes out.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class EmbeddedObject
    {
        private bool autoLoad;
        /// <summary>
        /// The None and -1 defaults mark a value as unset; ToString leaves out any attribute still
        /// at its default.
        /// </summary>
        private DataViewAspectType dataViewAspectType = DataViewAspectType.None;
        private string link;
        private OleUpdateType updateType = OleUpdateType.None;
        private string progID;
        /// <summary>
        /// A shape id of 0 is still written by ToString, because only values greater than -1 are
        /// emitted.
        /// </summary>
        private int shapeID = -1;

        /// <summary>
        /// The buffer may be null or empty, and then ToString writes no r:id and the Save overloads
        /// write nothing.
        /// </summary>
        private byte[] buffer;
        private string fileName;

        public EmbeddedObject()
        {

        }

        /// <summary>
        /// The reader is expected to sit on an oleObject start element; Parse consumes it up to its
        /// end element.
        /// </summary>
        internal EmbeddedObject(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void Load(string filePath)
        {
            // Only the last path segment becomes the stored file name, so a path ending in
            // "docs/a.bin" is stored as "a.bin".
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, stream);
            }
        }

        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // The data from the current position to the end is sized by Length, so the stream must
            // be seekable. Read is repeated until the buffer is full or the stream ends.
            buffer = new byte[stream.Length - stream.Position];
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// The caller's array is stored by reference, so later changes to it show up in this object
        /// and in what it saves.
        /// </summary>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            if (buffer != null && buffer.Length > 0)
            {
                // With overwrite false, CreateNew makes the FileStream throw if the file already
                // exists. With a null or empty buffer no file is created at all.
                FileMode fileMode = FileMode.CreateNew;

                if (overwrite)
                {
                    fileMode = FileMode.Create;
                }

                using (FileStream file = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    file.Write(buffer, 0, buffer.Length);
                }
            }
        }

        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                // The caller's stream is written at its current position and is neither flushed
                // nor closed here.
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        public Stream GetStream()
        {
            if (buffer == null)
            {
                return null;
            }

            // The MemoryStream wraps the same array rather than a copy, so writing through it
            // changes this object's bytes.
            return new MemoryStream(buffer);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "oleObject";

            link = reader.XmlReader.GetAttribute("link");
            progID = reader.XmlReader.GetAttribute("progId");
            string autoLoadString = reader.XmlReader.GetAttribute("autoLoad");
            string dvAspectString = reader.XmlReader.GetAttribute("dvAspect");
            string oleUpdateString = reader.XmlReader.GetAttribute("oleUpdate");
            string shapeIDString = reader.XmlReader.GetAttribute("shapeId");
            // The relationship id lives in the officeDocument relationships namespace, not in the
            // element's own namespace.
            string relationshipId = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            // An attribute that is missing or empty leaves the field at its default.
            if (autoLoadString != null && autoLoadString.Length > 0)
            {
                autoLoad = SpreadsheetEnumUtil.ParseBoolean(autoLoadString);
            }

            if (dvAspectString != null && dvAspectString.Length > 0)
            {
                dataViewAspectType = SpreadsheetEnumUtil.ParseDataViewAspectType(dvAspectString);
            }

            if (oleUpdateString != null && oleUpdateString.Length > 0)
            {
                updateType = SpreadsheetEnumUtil.ParseOleUpdateType(oleUpdateString);
            }

            if (shapeIDString != null && shapeIDString.Length > 0)
            {
                // A non-numeric shapeId makes int.Parse throw a FormatException.
                shapeID = int.Parse(shapeIDString);
            }

            if (relationshipId != null && reader.Relationship != null)
            {
                RelationshipItem relationshipItem = reader.Relationship.Items[relationshipId];

                if (relationshipItem != null)
                {
                    string relativeTarget = relationshipItem.Target;
                    // Leading and trailing dots and then slashes are stripped, so
                    // "../embeddings/x.bin" becomes "embeddings/x.bin". It is then looked up as
                    // the main document folder name plus "/embeddings/x.bin".
                    relativeTarget = relativeTarget.Trim(new char[] { '.' });
                    relativeTarget = relativeTarget.Trim(new char[] { '/' });

                    // Reading the bytes depends on the shared singleton workbook already holding
                    // its input file table and folder name.
                    SharedSpreadsheet sharedSpreadsheet = SharedSpreadsheet.GetInstance();
                    buffer = sharedSpreadsheet.Workbook.inputFileTable[sharedSpreadsheet.Workbook.mainDocumentFolderName + "/" + relativeTarget];
                    // The name comes from the untrimmed target; with no slash LastIndexOf returns
                    // -1 and the whole target is used.
                    int index = relationshipItem.Target.LastIndexOf("/");
                    fileName = relationshipItem.Target.Substring(index + 1);
                }
            }

            // Reads forward until the closing oleObject tag, or the same element when it is empty,
            // in the Util.S namespace, leaving the reader positioned on it.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The byte array is copied element by element, so the clone and the original never share
        /// bytes; the other fields are values or immutable strings.
        /// </summary>
        public EmbeddedObject Clone()
        {
            EmbeddedObject copy = new EmbeddedObject();

            copy.autoLoad = autoLoad;
            copy.dataViewAspectType = dataViewAspectType;
            copy.link = link;
            copy.updateType = updateType;
            copy.progID = progID;
            copy.shapeID = shapeID;

            if (buffer != null)
            {
                copy.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
            }

            copy.fileName = fileName;

            return copy;
        }

        public override string ToString()
        {
            string relationshipId = null;

            if (buffer != null && buffer.Length > 0)
            {
                // The id is "rId" plus the MD5 of the embeddings path built from the escaped file
                // name, so two objects with the same file name get the same id.
                relationshipId = "rId" + Util.MD5("../embeddings/" + Util.ReplaceFileNameEscapeCharacters(fileName));
            }

            string attributes = "";

            if (progID != null)
            {
                attributes += " progId=\"" + Util.EncodeEscapeCharacters(progID) + "\"";
            }

            if (dataViewAspectType != DataViewAspectType.None)
            {
                attributes += " dvAspect=\"" + SpreadsheetEnumUtil.ParseDataViewAspectType(dataViewAspectType) + "\"";
            }

            if (link != null)
            {
                attributes += " link=\"" + Util.EncodeEscapeCharacters(link) + "\"";
            }

            if (updateType != OleUpdateType.None)
            {
                attributes += " oleUpdate=\"" + SpreadsheetEnumUtil.ParseOleUpdateType(updateType) + "\"";
            }

            // A false autoLoad is never written.
            if (autoLoad == true)
            {
                attributes += " autoLoad=\"1\"";
            }

            if (shapeID > -1)
            {
                attributes += " shapeId=\"" + shapeID.ToString() + "\"";
            }

            if (relationshipId != null)
            {
                attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
            }

            return "<oleObject" + attributes + "/>";
        }

        public bool AutoLoad
        {
            get
            {
                return autoLoad;
            }
            set
            {
                autoLoad = value;
            }
        }

        public DataViewAspectType DataViewAspectType
        {
            get
            {
                return dataViewAspectType;
            }
            set
            {
                dataViewAspectType = value;
            }
        }

        public string Link
        {
            get
            {
                return link;
            }
            set
            {
                link = value;
            }
        }

        public OleUpdateType UpdateType
        {
            get
            {
                return updateType;
            }
            set
            {
                updateType = value;
            }
        }

        public string ProgID
        {
            get
            {
                return progID;
            }
            set
            {
                progID = value;
            }
        }

        public int ShapeID
        {
            get
            {
                return shapeID;
            }
            set
            {
                shapeID = value;
            }
        }

        public string FileName
        {
            // The file name has no setter; only the Load overloads and parsing assign it.
            get
            {
                return fileName;
            }
        }

        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
            // Setting the bytes leaves the file name unchanged, so ToString still derives r:id
            // from the earlier name.
            set
            {
                buffer = value;
            }
        }
    }
}
