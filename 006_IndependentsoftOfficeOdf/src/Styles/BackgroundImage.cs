/*
 * Holds an OpenDocument style:background-image element: its xlink, style and draw attributes plus
 * the raw image bytes. The bytes come either from a Load overload (file, stream or array) or from
 * Parse, which looks the href up in the main document's input file table. ToString writes the
 * element back as an empty XML tag. When bytes are present, ToString first registers them in the
 * shared SharedObjects.Images map and sets Location to the path they are stored under, so the
 * written href points at the stored picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class BackgroundImage : IContentElement
    {
        private string location;
        private string type;
        private string show;
        private string actuate;
        private Repetition repetition;
        private string position;
        private string filter;
        /// <summary>
        /// -1 means no draw:opacity attribute; ToString writes the attribute only for values above
        /// -1.
        /// </summary>
        private int opacity = -1;
        /// <summary>
        /// Image bytes; Load(string, byte[]) and the Buffer setter keep the caller's array itself,
        /// and ToString matches this array to registered images by reference, not by content.
        /// </summary>
        private Byte[] buffer;
        private string fileName;
        /// <summary>
        /// Package path the bytes were found under while parsing; ToString reuses it so a loaded
        /// picture keeps its path, and it stays null for images supplied through Load.
        /// </summary>
        private string originalLocation;
        private IContentElement parent;

        public BackgroundImage()
        {
        }

        public BackgroundImage(string filePath)
        {
            Load(filePath);
        }

        public BackgroundImage(string fileName, System.IO.Stream stream)
        {
            Load(fileName, stream);
        }

        public BackgroundImage(string fileName, Byte[] buffer)
        {
            Load(fileName, buffer);
        }

        public void Load(string filePath)
        {
            // FileInfo.Name keeps only the last path segment, so a file at "C:/img/a.png" is
            // stored with fileName "a.png".
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, stream);
            }
        }

        public void Load(string fileName, System.IO.Stream stream)
        {
            this.fileName = fileName;

            // A single Read call may return fewer bytes than asked for, so reading repeats until
            // the buffer sized from the stream length is filled or the stream ends.
            buffer = new Byte[stream.Length];
            int offset = 0;
            int read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        public void Load(string fileName, Byte[] buffer)
        {
            this.fileName = fileName;
            // The array is not copied, so later changes to it by the caller show up in this image.
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            // Nothing is written, and no file is created, when there are no bytes; otherwise
            // FileMode.Create overwrites an existing file.
            if (buffer != null && buffer.Length > 0)
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        public void Save(System.IO.Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        public System.IO.Stream GetStream()
        {
            if (buffer != null)
            {
                // The MemoryStream wraps the same array rather than a copy; null is returned when
                // no bytes are loaded.
                return new MemoryStream(buffer);
            }

            return null;
        }

        internal BackgroundImage(InternalXmlReader reader)
        {
            Parse(reader);

        }

        /// <summary>
        /// Expects the reader positioned on the start tag, since the attributes are read from the
        /// current node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "background-image";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            location = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            type = reader.XmlReader.GetAttribute("type", "http://www.w3.org/1999/xlink");
            show = reader.XmlReader.GetAttribute("show", "http://www.w3.org/1999/xlink");
            actuate = reader.XmlReader.GetAttribute("actuate", "http://www.w3.org/1999/xlink");
            position = reader.XmlReader.GetAttribute("position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            filter = reader.XmlReader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            String repeat = reader.XmlReader.GetAttribute("repeat", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            String opacityValue = reader.XmlReader.GetAttribute("opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (repeat != null && repeat.Length > 0)
            {
                repetition = EnumUtil.ParseRepetition(repeat);
            }

            if (opacityValue != null && opacityValue.Length > 0)
            {
                // When the attribute is absent or empty, opacity keeps its -1 "unset" value.
                opacity = Util.ParseIntegerPercent(opacityValue);
            }

            string href = location;

            if (href != null)
            {
                // A leading "./" is dropped so the href matches the table keys, e.g.
                // "./Pictures/a.png" becomes "Pictures/a.png".
                if (href.StartsWith("./"))
                {
                    href = href.Substring(2);
                }

                buffer = reader.MainDocument.inputFileTable[href];

                // With no "/" LastIndexOf gives -1, so Substring(0) keeps the whole href as the
                // file name; "Pictures/a.png" gives "a.png".
                int index = href.LastIndexOf("/");
                fileName = href.Substring(index + 1);

                if (buffer != null)
                {
                    originalLocation = href;
                }
            }

            // Advances until the reader is on this element's end tag, or on the start tag itself
            // when it is self-closing, which breaks at once; this leaves the reader where the
            // calling parser expects to continue.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // This element has no child elements, so a new empty list is returned on each call.
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, so the parent can only be set through the IContentElement
        /// interface.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public BackgroundImage Clone()
        {
            // The parent is not copied, so the clone starts unattached.
            BackgroundImage backgroundImage = new BackgroundImage();

            if (buffer != null)
            {
                // The bytes are copied into a new array. Because ToString matches registered
                // images by array identity, the clone's image is treated as a separate picture and
                // not as this object's entry.
                backgroundImage.buffer = new Byte[buffer.Length];
                Array.Copy(buffer, 0, backgroundImage.buffer, 0, buffer.Length);
            }

            backgroundImage.location = location;
            backgroundImage.type = type;
            backgroundImage.show = show;
            backgroundImage.actuate = actuate;
            backgroundImage.repetition = repetition;
            backgroundImage.position = position;
            backgroundImage.filter = filter;
            backgroundImage.opacity = opacity;
            backgroundImage.fileName = fileName;
            backgroundImage.originalLocation = originalLocation;

            return backgroundImage;
        }

        public override string ToString()
        {
            // Serializing has a side effect: with bytes present, Location is overwritten with the
            // path the image is registered under in the shared map.
            if (buffer != null && buffer.Length > 0)
            {
                if (originalLocation != null && originalLocation.Length > 0)
                {
                    location = originalLocation;
                }
                else
                {
                    // Images supplied through Load go under "Pictures/"; a fileName "a.png" gives
                    // "Pictures/a.png".
                    location = "Pictures/" + fileName;
                }

                location = Util.ReplaceFileNameEscapeCharacters(location);

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                // Values.Contains on byte arrays compares references, so equal bytes held in a
                // different array do not count as already registered.
                if (!sharedObjects.Images.ContainsKey(location) && !sharedObjects.Images.Values.Contains(buffer))
                {
                    sharedObjects.Images.Add(location, buffer);
                }
                else
                {
                    // When the path or this same array is already registered, the location is
                    // taken from the entry whose value is this array. If only the path matches and
                    // holds other bytes, the bytes are added under a free path made by putting a
                    // number in front of the file name.
                    bool registered = false;

                    foreach (string path in sharedObjects.Images.Keys)
                    {
                        if (buffer == sharedObjects.Images[path])
                        {
                            location = path;
                            registered = true;
                            break;
                        }
                    }

                    if (!registered)
                    {
                        location = sharedObjects.AddImageUnderFreePath(location, buffer);
                    }
                }
            }

            // Null fields are left out, so only the attributes that were set appear in the tag.
            string value = "";

            if (location != null)
            {
                value += " xlink:href=\"" + Util.EncodeEscapeCharacters(location) + "\"";
            }
            if (type != null)
            {
                value += " xlink:type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }
            if (show != null)
            {
                value += " xlink:show=\"" + Util.EncodeEscapeCharacters(show) + "\"";
            }
            if (actuate != null)
            {
                value += " xlink:actuate=\"" + Util.EncodeEscapeCharacters(actuate) + "\"";
            }
            if (repetition != Repetition.None)
            {
                value += " style:repeat=\"" + EnumUtil.ParseRepetition(repetition) + "\"";
            }
            if (position != null)
            {
                value += " style:position=\"" + Util.EncodeEscapeCharacters(position) + "\"";
            }
            if (filter != null)
            {
                value += " style:filter-name=\"" + Util.EncodeEscapeCharacters(filter) + "\"";
            }
            if (opacity > -1)
            {
                // The value is written as a percentage, e.g. 50 gives draw:opacity="50%".
                value += " draw:opacity=\"" + opacity.ToString() + "%\"";
            }

            // The element is always self-closing, since it has no child content.
            return "<style:background-image" + value + "/>";
        }

        public string Location
        {
            get { return location; }
            // Any value set here is replaced during ToString whenever the image has bytes.
            set { location = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Show
        {
            get { return show; }
            set { show = value; }
        }

        public string Actuate
        {
            get { return actuate; }
            set { actuate = value; }
        }

        public Repetition Repetition
        {
            get { return repetition; }
            set { repetition = value; }
        }

        public string Position
        {
            get { return position; }
            set { position = value; }
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Use -1 to leave the draw:opacity attribute out of the output.
        /// </summary>
        public int Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Byte[] Buffer
        {
            get { return buffer; }
            // The assigned array is kept as-is, not copied; a null or empty array makes ToString
            // write the current Location unchanged and makes Save write nothing.
            set { buffer = value; }
        }
    }
}
