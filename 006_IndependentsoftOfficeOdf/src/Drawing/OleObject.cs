using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// Represents an external OLE object.
	/// </summary>
	public class OleObject : FrameContentElement
	{
		private byte[] buffer;
		private string fileName;
		private string filter;
		private string href;
		private string classId;

		/// <summary>
		/// Creates a new instance of the OleObject class.
		/// </summary>
		public OleObject()
		{		
		}

		/// <summary>
		/// Creates a new instance of the OleObject class.
		/// </summary>
		/// <param name="filePath">Specifies the path and name of a file.</param>	
		public OleObject(String filePath)
		{
			Load(filePath);
		}

        /// <summary>
		/// Creates a new instance of the OleObject class.
		/// </summary>
		/// <param name="fileName">Specifies a name of a file.</param>
		/// <param name="stream">Specifies a stream that contains an external OLE object.</param>	
		public OleObject(String fileName, Stream stream)
		{
			Load(fileName, stream);
		}

        /// <summary>
		/// Creates a new instance of the OleObject class.
		/// </summary>
		/// <param name="fileName">Specifies a name of a file.</param>
		/// <param name="buffer">Specifies a byte array that represents an external OLE object.</param>	
		public OleObject(String fileName, Byte[] buffer)
		{
			Load(fileName, buffer);
		}
        
        /// <summary>
        /// Reads an external OLE object from file.
        /// </summary>
        /// <param name="filePath">Specifies a path to an external OLE object.</param>
        public void Load(String filePath)
        {
            // Only the file name part is kept as fileName; the directory is dropped.
            FileInfo fileInfo = new FileInfo(filePath);

            FileStream fileStream = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            using (fileStream)
            {
                Load(fileInfo.Name, fileStream);
            }
        }

        /// <summary>
        /// Reads an external OLE object from a stream.
        /// </summary>
        /// <param name="fileName">Specifies a name of a file.</param>
        /// <param name="stream">Specifies a stream that contains an external OLE object.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // Needs a seekable stream because Length is read up front; reads from the current
            // position to the end.
            buffer = new byte[stream.Length - stream.Position];

            // A single Read call may return fewer bytes than requested, so Read repeats until the
            // buffer is full or the stream ends.
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Reads an external OLE object from a byte array.
        /// </summary>
        /// <param name="fileName">Specifies a name of a file.</param>
        /// <param name="buffer">Specifies a byte array that represents an external OLE object.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept by reference, so later changes to it show up in this
            // object.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves an external OLE object to file.
        /// </summary>
        /// <param name="filePath">Specifies a path where the external OLE object should be saved.</param>
        public void Save(String filePath)
        {
            // An empty or missing buffer creates no file.
            if (buffer != null && buffer.Length > 0)
            {
                FileStream fileStream = new FileStream(filePath, System.IO.FileMode.Create);

                using (fileStream)
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Saves an external OLE object to a stream.
        /// </summary>
        /// <param name="stream">Specifies a stream where the external OLE object should be saved.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Returns a byte array that represents an external OLE object.
        /// </summary>
        /// <returns>Byte array that represents an external OLE object.</returns>
        public byte[] GetBuffer()
        {
            return buffer;
        }

        /// <summary>
        /// Returns a stream that represents an external OLE object.
        /// </summary>
        /// <returns>Stream that represents an external OLE object.</returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }

        internal OleObject(InternalXmlReader reader)
		{
			Parse(reader);
		}

        void Parse(InternalXmlReader reader)
        {
            string element = "object-ole";
            string xmlns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            filter = reader.XmlReader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            href = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            classId = reader.XmlReader.GetAttribute("class-id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            String objectPath = href;

            if (objectPath != null)
            {
                if (objectPath.StartsWith("./"))
                {
                    objectPath = objectPath.Substring(2);
                }

                // Throws or returns null per the FileTable indexer when the href names no part in
                // the package; the path is used with "./" removed.
                buffer = reader.MainDocument.inputFileTable[objectPath];

                int index = objectPath.LastIndexOf("/");
                // Example: "Objects/Data 1" gives fileName "Data 1"; with no '/', LastIndexOf
                // returns -1 and the whole path is kept.
                fileName = objectPath.Substring(index + 1);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == xmlns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a list of content elements specified in this element.
        /// </summary>
        /// <returns>A list of content elements specified in this element.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of current OleObject.
        /// </summary>
        /// <returns>Creates a deep copy of current OleObject.</returns>
        public OleObject Clone()
        {
            OleObject clone = new OleObject();

            if (buffer != null)
            {
                // A copy, so the clone's buffer is a different array and the identity lookup in
                // ToString will not match the original's.
                clone.buffer = new Byte[buffer.Length];

                System.Array.Copy(buffer, 0, clone.buffer, 0, buffer.Length);
            }

            clone.fileName = fileName;
            clone.filter = filter;
            clone.href = href;
            clone.classId = classId;

            return clone;
        }

        internal override FrameContentElement CloneFrameContentElement()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Without data, the parsed href is written back as it was.
            if (buffer != null && buffer.Length != 0)
            {
                // Every OLE payload is written under "Objects/" using only the file name; a name
                // already taken by different bytes gets a numeric suffix.
                href = "Objects/" + fileName;
                href = Util.ReplaceFileNameEscapeCharacters(href);

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                // Values.Contains compares arrays by reference, so only the same array instance
                // counts as already stored.
                if (!sharedObjects.OleObjects.ContainsKey(href) && !sharedObjects.OleObjects.Values.Contains(buffer))
                {
                    sharedObjects.OleObjects.Add(href, buffer);
                }
                else
                {
                    // When the key exists but the array differs, no key matches and the data is
                    // stored under a new unique key.
                    bool found = false;

                    foreach (String key in sharedObjects.OleObjects.Keys)
                    {
                        if (buffer == sharedObjects.OleObjects[key])
                        {
                            href = key;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        String baseHref = href;
                        int counter = 1;

                        while (sharedObjects.OleObjects.ContainsKey(href))
                        {
                            href = baseHref + "_" + counter;
                            counter++;
                        }

                        sharedObjects.OleObjects.Add(href, buffer);
                    }
                }
            }

            String str = "";

            if (filter != null)
            {
                str = str + " draw:filter-name=\"" + Util.EncodeEscapeCharacters(filter) + "\"";
            }


            if (href != null)
            {
                str = str + " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                str += " xlink:type=\"simple\"";
                str += " xlink:show=\"embed\"";
                str += " xlink:actuate=\"onLoad\"";
            }

            if (classId != null)
            {
                str = str + " draw:class-id=\"" + Util.EncodeEscapeCharacters(classId) + "\"";
            }


            return "<draw:object-ole" + str + "/>";
        }

        /// <summary>
        /// Gets or sets a filter name.
        /// </summary>
        public String Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Gets or sets a file name.
        /// </summary>
        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the identifier that is used to determine which program is associated with the OLE object. 
        /// </summary>
        public String ClassId
        {
            get { return classId; }
            set { classId = value; }
        }

	}
}
