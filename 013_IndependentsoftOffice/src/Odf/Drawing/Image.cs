using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    //<draw:frame>
    //  <draw:image xlink:href="...">
    //      <text:p>...</text:p>
    //      <text:p>...</text:p>
    //  </draw:image>
    //</draw:frame>
    public class Image : FrameContentElement
    {
        private List<IDrawText> content = new List<IDrawText>();
        private byte[] buffer;
        private string fileName;
        private string packageLocation;
        private string filter;
        private string location;            //href
        private string mimeType;

        /// <summary>
        /// Initializes a new instance of the <see cref="Image"/> class.
        /// </summary>
        public Image()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Image"/> class.
        /// </summary>
        /// <param name="filePath">Image file path</param>
        public Image(string filePath)
        {
            Load(filePath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Image"/> class.
        /// </summary>
        /// <param name="fileName">Image file name</param>
        /// <param name="stream">Stream that contains Image content</param>
        public Image(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Image"/> class.
        /// </summary>
        /// <param name="fileName">Image file name</param>
        /// <param name="buffer">byte array that contains Image content</param>
        public Image(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Loads Image from file.
        /// </summary>
        /// <param name="filePath">File path</param>
        public void Load(string filePath)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(file.Name, fileStream);
            }
        }

        /// <summary>
        /// Loads Image from stream.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="stream">Stream that contains Image content</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // Sizes the buffer from stream.Length, so the stream must be seekable. A single Read
            // may return fewer bytes than asked and the count is not checked, so the tail can stay
            // zero.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Loads an Image byte array.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="buffer">Byte array that contains Image content</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // Keeps the caller's array, not a copy; later changes to that array show up in the
            // image.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves this instance to a file. File will be created if doesn't exist or overwritten.
        /// </summary>
        /// <param name="filePath">Image file path.</param>
        public void Save(string filePath)
        {
            // Defaults to no overwrite: CreateNew throws an IOException if the file already
            // exists.
            Save(filePath, false);
        }

        /// <summary>
        /// Saves this instance to a file. File will be created if doesn't exist or overwritten when overwrite flag is true, otherwise an I/O exception will be thrown.
        /// </summary>
        /// <param name="filePath">Image file path.</param>
        /// <param name="overwrite">When this flag is true file will be overwritten.</param>
        public void Save(string filePath, bool overwrite)
        {
            if (buffer != null)
            {
                // A null or empty buffer writes nothing and creates no file, with no error.
                if (buffer.Length > 0)
                {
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
        }

        /// <summary>
        /// Saves this instance to a stream.
        /// </summary>
        /// <param name="stream">Stream to save to.</param>
        public void Save(System.IO.Stream stream)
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
        /// Gets the Image content.
        /// </summary>				
        /// <returns>Byte array of Image content.</returns>
        public byte[] GetBuffer()
        {
            return this.buffer;
        }

        /// <summary>
        /// Gets the stream.
        /// </summary>
        /// <returns>Stream of Image content.</returns>
        public System.IO.Stream GetStream()
        {
            if (buffer != null)
            {
                // The MemoryStream wraps the same array, so writing through it changes this
                // image's bytes.
                return new System.IO.MemoryStream(buffer);
            }

            return null;
        }

        internal Image(OdfReader reader)
        {
            ParseImage(reader);
        }

        /// <summary>
        /// Adds list to descendants nodes.
        /// </summary>
        /// <param name="list">The list.</param>
        public void Add(List list)
        {
            this.content.Add(list);
        }

        /// <summary>
        /// Adds paragraph to descendants nodes.
        /// </summary>
        /// <param name="paragraph">The paragraph.</param>
        public void Add(Paragraph paragraph)
        {
            this.content.Add(paragraph);
        }

        /// <summary>
        /// Adds IDrawText to descendants nodes.
        /// </summary>
        /// <param name="drawText">The drawText.</param>
        public void Add(IDrawText drawText)
        {
            this.content.Add(drawText);
        }

        private void ParseImage(OdfReader reader)
        {
            // The svg:filter value is read from draw:name, yet ToString writes it back as
            // svg:filter.
            filter = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            location = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            mimeType = reader.XmlReader.GetAttribute("mime-type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            string tempLocation = location;

            if (tempLocation != null)
            {
                // Package resource keys have no leading "./", so "./Pictures/a.png" is looked up
                // as "Pictures/a.png".
                if (tempLocation.StartsWith("./"))
                {
                    tempLocation = tempLocation.Substring(2);
                }

                // The indexer is used on the resources map, so an href with no matching entry
                // would raise an error here instead of giving a null buffer.
                this.buffer = reader.Package.resources[tempLocation];
                int index = tempLocation.LastIndexOf('/');
                // Takes the text after the last slash: "Pictures/a.png" gives "a.png". With no
                // slash, LastIndexOf returns -1 and the whole string is kept.
                this.fileName = tempLocation.Substring(index + 1);

                if (this.buffer != null)
                {
                    // The package path is recorded only when bytes were found, so ToString reuses
                    // the original path rather than building one under Pictures.
                    this.packageLocation = tempLocation;
                }
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        Paragraph paragraph = new Paragraph(reader);
                        this.content.Add(paragraph);
                    }
                    else if (reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        List list = new List(reader);
                        this.content.Add(list);
                    }
                }

                // Stops at the draw:image end tag, or at once for an empty <draw:image/>, which
                // has no end tag.
                if (reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns all the descendant content elements.
        /// </summary>
        /// <returns>List of descendant content elements.</returns>
        public override System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            System.Collections.Generic.IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IDrawText drawText in this.content)
            {
                // The cast assumes every IDrawText also implements IContentElement; an item that
                // does not will throw InvalidCastException.
                IContentElement contentElement = (IContentElement)drawText;

                contentElement.SetParent(this);

                contentElements.Add(contentElement);

                // Flattens the tree depth first: each caption element is followed by all of its
                // descendants.
                foreach (IContentElement loopContentElement in contentElement.GetContentElements())
                {
                    contentElements.Add(loopContentElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Makes a deep copy of Image object.
        /// </summary>
        /// <returns>A copy of Image.</returns>
        public Image Clone()
        {
            Image newImage = new Image();

            if (this.buffer != null)
            {
                // Copies the bytes so that the clone and the original never share one array.
                newImage.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, newImage.buffer, 0, buffer.Length);
            }

            foreach (IDrawText drawText in this.content)
            {
                newImage.content.Add(drawText.Clone());
            }

            newImage.fileName = this.fileName;
            newImage.packageLocation = this.packageLocation;
            newImage.filter = this.filter;
            newImage.location = this.location;
            newImage.mimeType = this.mimeType;

            return newImage;
        }

        internal override FrameContentElement CloneFrameContentElement()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // ToString has side effects. It overwrites location and registers the buffer in a
            // shared resource map, so the written href follows the bytes rather than the href that
            // was read.
            if (buffer != null)
            {
                if (buffer.Length > 0)
                {
                    if (packageLocation != null && packageLocation.Length > 0)
                    {
                        location = packageLocation;
                    }
                    else
                    {
                        // With no package path, the picture is placed under Pictures by its file
                        // name, for example "./Pictures/a.png". The "./" prefix is kept in the
                        // key.
                        location = "./Pictures/" + fileName;
                    }

                    location = OdfEncoder.EncodeUri(location);

                    Dictionary<string, byte[]> resources = OdfImageResource.GetInstance().resources;

                    // If two images would use the same path but carry different arrays, the second
                    // is stored under a numbered variant of that path.
                    if (resources.ContainsKey(location) == false || resources[location] != buffer)
                    {
                        // Values.Contains compares array references, not contents, so only the
                        // same array instance is reused; equal bytes in a separate array get their
                        // own entry.
                        if (resources.Values.Contains(buffer))
                        {
                            foreach (string key in resources.Keys)
                            {
                                if (buffer == resources[key])
                                {
                                    location = key;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The resource map is shared through a singleton, so entries collect
                            // across every image serialized until something clears it.
                            string baseLocation = location;
                            int slashIndex = baseLocation.LastIndexOf('/');
                            int dotIndex = baseLocation.LastIndexOf('.');

                            if (dotIndex <= slashIndex)
                            {
                                dotIndex = baseLocation.Length;
                            }

                            int counter = 1;

                            while (resources.ContainsKey(location))
                            {
                                location = baseLocation.Substring(0, dotIndex) + "_" + counter + baseLocation.Substring(dotIndex);
                                counter++;
                            }

                            resources.Add(location, buffer);
                        }
                    }
                }
            }

            string answer = "";

            if (filter != null)
            {
                answer = answer + " svg:filter=\"" + OdfEncoder.EncodeString(filter) + "\"";
            }

            if (mimeType != null)
            {
                answer = answer + " draw:mime-type=\"" + OdfEncoder.EncodeString(mimeType) + "\"";
            }

            // The xlink type, show and actuate values are fixed to the embedded-image form, and
            // are written only when there is an href.
            if (location != null)
            {
                answer = answer + " xlink:href=\"" + OdfEncoder.EncodeString(location) + "\"";
                answer = answer + " xlink:type=\"simple\"";
                answer = answer + " xlink:show=\"embed\"";
                answer = answer + " xlink:actuate=\"onLoad\"";
            }

            string value = "<draw:image" + answer + ">";

            for (int i = 0; i < content.Count; i++)
            {
                value += content[i].ToString();
            }

            value += "</draw:image>";

            return value;
        }

        /// <summary>
        /// Gets the content list.
        /// </summary>
        /// <value>The content.</value>                     
        public System.Collections.Generic.IList<IDrawText> Content
        {
            // Returns the live list; callers that add items bypass the Add overloads. Items must
            // also implement IContentElement, or walking the tree will throw.
            get { return content; }
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The name.</value>
        public string FileName
        {
            // Changing the file name after loading from a package has no effect on output, because
            // the stored package location takes precedence.
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
