using System;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents an embedded object.
    /// </summary>
    public class EmbeddedObject
    {
        /// <summary>
        /// Defaults below are kept when the matching attribute is missing or empty; shapeID stays
        /// -1 to mean no shape, which ToString relies on.
        /// </summary>
        private bool autoLoad = false;
        private DataViewAspectType dataViewAspectType = DataViewAspectType.None;
        private string link;
        private OleUpdateType updateType = OleUpdateType.None;
        private string progID;
        private int shapeID = -1;
        internal string fileName;
        internal byte[] buffer;

        public EmbeddedObject()
        {
        }

        internal EmbeddedObject(SpreadsheetReader reader)
        {
            // The reader must be positioned on the oleObject start element so that attributes can
            // be read before the loop moves it.
            Parse(reader);
        }

        /// <summary>
        /// Loads an embedded object from a file.
        /// </summary>
        ///  <param name="filePath">The path of a file from which will be loaded the embedded object.</param>
        public void Load(string filePath)
        {
            // Only the file name without its directory is kept as the object's file name.
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream reader = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, reader);
            }
        }

        /// <summary>
        /// Loads an embedded object from a stream.
        /// </summary>
        /// <param name="fileName">The file name of this package.</param> 
        /// <param name="stream">The stream from which will be loaded the embedded object.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // Needs a seekable stream, since Length is read up front; the buffer is sized to the
            // data from the current position to the end of the stream.
            buffer = new byte[stream.Length - stream.Position];

            // A single Read call may return fewer bytes than asked for, so reading repeats until
            // the buffer is full or the stream ends.
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Loads an embedded object.
        /// </summary>
        /// <param name="fileName">The file name of this package.</param> 
        /// <param name="buffer">The data of the embedded object.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The array is kept by reference, so later changes by the caller show up in this
            // object.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves the current embedded object to a file.
        /// </summary>
        ///<param name="filePath">The path of a file where will be saved the embedded object.</param> 
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Saves the current embedded object to a file.
        /// </summary>
        ///<param name="filePath">The path of a file where will be saved the embedded object.</param> 
        ///<param name="overwrite">The value indicating whether the existing file can be overwriten.</param>
        public void Save(string filePath, bool overwrite)
        {
            // A null or empty buffer writes nothing and creates no file, even when overwrite is
            // true.
            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    // CreateNew makes the FileStream throw if the file already exists; Create
                    // truncates an existing file instead.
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
        }

        /// <summary>
        /// Saves the current embedded object to a stream.
        /// </summary> 
        ///<param name="stream">The stream where will be saved the embedded object.</param>
        public void Save(Stream stream)
        {
            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    // The stream is left open and its position is not reset, so the caller owns
                    // it.
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Gets a memory stream with embedded object.
        /// </summary>
        /// <returns></returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The returned stream wraps the same array rather than a copy, so writing to it
                // changes this object's data.
                return new MemoryStream(buffer);
            }

            // Callers must handle null when no data has been loaded.
            return null;
        }

        private void Parse(SpreadsheetReader reader)
        {
            string attValue = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeAutoLoad);

            if (attValue != null && attValue.Length > 0)
            {
                // Empty attributes are skipped so they never reach the parsers and leave the
                // defaults in place.
                autoLoad = Parser.ParseBool(attValue);
            }

            string attValue2 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeDvAspect);

            if (attValue2 != null && attValue2.Length > 0)
            {
                dataViewAspectType = Parser.ParseDataViewAspectType(attValue2);
            }

            string attValue3 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeLocalLink);

            // An empty link is kept as an empty string, unlike the enum and bool attributes, where
            // empty means unset.
            if (attValue3 != null)
            {
                link = attValue3;
            }

            string attValue4 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeOleUpdate);

            if (attValue4 != null && attValue4.Length > 0)
            {
                updateType = Parser.ParseOleUpdateType(attValue4);
            }

            string attValue5 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeProgID);

            if (attValue5 != null)
            {
                progID = attValue5;
            }

            string attValue6 = reader.XmlReader.GetAttribute(OoxmlAttribute.AttributeShapeID);

            if (attValue6 != null && attValue6.Length > 0)
            {
                // A value that is not an integer makes int.Parse throw, and this aborts reading
                // the element.
                shapeID = int.Parse(attValue6);
            }

            // The relationship id is looked up in the relationships namespace and resolved to a
            // package part that holds the object's bytes.
            string objectId = reader.XmlReader.GetAttribute(OoxmlAttribute.RelationshipsId, Namespace.Relationships);

            if (objectId != null)
            {
                PackagePart part = reader.GetPart(objectId);

                if (part != null)
                {
                    byte[] data = reader.ReadStream(part);

                    // The file name and buffer are set together and only when data was read, so
                    // one is never replaced without the other.
                    if (data != null)
                    {
                        fileName = part.FileName;
                        buffer = data;
                    }
                }
            }

            // Advances until the closing oleObject element, or stops at once if the start element
            // is self-closing, so the caller resumes after this element and any child content is
            // skipped.
            while ((reader.XmlReader.LocalName != OoxmlElement.ElementOleObject || reader.XmlReader.NamespaceURI != Namespace.Main) || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        public EmbeddedObject Clone()
        {
            EmbeddedObject embeddedObject = new EmbeddedObject();

            embeddedObject.autoLoad = autoLoad;
            embeddedObject.dataViewAspectType = dataViewAspectType;

            if (link != null)
            {
                embeddedObject.link = link;
            }

            embeddedObject.updateType = updateType;
            embeddedObject.progID = progID;
            embeddedObject.shapeID = shapeID;

            if (buffer != null)
            {
                // The buffer is copied so the clone and the original can be changed independently;
                // strings are immutable and are shared.
                embeddedObject.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedObject.buffer, 0, buffer.Length);
            }

            embeddedObject.fileName = fileName;

            return embeddedObject;
        }

        public override string ToString()
        {
            string value = "";

            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    // The data is not printed; the hash code only tells instances apart and says
                    // nothing about content.
                    value = "Buffer=" + "\"<Stream>" + GetHashCode().ToString() + "<Stream>\"";
                }
            }

            if (progID != null)
            {
                value += " ProgID=" + "\"" + Utils.EncodeXml(progID) + "\"";
            }

            if (dataViewAspectType != DataViewAspectType.None)
            {
                value += " DataViewAspect=" + "\"" + Formatter.ToString(dataViewAspectType) + "\"";
            }

            if (link != null)
            {
                value += " Link=" + "\"" + Utils.EncodeXml(link) + "\"";
            }

            if (updateType != OleUpdateType.None)
            {
                value += " Update=" + "\"" + Formatter.ToString(updateType) + "\"";
            }

            if (autoLoad)
            {
                value += " AutoLoad=" + "\"1\"";
            }
            // Negative ids are treated as unset and are left out.
            if (shapeID > -1)
            {
                value += " ShapeId=" + "\"" + shapeID.ToString() + "\"";
            }

            if (fileName != null)
            {
                value += " FileName=" + "\"" + Utils.EncodeXml(fileName) + "\"";
            }

            // The output looks like an XML element, with string values escaped, but it is meant
            // for display and is not the stored document form.
            return "<EmbeddedObject" + value + " />";
        }

        /// <summary>
        /// Gets or sets if the embedded object should load automatically or the source could be the actual picture.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the aspect for which the embedded object should be drawn.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a link to the package entry that contains the OLE object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a the way in which the OLE server should update the OLE object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a identifier associated with the application that can edit this OLE object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a id of the link to this picture.
        /// </summary>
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

        /// <summary>
        /// Gets a embedded object file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Gets or sets the embedded object data.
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
