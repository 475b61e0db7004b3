/*
 * Holds an image fill's link attributes and raw bytes, loaded from a file, stream, byte array or
 * an OpenDocument reader, and writes it back as a draw:frame element. A reader-built instance
 * looks its bytes up in the reader's package by the href with any leading "./" removed. ToString
 * registers non-empty bytes in the shared ImageStorage.ImageBag and rewrites the location field to
 * the key they are stored under, so the href it emits names the bag entry. Save and GetStream only
 * expose the bytes and do not touch the bag.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Odf.Styles
{
	public class FillImage
	{
		private string name;
		private string displayName;
		private string location;
		private string type;
		private string show;
		private string actuate;
		private Size width;
		private Size height;
		/// <summary>
		/// Image bytes; null until loaded or found in the package, and Save and ToString treat null
		/// and empty alike.
		/// </summary>
		private byte[] buffer;
		private string fileName;
		/// <summary>
		/// Package path the bytes were found under when read from a document; ToString prefers it
		/// over a Pictures/ path built from fileName.
		/// </summary>
		private string isoFilter;
		private string filter;

		public FillImage()
		{
		}

		public FillImage(string filePath)
		{
			Load(filePath);
		}

		public FillImage(string fileName, Stream stream)
		{
			Load(fileName, stream);
		}

		public FillImage(string fileName, byte[] buffer)
		{
			Load(fileName, buffer);
		}

		/// <summary>
		/// Only the name part of the path is kept as fileName, for example "C:\img\logo.png" gives
		/// "logo.png".
		/// </summary>
		public void Load(string filePath)
		{
			FileInfo fi = new FileInfo(filePath);

			using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Load(fi.Name, fs);
			}
		}

		/// <summary>
		/// The buffer is sized from stream.Length, so the stream must support Length.
		/// </summary>
		public void Load(string fileName, Stream stream)
		{
            this.fileName = fileName;
			buffer = new byte[stream.Length];

			stream.Read(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// The caller's array is kept by reference, so later changes to it show in this image and
		/// in what ToString registers.
		/// </summary>
		public void Load(string fileName, byte[] buffer)
		{
			this.fileName = fileName;
			this.buffer = buffer;
		}

		/// <summary>
		/// With a null or empty buffer no file is created or truncated; otherwise FileMode.Create
		/// overwrites an existing file.
		/// </summary>
		public void Save(string filePath)
		{
			if (buffer != null && buffer.Length > 0)
			{
				using (FileStream fs = new FileStream(filePath, FileMode.Create))
				{
					fs.Write(buffer, 0, buffer.Length);
				}
			}
		}

		public void Save(Stream stream)
		{
			if (buffer != null && buffer.Length > 0)
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// The MemoryStream wraps the same array, so writes through it change this image's bytes;
		/// an empty buffer gives an empty stream.
		/// </summary>
		public Stream GetStream()
		{
			if (buffer != null)
			{
				return new MemoryStream(buffer);
			}

			return null;
		}

		internal FillImage(ReaderWrapper reader)
		{
			Load(reader);
		}

		/// <summary>
		/// Reads attributes of the reader's current element; a missing or empty svg width or height
		/// leaves that Size null, so ToString omits it.
		/// </summary>
		private void Load(ReaderWrapper reader)
		{
            name = reader.reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			this.location = reader.reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
			type = reader.reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
			show = reader.reader.GetAttribute("show", "http://www.w3.org/1999/xlink");
			actuate = reader.reader.GetAttribute("actuate", "http://www.w3.org/1999/xlink");
            filter = reader.reader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			string width = reader.reader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string height = reader.reader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			if (width != null && width.Length > 0)
			{
				this.width = new Size(width);
			}

			if (height != null && height.Length > 0)
			{
				this.height = new Size(height);
			}

            // Works on a copy so the stored location keeps its "./" prefix while the package
            // lookup uses the trimmed key, for example "./Pictures/a.png" looks up
            // "Pictures/a.png".
            string location = this.location;

            if (location != null)
            {
                if (location.StartsWith("./"))
                {
                    location = location.Substring(2);
                }

                buffer = reader.package.images[location];

                // With no "/" LastIndexOf gives -1, so pos + 1 is 0 and the whole location becomes
                // fileName.
                int pos = location.LastIndexOf("/");
                fileName = location.Substring(pos + 1);

                if (buffer != null)
                {
                    isoFilter = location;
                }
            }

			// Leaves the reader on the closing draw:frame tag or on a self-closing draw:frame,
			// skipping any child content without keeping it; if the current element already is an
			// empty draw:frame the loop does not run.
			while (!(reader.reader.LocalName == "frame" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
			{
                reader.reader.Read();
            }
        }

		/// <summary>
		/// The bytes are copied into a new array, so the copy's ToString finds no reference match
		/// in the image bag and, when the original is already registered, stores them under a
		/// numbered key.
		/// </summary>
		public FillImage Clone()
		{
			FillImage copy = new FillImage();
			copy.name = name;
			copy.displayName = displayName;
			copy.location = location;
			copy.type = type;
			copy.show = show;
			copy.actuate = actuate;
			copy.fileName = fileName;
			copy.isoFilter = isoFilter;
			copy.filter = filter;

			if (width != null)
			{
				copy.width = width;
			}
			if (height != null)
			{
				copy.height = height;
			}

			if (buffer != null)
			{
				copy.buffer = new byte[buffer.Length];
				Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
			}

			return copy;
		}

		/// <summary>
		/// Has a side effect: with non-empty bytes the location field, and so the Location
		/// property, is replaced by the key the bytes end up under in the shared bag.
		/// </summary>
		public override string ToString()
		{
			if (buffer != null && buffer.Length > 0)
			{
				string relativePath = isoFilter;

				if (relativePath != null && relativePath.Length > 0)
				{
                    location = relativePath;
				}
				else
				{
					location = "Pictures/" + fileName;
				}
				
                location = Util.ConvertToHex(location);

                ImageStorage.ImageBag imageBag = ImageStorage.ImageBag.GetInstance();
                // Locking the shared dictionary keeps the lookup, the numbering and the Add of one
                // call from interleaving with another thread's.
                lock (imageBag.images)
                {
                    if (!imageBag.images.ContainsKey(location) && !imageBag.images.Values.Contains(buffer))
                    {
                        imageBag.images.Add(location, buffer);
                    }
                    else
                    {
                        // When the key exists but this array is not in the bag, no value matches
                        // and the array is stored under a numbered variant of the computed location.
                        bool found = false;

                        // byte[] compares by reference, so only the very same array counts as
                        // already stored, never an equal copy.
                        foreach (string key in imageBag.images.Keys)
                        {
                            if (buffer == imageBag.images[key])
                            {
                                location = key;
                                found = true;

                                break;
                            }
                        }

                        if (!found)
                        {
                            // A dot before the last "/" belongs to a folder name, so the suffix
                            // goes at the end, for example "Pictures/a.png" becomes
                            // "Pictures/a_1.png" and "Pictures/a" becomes "Pictures/a_1".
                            int dot = location.LastIndexOf('.');
                            if (dot <= location.LastIndexOf('/'))
                            {
                                dot = location.Length;
                            }
                            string stem = location.Substring(0, dot);
                            string extension = location.Substring(dot);
                            int index = 1;

                            while (imageBag.images.ContainsKey(stem + "_" + index + extension))
                            {
                                index++;
                            }

                            location = stem + "_" + index + extension;
                            imageBag.images.Add(location, buffer);
                        }
                    }
                }
            }

			// Each attribute is written only when its field is non-null; text values are passed
			// through Util.EncodeToXml, while width and height use Size.ToString as is.
			string s = "";

			if (name != null)
			{
				s += " draw:name=\"" + Util.EncodeToXml(name) + "\"";
			}
			if (displayName != null)
			{
				s += " draw:display-name=\"" + Util.EncodeToXml(displayName) + "\"";
			}
			if (location != null)
			{
				s += " xlink:href=\"" + Util.EncodeToXml(location) + "\"";
			}
			if (type != null)
			{
				s += " xlink:type=\"" + Util.EncodeToXml(type) + "\"";
			}
			if (show != null)
			{
				s += " xlink:show=\"" + Util.EncodeToXml(show) + "\"";
			}
			if (actuate != null)
			{
				s += " xlink:actuate=\"" + Util.EncodeToXml(actuate) + "\"";
			}
			if (width != null)
			{
				s += " svg:width=\"" + (width == null ? "" : width.ToString()) + "\"";
			}
			if (height != null)
			{
				s += " svg:height=\"" + (height == null ? "" : height.ToString()) + "\"";
			}
			if (filter != null)
			{
				s += " draw:filter-name=\"" + Util.EncodeToXml(filter) + "\"";
			}

			return "<draw:frame" + s + "></draw:frame>";
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}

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

		public Size Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public Size Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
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
