/*
 * Holds the bytes of a picture for an ODF drawing frame, together with its draw:image attributes
 * and any text paragraphs or lists placed inside it. The bytes come from a file, a stream or an
 * array, or, when built from XML, from the main document's input file table, keyed by the
 * xlink:href path. ToString writes the draw:image element. As a side effect it registers the bytes
 * in the table from SharedObjects.GetInstance and sets href to the key they end up under. Clone
 * makes a deep copy of the bytes and of the child text, so a copy can change without touching the
 * source.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Image : FrameContentElement
    {
        /// <summary>
        /// Raw picture bytes. When null or empty, Save writes nothing and ToString keeps href as it
        /// is.
        /// </summary>
        private byte[] buffer;
        private string fileName;
        /// <summary>
        /// Path the bytes were found under in the source package. Parse sets it only when that
        /// lookup gave non-null bytes, and ToString then prefers it as the output href.
        /// </summary>
        private string originalLocation;
        private string filter;
        private string href;
        private string mimeType;
        private string loextMimeType;
        /// <summary>
        /// Text children in document order. The field initializer gives every constructor an empty
        /// list, so Add and Parse never meet a null list.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        public Image()
        {
        }

        public Image(string filePath)
        {
            Load(filePath);
        }

        public Image(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        public Image(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        public void Load(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Only the name part of the path is kept; for example, a path ending in "logo.png"
                // keeps "logo.png". ToString later uses this name to build a default "Pictures/"
                // href.
                Load(fileInfo.Name, fileStream);
            }
        }

        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // The array is sized from stream.Length, so the stream must support seeking. Reading
            // starts at the stream's current position.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept, not copied, so later changes to it show in this image
            // and in its saved output.
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            // With no bytes nothing is written and no file is created, even when overwrite is
            // false and the path already exists.
            if (buffer != null && buffer.Length != 0)
            {
                // With CreateNew the FileStream throws IOException if the file exists; Create
                // truncates the file instead.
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

        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length != 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        public byte[] GetBuffer()
        {
            return buffer;
        }

        public System.IO.Stream GetStream()
        {
            if (buffer != null)
            {
                // The MemoryStream wraps the same array, so writing through it changes this
                // image's bytes.
                return new MemoryStream(buffer);
            }

            return null;
        }

        internal Image(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void Add(List list)
        {
            this.content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            this.content.Add(paragraph);
        }

        public void Add(IDrawText drawText)
        {
            this.content.Add(drawText);
        }
		
        private void Parse(InternalXmlReader reader)
        {
            const string elementName = "image";
            const string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // Attributes are read while the reader still sits on the draw:image start tag, before
            // the loop below moves it on.
            filter = reader.XmlReader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            this.href = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            mimeType = reader.XmlReader.GetAttribute("mime-type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            loextMimeType = reader.XmlReader.GetAttribute("mime-type", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            string href = this.href;
            if (href != null)
            {
                // The relative prefix is dropped so the key matches the table; for example,
                // "./Pictures/a.png" looks up "Pictures/a.png".
                if (href.StartsWith("./"))
                {
                    href = href.Substring(2);
                }

                buffer = reader.MainDocument.inputFileTable[href];

                // With no slash, LastIndexOf gives -1 and the start index becomes 0, so the whole
                // href is the file name; "Pictures/a.png" gives "a.png".
                int fileNameStart = href.LastIndexOf("/");
                fileName = href.Substring(fileNameStart + 1);
                

                if (buffer != null)
                {
                    originalLocation = href;
                }
            }

			
            // Walks forward until the closing draw:image tag, picking up text:p and text:list
            // children on the way. A self-closing image stops on the first pass, because
            // IsEmptyElement is true while the reader is still on its start tag.
            while (true)
            {
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // Each direct child is given this image as its parent and is then followed by its own
            // descendants. The result is a depth-first list with every parent before its children.
            foreach (IContentElement child in content)
            {
                child.SetParent(this);
                elements.Add(child);
                IList<IContentElement> childContentElements = child.GetContentElements();

                foreach (IContentElement childContentElement in childContentElements)
                {
                    elements.Add(childContentElement);
                }
            }

            return elements;
        }

        public Image Clone()
        {
            Image copy = new Image();

            if (buffer != null)
            {
                // A fresh array keeps the copy's bytes independent. Because ToString matches
                // shared images by array reference, the copy counts as a different picture from
                // the source.
                copy.buffer = new byte[buffer.Length];
                System.Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
            }

            foreach (IDrawText child in content)
            {
                copy.content.Add(child.Clone());
            }

            copy.fileName = fileName;
            copy.originalLocation = originalLocation;
            copy.filter = filter;
            copy.href = href;
            copy.mimeType = mimeType;
            copy.loextMimeType = loextMimeType;

            return copy;
        }

        internal override FrameContentElement CloneFrameContentElement()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Choosing and registering the href happens here, so ToString changes this object's
            // href and the shared table as side effects.
            if (buffer != null && buffer.Length != 0)
            {
                if (originalLocation != null && originalLocation.Length > 0)
                {
                    this.href = originalLocation;
                }
                else
                {
                    // Without a known source path the picture goes under "Pictures/" by file name,
                    // so two images with the same name start from one href.
                    this.href = "Pictures/" + fileName;
                }

                this.href = Util.ReplaceFileNameEscapeCharacters(href);

                SharedObjects sharedObjects = SharedObjects.GetInstance();
                // Values.Contains compares byte arrays by reference, not by content, so equal
                // bytes held in two separate arrays count as two pictures.
                if ((!sharedObjects.Images.ContainsKey(href) && !sharedObjects.Images.Values.Contains(buffer)))
                {
                    sharedObjects.Images.Add(href, buffer);
                }
                else
                {
                    // Reuses the href already stored for this exact array; if the href key is
                    // taken by other bytes and no entry holds this array, an indexed name is
                    // stored instead.
                    bool stored = false;
                    foreach (string href in sharedObjects.Images.Keys)
                    {
                        if (buffer == sharedObjects.Images[href])
                        {
                            this.href = href;
                            stored = true;
                            break;
                        }
                    }

                    if (!stored)
                    {
                        this.href = sharedObjects.AddImageUnderFreePath(this.href, buffer);
                    }
                }
            }

            // Each attribute is written only when its value is set. The three fixed xlink
            // attributes go with href, which stays null when there were neither bytes nor a parsed
            // href.
            string value = "";

            if (filter != null)
            {
                value = value + " draw:filter-name=\"";
                value += Util.EncodeEscapeCharacters(filter);
                value += "\"";
            }

            if (mimeType != null)
            {
                value = value + " draw:mime-type=\"";
                value += Util.EncodeEscapeCharacters(mimeType);
                value += "\"";
            }

            if (loextMimeType != null)
            {
                value = value + " loext:mime-type=\"";
                value += Util.EncodeEscapeCharacters(loextMimeType);
                value += "\"";
            }

            if (href != null)
            {
                value = value + " xlink:href=\"";
                value += Util.EncodeEscapeCharacters(href);
                value += "\"";
                value += " xlink:type=\"simple\"";
                value += " xlink:show=\"embed\"";
                value += " xlink:actuate=\"onLoad\"";
            }

            string end = "<draw:image" + value + ">";

            // Children are written inside the element in list order, each through its own
            // ToString.
            for (int i = 0; i < content.Count; i++)
            {
                end += content[i].ToString();
            }

            end += "</draw:image>";

            return end;
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove children directly, without going
        /// through Add.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }
    }
}
