using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents an OLE object.
    /// </summary>
    public class EmbeddedOleObject : IVmlElement, IContentElement
    {
        private string fieldSwitches;
        private bool isLocked;
        private string progID;
        private string objectID;
        private string application;
        private string shapeID;
        private byte[] buffer;
        private string fileName;
        private OleLinkType linkType = OleLinkType.None;
        private OleDrawAspect drawAspect = OleDrawAspect.None;
        private OleType type = OleType.None;
        private OleUpdateMode updateMode = OleUpdateMode.None;

        /// <summary>
        /// Creates a new embedded OLE object.
        /// </summary>
        public EmbeddedOleObject()
        {
        }

        /// <summary>
        /// Creates a new embedded OLE object.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        public EmbeddedOleObject(string filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Creates a new embedded OLE object.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="stream">The embedded stream object.</param>
        public EmbeddedOleObject(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Creates a new embedded OLE object.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="buffer">The embedded OLE object.</param>
        public EmbeddedOleObject(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Loads object from existing file.
        /// </summary>
        /// <param name="filePath">The file path to be loaded.</param>
        public void Load(string filePath)
        {
            // Only the last path segment is kept as the file name, and it later becomes part of
            // the package part name.
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, stream);
            }
        }

        /// <summary>
        /// Loads object from stream.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="stream">The embedded stream object.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;

            // Assumes a seekable stream whose Length is known and whose position is at the start;
            // the buffer is sized once from Length.
            buffer = new byte[stream.Length];

            // A single Read call may return fewer bytes than requested, in which case the tail of
            // the buffer stays zero.
            stream.Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Loads object from buffer.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="buffer">The binary data.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept by reference, so later changes to it show through Buffer
            // and Save.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves embedded OLE object as file. An existing file is not overwritten. If exception occur it will be thrown.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Saves embedded OLE object as file. If exception occur it will be thrown.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="overwrite">Allow to overwrite file if already exist.</param>
        public void Save(string filePath, bool overwrite)
        {
            // A null or empty buffer writes nothing and creates no file, so no exception is raised
            // for an existing file in that case.
            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    // CreateNew throws if the file exists; Create truncates it instead.
                    FileMode fileMode = FileMode.CreateNew;

                    if (overwrite)
                    {
                        fileMode = FileMode.Create;
                    }

                    using (FileStream stream = new FileStream(filePath, fileMode, FileAccess.Write))
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Saves embedded OLE object as stream. If exception occur it will be thrown.
        /// </summary>
        /// <param name="stream">The stream object.</param>
        public void Save(Stream stream)
        {
            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Gets a stream object that contains the binary data.
        /// </summary>
        /// <returns>A stream object that contains the binary data.</returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The returned stream wraps the same array, so writes through it change this
                // object's data.
                return new MemoryStream(buffer);
            }

            // Callers must handle null when no data has been loaded.
            return null;
        }

        internal EmbeddedOleObject(InternalReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalReader reader)
        {
            string endName = "OLEObject";

            // The relationship id is read into progID, while the ProgID attribute goes into
            // application; ToString writes them back the same way round, so the pairing must be
            // kept on both sides.
            progID = reader.reader.GetAttribute("r:id");
            objectID = reader.reader.GetAttribute("ObjectID");
            application = reader.reader.GetAttribute("ProgID");
            shapeID = reader.reader.GetAttribute("ShapeID");

            string drawAspectValue = reader.reader.GetAttribute("DrawAspect");
            string typeValue = reader.reader.GetAttribute("Type");
            string updateModeValue = reader.reader.GetAttribute("UpdateMode");

            if (drawAspectValue != null && drawAspectValue.Length > 0)
            {
                drawAspect = Enums.ParseOleDrawAspect(drawAspectValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Enums.ParseOleType(typeValue);
            }

            if (updateModeValue != null && updateModeValue.Length > 0)
            {
                updateMode = Enums.ParseOleUpdateMode(updateModeValue);
            }

            if (progID != null)
            {
                if (reader.Relationships != null)
                {
                    // The id is used as an indexer key; whether a missing id yields null or throws
                    // depends on the Items collection.
                    OpenXmlPart relationship = reader.Relationships.Items[progID];

                    if (relationship != null)
                    {
                        // The binary data is taken from the package of a newly created reader, not
                        // from the reader passed in, and its path is the package root, a slash,
                        // then the relationship target.
                        OpenXmlFileReader fileReader = OpenXmlFileReader.CreateReader();
                        buffer = fileReader.Package.Parts[fileReader.Package.RootPath + "/" + relationship.Target];

                        // For a target such as "embeddings/oleObject1.bin", LastIndexOf gives 10
                        // and the file name becomes "oleObject1.bin"; with no slash, index is -1
                        // and the whole target is kept.
                        int index = relationship.Target.LastIndexOf("/");
                        fileName = relationship.Target.Substring(index + 1);
                    }
                }
            }

            // Walks forward until the closing OLEObject element or a self-closing one is reached;
            // ending the input without either would keep this loop running.
            while (true)
            {
                // The field switches are read from the "FieldCodes" element that ToString writes.
                // The namespace tested here is the same one used for LinkType and LockedField.
                if (reader.reader.IsStartElement() && reader.reader.LocalName == "FieldCodes" && reader.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    fieldSwitches = reader.ReadContent();
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "LinkType" && reader.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    string linkTypeValue = reader.ReadContent();

                    if (linkTypeValue != null && linkTypeValue.Length > 0)
                    {
                        linkType = Enums.ParseOleLinkType(linkTypeValue);
                    }
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "LockedField" && reader.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    string lockedField = reader.ReadContent();

                    if (lockedField != null && lockedField.Length > 0)
                    {
                        isLocked = Enums.ParseBool(lockedField);
                    }
                }

                // The end test runs after any content read in the same pass, so the reader has
                // already advanced past the child before Read is called.
                if (reader.reader.LocalName == endName && reader.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
                {
                    break;
                }

                reader.reader.Read();
            }
        }

        /// <summary>
        /// Gets a list containing all embedded objects.
        /// </summary>
        /// <returns>A list containing all embedded objects.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Always returns a new empty list; this element holds no nested content elements.
            List<IContentElement> list = new List<IContentElement>();
            return list;
        }

        /// <summary>
        /// Creates a copy of object.
        /// </summary>
        /// <returns>A copy of object.</returns>
        public EmbeddedOleObject Clone()
        {
            EmbeddedOleObject embeddedOleObject = new EmbeddedOleObject();
            embeddedOleObject.application = this.application;

            if (buffer != null)
            {
                // The data is copied so the clone and the original never share an array; every
                // other field is copied by value or reference.
                embeddedOleObject.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, embeddedOleObject.buffer, 0, buffer.Length);
            }

            embeddedOleObject.drawAspect = drawAspect;
            embeddedOleObject.fieldSwitches = fieldSwitches;
            embeddedOleObject.fileName = this.fileName;
            embeddedOleObject.isLocked = isLocked;
            embeddedOleObject.linkType = linkType;
            embeddedOleObject.objectID = objectID;
            embeddedOleObject.progID = progID;
            embeddedOleObject.shapeID = shapeID;
            embeddedOleObject.type = type;
            embeddedOleObject.updateMode = updateMode;

            return embeddedOleObject;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the element.
        /// </summary>
        /// <returns>A string that represents the element.</returns>
        public override string ToString()
        {
            if (this.buffer != null)
            {
                if (this.buffer.Length > 0)
                {
                    // The part name is "pkg" followed directly by the file name, so "a.bin"
                    // becomes "pkga.bin" before encoding.
                    string partName = StringUtil.EncodePartName("pkg" + fileName);

                    OpenXmlFileWriter fileWriter = OpenXmlFileWriter.CreateWriter();
                    // Only a file name ending exactly in ".bin" (case-sensitive) is written as an
                    // OLE object part; any other name, including ".BIN", is written as a package
                    // part. A null fileName with a non-empty buffer throws here.
                    OpenXmlPart part = new OpenXmlPart(fileName.EndsWith(".bin") ? "application/vnd.openxmlformats-officedocument.oleObject" : "application/vnd.openxmlformats-officedocument.package", partName);
                    // The part id comes from the array's reference hash, not its contents, so two
                    // objects sharing one array get the same id and a cloned buffer gets a
                    // different one.
                    part.Id = "oleID" + buffer.GetHashCode().ToString();
                    progID = fileWriter.AddPartWithIdToPackage(part, buffer);
                }
            }

            string result;
            string parameters = "";

            if (type != OleType.None)
            {
                parameters += "Type=\"" + Enums.ToString(type) + "\" ";
            }

            if (application != null)
            {
                parameters += "ProgID=\"" + StringUtil.EncodeXmlValue(application) + "\" ";
            }

            if (shapeID != null)
            {
                parameters += "ShapeID=\"" + StringUtil.EncodeXmlValue(shapeID) + "\" ";
            }

            if (drawAspect != OleDrawAspect.None)
            {
                parameters += "DrawAspect=\"" + Enums.ToString(drawAspect) + "\" ";
            }

            if (objectID != null)
            {
                parameters += "ObjectID=\"" + StringUtil.EncodeXmlValue(objectID) + "\" ";
            }

            if (progID != null)
            {
                parameters += "r:id=\"" + StringUtil.EncodeXmlValue(progID) + "\" ";
            }

            if (updateMode != OleUpdateMode.None)
            {
                parameters += "UpdateMode=\"" + Enums.ToString(updateMode) + "\" ";
            }

            // Each attribute adds its own trailing space, so the tag ends in two spaces before ">"
            // when attributes are present.
            result = "<o:OLEObject " + parameters + " >";

            if (linkType != OleLinkType.None)
            {
                result += "<o:LinkType>" + Enums.ToString(linkType) + "</o:LinkType>";
            }

            if (isLocked)
            {
                // Only a true value is written, so a false lock state is expressed by omitting the
                // element.
                result += "<o:LockedField>t</o:LockedField>";
            }

            if (fieldSwitches != null)
            {
                result += "<o:FieldCodes>" + StringUtil.EncodeXmlValue(fieldSwitches) + "</o:FieldCodes>";
            }

            result += "</o:OLEObject>";

            return result;
        }

        /// <summary>
        /// Gets or sets a string containing the optional switches from the OLE Object field in the document XML.
        /// </summary>
        public string FieldSwitches
        {
            get { return fieldSwitches; }
            set { fieldSwitches = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying how the object updates its display.
        /// </summary>
        public OleLinkType LinkType
        {
            get { return linkType; }
            set { linkType = value; }
        }

        /// <summary>
        /// Gets or sets a boolean value specifying whether is locked field.
        /// </summary>
        public bool IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying how the object should be drawn.
        /// </summary>
        public OleDrawAspect DrawAspect
        {
            get { return drawAspect; }
            set { drawAspect = value; }
        }

        /// <summary>
        /// Gets or sets a string containing an identifier uniquely identifying this object within the document XML.
        /// </summary>
        public string ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        /// <summary>
        /// Gets or sets a string specifying programmatic identifier for the application that this OLE object is associated with.
        /// </summary>
        public string Application
        {
            get { return application; }
            set { application = value; }
        }

        /// <summary>
        /// Gets or sets a string containing the identification of the VML shape associated with this OLE object.
        /// </summary>
        public string ShapeID
        {
            get { return shapeID; }
            set { shapeID = value; }
        }

        /// <summary>
        /// Gets or sets the type of object contained within this control.
        /// </summary>
        public OleType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying how to update the embedding.
        /// </summary>
        public OleUpdateMode UpdateMode
        {
            get { return updateMode; }
            set { updateMode = value; }
        }

        /// <summary>
        /// Gets a string containing the name of the file.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Gets or sets a binary data.
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }
    }
}
