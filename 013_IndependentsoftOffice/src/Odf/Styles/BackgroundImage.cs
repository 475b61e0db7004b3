/*
 * Holds one background picture for a style: its link and style attributes, plus the raw picture
 * bytes and a file name. The bytes come from a file, a stream or an array through the public Load
 * overloads. When parsed from a document, the internal reader constructor looks them up in the
 * package's image table by the href path. ToString writes a self-closing style:background-image
 * element. When bytes are present, it first picks a package path and registers the bytes in the
 * shared ImageCache, so calling it changes Location. Clone copies every field and duplicates the
 * byte array.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class BackgroundImage : IContentElement
    {
        public BackgroundImage()
        { 
        }

        public BackgroundImage(string filePath)
        {
            Load(filePath);
        }

        public BackgroundImage(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        public BackgroundImage(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        public void Load(string filePath)
        {
            // FileInfo is used only for its Name, the file name without its directory:
            // "C:\img\logo.png" gives "logo.png".
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, fileStream);
            }
        }

        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // The buffer is sized from stream.Length, so the stream must support Length; a
            // non-seekable stream throws NotSupportedException here.
            buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
        }

        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is kept as is, not copied. Later edits to it show here, and
            // ToString matches cache entries by this same array reference.
            this.buffer = buffer;
        }

        public void Save(string filePath)
        {
            // With a null or empty buffer nothing is written and no file is created; otherwise
            // FileMode.Create replaces any existing file.
            if (buffer != null && buffer.Length > 0)
            {
                using (System.IO.FileStream outputFileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                {
                    outputFileStream.Write(buffer, 0, buffer.Length);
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
            // The MemoryStream wraps the same array rather than a copy; with no buffer the caller
            // gets null.
            if (buffer != null)
            {
                return new System.IO.MemoryStream(buffer);
            }
            else
            {
                return null;
            }
        }

        internal BackgroundImage(OdfReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// Attributes absent from the element stay null; opacity keeps -1 and repetition keeps None
        /// unless their attribute is present and non-empty.
        /// </summary>
        private void Load(OdfReader reader)
        {
            location = reader.Reader.GetAttribute("xlink:href", OdfStyleReader.XLinkUri);
            type = reader.Reader.GetAttribute("xlink:type", OdfStyleReader.XLinkUri);
            show = reader.Reader.GetAttribute("xlink:show", OdfStyleReader.XLinkUri);
            actuate = reader.Reader.GetAttribute("xlink:actuate", OdfStyleReader.XLinkUri);
            position = reader.Reader.GetAttribute("style:position", OdfStyleReader.StyleUri);
            filter = reader.Reader.GetAttribute("style:filter-name", OdfStyleReader.StyleUri);

            string opacityValue = reader.Reader.GetAttribute("draw:opacity", OdfStyleReader.DrawUri);

            if (opacityValue != null && opacityValue.Length > 0)
            {
                opacity = OdfStyleReader.ToInt(opacityValue);
            }

            string repeatValue = reader.Reader.GetAttribute("style:repeat", OdfStyleReader.StyleUri);

            if (repeatValue != null && repeatValue.Length > 0)
            {
                repetition = Independentsoft.Office.Odf.Styles.OdfTypes.ToRepetition(repeatValue);
            }

            if (location != null)
            {
                string path = location;

                // A leading "./" is stripped so the href matches the package image keys:
                // "./Pictures/a.png" becomes "Pictures/a.png", and the file name becomes "a.png".
                // With no slash, LastIndexOf gives -1, so the whole path is the name.
                if (path.StartsWith("./"))
                {
                    path = path.Substring(2);
                }

                buffer = reader.Package.Images[path];

                int index = path.LastIndexOf("/");
                fileName = path.Substring(index + 1);

                // imagePath is set only when the package held bytes for this path, so ToString
                // writes back the original path instead of building one under "Pictures/".
                if (buffer != null)
                {
                    imagePath = path;
                }
            }

            // Reads forward until the reader sits on this element's end tag, or stays put if the
            // element is empty, so the caller resumes after the whole background-image element.
            while (!(reader.Reader.LocalName == "background-image" && reader.Reader.NamespaceURI == OdfStyleReader.StyleUri && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                reader.Reader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // A background image has no child content; a new empty list is returned on each call.
            return new List<IContentElement>();
        }

        IContentElement parent;

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        string location;

        public string Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        string type;

        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        string show;

        public string Show
        {
            get
            {
                return show;
            }

            set
            {
                show = value;
            }
        }

        string actuate;

        public string Actuate
        {
            get
            {
                return actuate;
            }

            set
            {
                actuate = value;
            }
        }

        /// <summary>
        /// None means the style:repeat attribute is left out when writing.
        /// </summary>
        Repetition repetition = Repetition.None;

        public Repetition Repetition
        {
            get
            {
                return repetition;
            }

            set
            {
                repetition = value;
            }
        }

        string position;

        public string Position
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
            }
        }

        string filter;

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

        /// <summary>
        /// -1 marks opacity as unset; ToString writes it only when above -1, with a percent sign:
        /// 50 becomes draw:opacity="50%".
        /// </summary>
        int opacity = -1;

        public int Opacity
        {
            get
            {
                return opacity;
            }

            set
            {
                opacity = value;
            }
        }

        string fileName;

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

        byte[] buffer;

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

        /// <summary>
        /// Package path the bytes were read from, preferred over "Pictures/" + fileName as the
        /// written location.
        /// </summary>
        string imagePath = null;

        public BackgroundImage Clone()
        {
            BackgroundImage backgroundImage = new BackgroundImage();

            // The clone gets its own array, so ToString's reference match in the cache does not
            // find the original's entry, and the clone's bytes are stored under a new numbered
            // path.
            if (buffer != null)
            {
                backgroundImage.buffer = new byte[buffer.Length];
                System.Array.Copy(buffer, 0, backgroundImage.buffer, 0, buffer.Length);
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
            backgroundImage.imagePath = imagePath;

            return backgroundImage;
        }

        /// <summary>
        /// Inserts a counter before the extension until the path is free in the cache.
        /// "Pictures/logo.png" tries "Pictures/logo_1.png", then "Pictures/logo_2.png", and so on.
        /// A dot before the last slash is not an extension: "Pictures.v2/logo" gives
        /// "Pictures.v2/logo_1".
        /// </summary>
        private static string GetUniqueLocation(ImageCache imageCache, string location)
        {
            int dot = location.LastIndexOf('.');
            int slash = location.LastIndexOf('/');
            string stem = dot > slash ? location.Substring(0, dot) : location;
            string extension = dot > slash ? location.Substring(dot) : "";
            int counter = 1;
            string candidate;

            do
            {
                candidate = stem + "_" + counter + extension;
                counter++;
            }
            while (imageCache.Images.ContainsKey(candidate));

            return candidate;
        }

        public override string ToString()
        {
            // Calling ToString with bytes present overwrites location and may add an entry to the
            // shared ImageCache, so repeated calls or calls on different instances affect each
            // other.
            if (buffer != null && buffer.Length != 0)
            {
                if (imagePath != null && imagePath.Length > 0)
                {
                    location = imagePath;
                }
                else
                {
                    location = "Pictures/" + fileName;
                }

                location = OdfStyleReader.NormalizeLocation(location);

                ImageCache imageCache = ImageCache.GetInstance();

                // A picture is added to the shared cache only when neither its path nor the same
                // array instance is already there. Otherwise the key of an existing entry holding
                // this same array is reused, so styles sharing one buffer point at one picture in
                // the package. When no entry holds this array, it is added under a free path.
                if (!imageCache.Images.ContainsKey(location) && !imageCache.Images.Values.Contains(buffer))
                {
                    imageCache.Images.Add(location, buffer);
                }
                else
                {
                    bool found = false;

                    // == on arrays compares references, so a different array with equal bytes does
                    // not match and ends up under a numbered path.
                    foreach (string key in imageCache.Images.Keys)
                    {
                        if (buffer == imageCache.Images[key])
                        {
                            location = key;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        location = GetUniqueLocation(imageCache, location);
                        imageCache.Images.Add(location, buffer);
                    }
                }
            }

            // Each attribute is written only when set. String values pass through
            // GetWriterEncodedAttributeValue, while repetition and opacity come from an enum and
            // an int and are written directly.
            string prefix = "";

            if (location != null)
            {
                prefix += " xlink:href=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(location) + "\"";
            }

            if (type != null)
            {
                prefix += " xlink:type=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(type) + "\"";
            }

            if (show != null)
            {
                prefix += " xlink:show=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(show) + "\"";
            }

            if (actuate != null)
            {
                prefix += " xlink:actuate=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(actuate) + "\"";
            }

            if (repetition != Repetition.None)
            {
                prefix += " style:repeat=\"" + OdfTypes.ToString(repetition) + "\"";
            }

            if (position != null)
            {
                prefix += " style:position=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(position) + "\"";
            }

            if (filter != null)
            {
                prefix += " style:filter-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(filter) + "\"";
            }

            if (opacity > -1)
            {
                prefix += " draw:opacity=\"" + opacity.ToString() + "%\"";
            }

            return "<style:background-image" + prefix + "/>";
        }
    }
}
