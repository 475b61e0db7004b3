using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a drawing object that is actually an OLE object.
    /// </summary>
    public class OleObject : FrameContentElement
    {
        private byte[] buffer;
        private string fileName;
        private string filter;
        private string href;
        private string classId;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OleObject()
        {

        }

        /// <summary>
        /// Constroctur with file path.
        /// </summary>
        /// <param name="filePath">File path</param>
        public OleObject(string filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Constructor with file name and stream.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="stream">Raw OLE file in stream format.</param>
        public OleObject(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Constructor with file name and byte array.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="buffer">Raw OLE file in byte array format.</param>
        public OleObject(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Loads OLE object from a raw OLE file located on the disk.
        /// </summary>
        /// <param name="filePath">A raw OLE file to load.</param>
        public void Load(string filePath)
        {
            // Only the name part of the path is kept as the file name; the directory is dropped.
            FileInfo file = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(file.Name, stream);
            }
        }

        /// <summary>
        /// Loads OLE object from a raw OLE file located in a stream.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="stream">An input stream with file contents.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // Sizes the buffer from stream.Length, so the stream must be seekable and positioned
            // at its start. A single Read may return fewer bytes than asked for, and the return
            // value is not checked.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Loads OLE object from a raw OLE file located in a byte array.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="buffer">An input byte array with file contents.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is stored as it is, not copied, so later changes to it show up in
            // this object and in the package entry it is saved as.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves the OLE object to disk as a raw OLE file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Save(string filePath)
        {
            // An empty or missing buffer writes nothing and does not create the file.
            if (buffer != null && buffer.Length > 0)
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Saves the OLE object to a stream as a raw OLE file.
        /// </summary>
        /// <param name="stream">Stream.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Returns the byte array of the raw OLE file.
        /// </summary>
        /// <returns>The byte array of the raw OLE file.</returns>
        public byte[] GetBuffer()
        {
            return buffer;
        }

        /// <summary>
        /// Returns the stream of the raw OLE file.
        /// </summary>
        /// <returns>The stream of the raw OLE file.</returns>
        public Stream GetStream()
        {
            // Each call wraps the same buffer in a new MemoryStream, so writes through that stream
            // change this object's bytes.
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }

        internal OleObject(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            filter = reader.Reader.GetAttribute(OdfTag.Filter, OdfNamespace.Draw);
            href = reader.Reader.GetAttribute(OdfTag.Href, OdfNamespace.Xlink);
            classId = reader.Reader.GetAttribute(OdfTag.ClassId, OdfNamespace.Draw);

            string path = href;

            if (path != null)
            {
                if (path.StartsWith("./"))
                {
                    path = path.Substring(2);
                }

                // The href is relative to the package root; the leading "./" is removed because
                // archive keys have no such prefix. The indexer throws if the href names no entry
                // in the archive.
                buffer = reader.ArchiveReader.Dictionary[path];
                // Keeps only the text after the last slash as the file name, e.g. "Object 1/x.bin"
                // gives "x.bin"; with no slash, index is -1 and the whole path is used.
                int index = path.LastIndexOf('/');
                fileName = path.Substring(index + 1);
            }

            // Skips forward to the draw:object-ole end tag, or stays on the start tag when the
            // element is self-closing, so the caller resumes after this element. Any child content
            // is read past and dropped.
            while (!(reader.Reader.LocalName == OdfTag.OleObject && reader.Reader.NamespaceURI == OdfNamespace.Draw && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.LocalName == OdfTag.OleObject && reader.Reader.NamespaceURI == OdfNamespace.Draw && reader.Reader.IsEmptyElement))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        /// <returns>An empty list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new instance as a copy of this object.
        /// </summary>
        /// <returns>A new instance as a copy of this object.</returns>
        public new OleObject Clone()
        {
            OleObject clone = new OleObject();

            // The bytes are copied so the clone can be changed on its own. The copy is a different
            // array, so ToString registers it separately from the original.
            if (buffer != null)
            {
                clone.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, clone.buffer, 0, buffer.Length);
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
        /// Returns the string (XML) representation of the current object.
        /// </summary>
        /// <returns>The value of the string (XML) representation.</returns>
        public override string ToString()
        {
            // Registering the bytes happens here, as a side effect of writing the XML, so an
            // object whose buffer is null or empty is never added to the package and keeps
            // whatever href it already had.
            if (buffer != null && buffer.Length > 0)
            {
                href = fileName;
                href = ToValidLink(href);
                ArchiveStorage archive = ArchiveStorage.GetInstance();

                // The bytes are added under the new name only when both the name and this exact
                // array are absent. Values.Contains compares array references, so a clone's copied
                // buffer counts as a different array.
                if (!archive.Dictionary.ContainsKey(href) && !archive.Dictionary.Values.Contains(buffer))
                {
                    archive.Dictionary.Add(href, buffer);
                }
                else
                {
                    // Otherwise reuses the key already holding this same array, so one buffer
                    // serialized twice points at one package entry. If only the name clashes with
                    // other bytes, no key matches and the bytes are added under a numbered name.
                    foreach (string key in archive.Dictionary.Keys)
                    {
                        if (buffer == archive.Dictionary[key])
                        {
                            href = key;
                            break;
                        }
                    }

                    if (archive.Dictionary[href] != buffer)
                    {
                        int n = 1;

                        while (archive.Dictionary.ContainsKey(href))
                        {
                            href = ToValidLink(n++ + "_" + fileName);
                        }

                        archive.Dictionary.Add(href, buffer);
                    }
                }
            }

            string value = "";

            if (filter != null)
            {
                value += " draw:filter-name=\"" + ToEscapeString(filter) + "\"";
            }

            if (href != null)
            {
                value += " xlink:href=\"" + ToEscapeString(href) + "\" xlink:type=\"simple\" loext:mime-type=\"application/vnd.sun.star.oleobject\" xlink:show=\"embed\" xlink:actuate=\"onLoad\"";
            }

            if (classId != null)
            {
                value += " ddl:class-id=\"" + ToEscapeString(classId) + "\"";
            }

            return "<draw:object-ole" + value + " />";
        }

        /// <summary>
        /// Gets or sets the file format filter.
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the class id.
        /// </summary>
        public string ClassId
        {
            get { return classId; }
            set { classId = value; }
        }
    }
}
