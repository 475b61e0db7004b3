/*
 * Holds one image fill: the attributes of a draw:fill-image element plus the image bytes it points
 * to. The bytes come from Load, which takes a file path, a stream or an array, or from the
 * internal reader constructor. That constructor's Parse reads the attributes and fetches the bytes
 * from the main document's inputFileTable by the href path. ToString writes the element back, but
 * first, when bytes are present, it settles the href path by registering them in the Images table
 * of SharedObjects.GetInstance(), so it changes Location and that table. Save and GetStream expose
 * the held bytes.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class FillImage
	{
		private String name;
		private String displayName;
		private String location;
		private String type;
		private String show;
		private String actuate;
		private Size width;
		private Size height;
		/// <summary>
		/// Image bytes; null until loaded, or until a parse finds a matching package entry.
		/// ToString checks whether this array is already registered by its identity, not by its
		/// contents.
		/// </summary>
		private Byte[] buffer;
		private String fileName;
		/// <summary>
		/// Package path the bytes were read from during Parse, set only when that lookup returned
		/// bytes; ToString prefers it over a path built from fileName.
		/// </summary>
		private String originalLocation;
		private String filter;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public String DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public String Location
		{
			get { return location; }
			set { location = value; }
		}

		public String Type
		{
			get { return type; }
			set { type = value; }
		}

		public String Show
		{
			get { return show; }
			set { show = value; }
		}

		public String Actuate
		{
			get { return actuate; }
			set { actuate = value; }
		}

		public Size Width
		{
			get { return width; }
			set { width = value; }
		}

		public Size Height
		{
			get { return height; }
			set { height = value; }
		}

		public String Filter
		{
			get { return filter; }
			set { filter = value; }
		}

        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public Byte[] Buffer
        {
            get {return buffer; }
            set {buffer = value;}
        }

		public FillImage()
		{
		}

        public FillImage(String filePath)
        {
            Load(filePath);
        }

        public FillImage(String fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        public FillImage(String fileName, Byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Only the file name without its directory becomes FileName, e.g. "C:\img\a.png" gives
        /// "a.png"; the using block closes the stream even if reading throws.
        /// </summary>
        public void Load(String filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            using (stream)
            {
                Load(fileInfo.Name, stream);
            }
        }

        /// <summary>
        /// Reads stream.Length bytes from the current position, repeating Read until the buffer
        /// is filled or the stream ends. The stream must therefore be seekable.
        /// </summary>
        public void Load(String fileName, Stream stream)
        {
            this.fileName = fileName;

            buffer = new Byte[stream.Length];
            int offset = 0;
            int read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to that array show in
        /// Buffer and in what Save and ToString write.
        /// </summary>
        public void Load(String fileName, Byte[] buffer)
        {
            this.fileName = fileName;
            this.buffer = buffer;
        }

        /// <summary>
        /// Writes nothing and creates no file when there are no bytes; otherwise FileMode.Create
        /// replaces any existing file at the path.
        /// </summary>
        public void Save(String filePath)
        {
            if (buffer != null && buffer.Length > 0)
            {
                FileStream stream = new FileStream(filePath, FileMode.Create);
                using (stream)
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves it open; the caller owns and disposes
        /// it.
        /// </summary>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// The MemoryStream wraps the held array rather than copying it and cannot grow; null means
        /// nothing was loaded, while an empty array gives an empty stream.
        /// </summary>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }

		internal FillImage(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the draw:fill-image start element, because GetAttribute reads the
		/// current element's attributes; missing attributes stay null.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			String elementName = "fill-image";
			String drawNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
			String xlinkNamespace = "http://www.w3.org/1999/xlink";
			String svgNamespace = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

            name = reader.XmlReader.GetAttribute("name", drawNamespace);
            displayName = reader.XmlReader.GetAttribute("display-name", drawNamespace);
            location = reader.XmlReader.GetAttribute("href", xlinkNamespace);
            type = reader.XmlReader.GetAttribute("type", xlinkNamespace);
            show = reader.XmlReader.GetAttribute("show", xlinkNamespace);
            actuate = reader.XmlReader.GetAttribute("actuate", xlinkNamespace);
            filter = reader.XmlReader.GetAttribute("filter-name", drawNamespace);
			
			String widthValue = reader.XmlReader.GetAttribute("width", svgNamespace);
            String heightValue = reader.XmlReader.GetAttribute("height", svgNamespace); 
             
			// An empty or missing size leaves width or height null, and ToString then omits
			// svg:width or svg:height.
			if(widthValue != null && widthValue.Length > 0)
			{
				width = new Size(widthValue);
			}

            if (heightValue != null && heightValue.Length > 0)
			{
				height = new Size(heightValue);
			}

			String temp = location;

			if(temp != null)
			{
				// Package entries are looked up without the leading "./", so "./Pictures/a.png" is
				// looked up as "Pictures/a.png".
				if(temp.StartsWith("./"))
				{
					temp = temp.Substring(2);
				}
                
                buffer = reader.MainDocument.inputFileTable[temp];
				
                // With no slash, LastIndexOf returns -1 and Substring(0) keeps the whole path;
                // "Pictures/a.png" gives "a.png".
                int index = temp.LastIndexOf("/");
                fileName = temp.Substring(index + 1);

                if (buffer != null)
                {
                    originalLocation = temp;
                }
			}

            // Advances until the reader sits on this element's end tag. For an empty element it
            // breaks at once without reading, so the caller resumes right after the fill-image.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == drawNamespace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// The bytes are copied into a new array, while the Size objects are shared by reference.
		/// Because the copy is a different array, ToString finds no registered entry holding it. If
		/// the original already took the path, the clone's bytes are therefore registered again
		/// under another path instead of reusing that entry.
		/// </summary>
		public FillImage Clone()
		{
			FillImage fillImage = new FillImage();

			if(buffer != null)
			{
				fillImage.buffer = new Byte[buffer.Length];
				Array.Copy(buffer, 0, fillImage.buffer, 0, buffer.Length);
			}

            fillImage.name = name;
            fillImage.displayName = displayName;
            fillImage.location = location;
            fillImage.type = type;
            fillImage.show = show;
            fillImage.actuate = actuate;
            fillImage.fileName = fileName;
            fillImage.originalLocation = originalLocation;
            fillImage.filter = filter;

			if(width != null)
			{
				fillImage.width = width;
			}

            if (height != null)
			{
				fillImage.height = height;
			}

			return fillImage;
		}
        
        /// <summary>
        /// Without a name, no element is written and the empty string is returned before any
        /// registration or change to Location.
        /// </summary>
        public override string ToString()
        {
            if (name == null || name.Length == 0)
            {
                return "";
            }

			if(buffer != null && buffer.Length > 0)
			{
				// Example: with no original path and FileName "a.png", the path is
				// "Pictures/a.png", which then goes through Util.ReplaceFileNameEscapeCharacters
				// and is stored back into Location.
				if(originalLocation != null && originalLocation.Length > 0)
				{
					location = originalLocation;
				}
				else
				{
					location = "Pictures/" + this.fileName;
				}

                location = Util.ReplaceFileNameEscapeCharacters(location);
                
                SharedObjects sharedObjects = SharedObjects.GetInstance();

                // The bytes are added only when the path is free and this array is not already
                // stored under any key; Values.Contains compares arrays by reference, not by
                // content.
                if (!sharedObjects.Images.ContainsKey(location) && !sharedObjects.Images.Values.Contains(buffer))
                {
                    sharedObjects.Images.Add(location, buffer);
                }
                else
                {
                    // When the path is taken by a different array and this array is not
                    // registered, no key matches. The bytes are then added under a free path
                    // made by putting a number in front of the file name.
                    bool registered = false;

                    foreach (String key in sharedObjects.Images.Keys)
                    {
                        if (buffer == sharedObjects.Images[key])
                        {
                            location = key;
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

            String attributeCollection = "";

            attributeCollection = attributeCollection + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                attributeCollection = attributeCollection + " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            attributeCollection = attributeCollection + " xlink:href=\"" + (location != null ? Util.EncodeEscapeCharacters(location) : "") + "\"";
            // A missing type is written as "simple", and a missing location as an empty href.
            attributeCollection = attributeCollection + " xlink:type=\"" + (type != null ? Util.EncodeEscapeCharacters(type) : "simple") + "\"";

            if (show != null)
            {
                attributeCollection = attributeCollection + " xlink:show=\"" + Util.EncodeEscapeCharacters(show) + "\"";
            }

            if (actuate != null)
            {
                attributeCollection = attributeCollection + " xlink:actuate=\"" + Util.EncodeEscapeCharacters(actuate) + "\"";
            }

            if (width != null)
            {
                // Width and height are written with their own ToString through string
                // concatenation, without escaping.
                attributeCollection = attributeCollection + " svg:width=\"" + width + "\"";
            }

            if (height != null)
            {
                attributeCollection = attributeCollection + " svg:height=\"" + height + "\"";
            }

            if (filter != null)
            {
                attributeCollection = attributeCollection + " draw:filter-name=\"" + Util.EncodeEscapeCharacters(filter) + "\"";
            }

            // The element is always self-closing, e.g. <draw:fill-image draw:name="n"
            // xlink:href="Pictures/a.png" xlink:type="simple"/>.
            return "<draw:fill-image" + attributeCollection + "/>";
        }
	}
}
