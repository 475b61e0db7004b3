using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies a picture element of a VML shape.
    /// </summary>
    public class Image : IVmlElement, IContentElement, IShapeElement, IGroupElement, IPicture
	{           
		private string alternativeImageReference;
        private bool bilevel;
        private string brightness;
        private string chromaKey;
        private string bottomCrop;        
		private string leftCrop;
        private string rightCrop;
        private string topCrop;
        private bool detectMouseClick;
        private string embossedColor;
        private string intensity;
        private string gammaCorrection;
        private bool grayscale;
        private string hyperlinkTargetRelationshipID;
        private string id;
        private string movieReference;
        private string embeddedObjectID;
        private string blackRecoloringColor;
        private string source;        
        private string title;
        private byte[] buffer;
		private string fileName;
		private byte[] imagePartBuffer;
		private string imagePartFileName;
		private byte[] alternativeImageBuffer;
		private string alternativeImageFileName;
						
        /// <summary>
        /// Initializes a new instance of the Image class.
        /// </summary>
		public Image()
        {
        }

        internal Image(InternalXmlReader reader)
        {
            Parse(reader);
        }

		/// <summary>
		/// Initializes a new instance of the Image class.
		/// </summary>
		/// <param name="filePath">The image file path.</param>
		public Image(string filePath)
		{
			Load(filePath);
		}

		/// <summary>
		/// Initializes a new instance of the Image class.
		/// </summary>
		/// <param name="fileName">The image file name.</param>
		/// <param name="stream">The image stream.</param>
		public Image(string fileName, System.IO.Stream stream)
		{
			Load(fileName, stream);
		}

		/// <summary>
		/// Initializes a new instance of the Image class.
		/// </summary>
		/// <param name="fileName">The image file name.</param>
		/// <param name="buffer">The image buffer.</param>
		public Image(string fileName, byte[] buffer)
		{
			Load(fileName, buffer);
		}

		/// <summary>
		/// Loads image from a file.
		/// </summary>
		/// <param name="filePath">The image file path.</param>
		public void Load(string filePath)
		{
			// Only the name part of the path is kept as the file name. For example,
			// C:\pics\logo.png is stored as logo.png and later written as media/logo.png.
			System.IO.FileInfo file = new System.IO.FileInfo(filePath);

			using(System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{	
				Load(file.Name, fileStream);
			}
		}

		/// <summary>
		/// Loads image from a file.
		/// </summary>
		/// <param name="fileName">The image file name.</param>
		/// <param name="stream">The image stream.</param>
		public void Load(string fileName, System.IO.Stream stream)
		{
			this.fileName = fileName;

			// The buffer is sized from Length, so the stream must be seekable. Read is repeated
			// until the buffer is full or the stream ends.
			buffer = new byte[stream.Length];
			int offset = 0, read;
			while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
			{
				offset += read;
			}
		}

		/// <summary>
		/// Loads image from a file.
		/// </summary>
		/// <param name="fileName">The image file name.</param>
		/// <param name="buffer">The image buffer.</param>
		public void Load(string fileName, byte[] buffer)
		{
			this.fileName = fileName;
			// The caller's array is stored without copying, so later changes to it show up in this
			// image.
			this.buffer = buffer;
		}

		/// <summary>
		/// Saves image to a file. Does not overwrite existing files.
		/// </summary>
		/// <param name="filePath">The destination file path.</param>
		public void Save(string filePath)
		{
			Save(filePath, false);
		}

		/// <summary>
		/// Saves image to a file.
		/// </summary>
		/// <param name="filePath">The destination file path.</param>
		/// <param name="overwrite">Defines if the file can overwrite an existing file (default is false).</param>
		public void Save(string filePath, bool overwrite)
		{
			// A null or empty buffer writes nothing and creates no file.
			if(buffer != null && buffer.Length > 0)
			{
				// CreateNew throws if the file exists. Create truncates an existing file.
				System.IO.FileMode mode = System.IO.FileMode.CreateNew;

				if(overwrite)
				{
					mode = System.IO.FileMode.Create;
				}

				using(System.IO.FileStream fileStream = new System.IO.FileStream(filePath, mode, System.IO.FileAccess.Write))
				{
					fileStream.Write(buffer, 0, buffer.Length);
				}
			}
		}

		/// <summary>
		/// Save image to a stream.
		/// </summary>
		/// <param name="stream">The destination stream.</param>
		public void Save(System.IO.Stream stream)
		{
			if(buffer != null && buffer.Length > 0)
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// Gets the image stream.
		/// </summary>
		/// <returns>The image stream.</returns>
		public System.IO.Stream GetStream()
		{
			// Each call wraps the same array in a new stream, so writes through the stream change
			// this image's buffer.
			if(buffer != null)
			{
				return new System.IO.MemoryStream(buffer);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the imagedata attributes, then resolves relationship IDs into picture bytes taken
		/// from the loaded package, and finally advances the reader to the element's end.
		/// </summary>
		private void Parse(InternalXmlReader reader)
        {
            string element = "imagedata";

            alternativeImageReference = reader.XmlReader.GetAttribute("althref", "urn:schemas-microsoft-com:office:office");
            brightness = reader.XmlReader.GetAttribute("blacklevel");
            chromaKey = reader.XmlReader.GetAttribute("chromakey");
            bottomCrop = reader.XmlReader.GetAttribute("cropbottom");
            leftCrop = reader.XmlReader.GetAttribute("cropleft");
            rightCrop = reader.XmlReader.GetAttribute("cropright");
            topCrop = reader.XmlReader.GetAttribute("croptop");            
            embossedColor = reader.XmlReader.GetAttribute("embosscolor");
            intensity = reader.XmlReader.GetAttribute("gain");
            gammaCorrection = reader.XmlReader.GetAttribute("gamma");            
            hyperlinkTargetRelationshipID = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
            reader.XmlReader.GetAttribute("href", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            id = reader.XmlReader.GetAttribute("id");
            movieReference = reader.XmlReader.GetAttribute("movie", "urn:schemas-microsoft-com:office:office");
            embeddedObjectID = reader.XmlReader.GetAttribute("oleid", "urn:schemas-microsoft-com:office:office");
            blackRecoloringColor = reader.XmlReader.GetAttribute("recolortarget");
            source = reader.XmlReader.GetAttribute("src");
            title = reader.XmlReader.GetAttribute("title", "urn:schemas-microsoft-com:office:office");

            // The r:id and o:relid attributes are mutually exclusive in the handling below. When
            // r:id is present, relid is ignored even if it is also set.
            string resid = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			string relid = reader.XmlReader.GetAttribute("relid", "urn:schemas-microsoft-com:office:office");
			string pict = reader.XmlReader.GetAttribute("pict", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            
			string bilev = reader.XmlReader.GetAttribute("bilevel");
            string detectMouse = reader.XmlReader.GetAttribute("detectmouseclick", "urn:schemas-microsoft-com:office:office");            
            string gray = reader.XmlReader.GetAttribute("grayscale");

            if (bilev != null && bilev.Length > 0)
            {
                bilevel = VmlEnumUtil.ParseTrueFalse(bilev);
            }
            
            if (detectMouse != null && detectMouse.Length > 0)
            {
                detectMouseClick = VmlEnumUtil.ParseTrueFalse(detectMouse);
            }

            if (gray != null && gray.Length > 0)
            {
                grayscale = VmlEnumUtil.ParseTrueFalse(gray);
            }

			// The package input table comes from a shared instance, so parsing depends on a
			// document having been loaded into it.
			SharedOfficeDocument officeDocument = SharedOfficeDocument.GetInstance();

			if(resid != null && reader.Relationship != null)
			{
				RelationshipItem resourceRelationship = reader.Relationship.Items[resid];
				
				if(resourceRelationship != null)
				{
					string resTarget = resourceRelationship.Target;
					// Leading and trailing dots and slashes are stripped so the target can be
					// joined to the main folder. For example, "../media/image1.png" becomes
					// "media/image1.png" and is looked up as mainDocumentFolderName +
					// "/media/image1.png".
					resTarget = resTarget.Trim(new char[]{'.'});
					resTarget = resTarget.Trim(new char[]{'/'});
					buffer = officeDocument.OfficeDocument.inputFileTable[officeDocument.OfficeDocument.mainDocumentFolderName + "/" + resTarget];
				
					// The path without the folder prefix is the fallback lookup. The relid and
					// pict branches have no such fallback.
					if(buffer == null)
					{
						buffer = officeDocument.OfficeDocument.inputFileTable[resTarget];
					}

					// The file name is taken from the untrimmed target after the last slash, so
					// "../media/image1.png" gives "image1.png". A target with no slash gives the
					// whole string.
					int index = resourceRelationship.Target.LastIndexOf("/");
					fileName = resourceRelationship.Target.Substring(index + 1);	
				}
			}
			else if(relid != null && reader.Relationship != null)
			{
				RelationshipItem resourceRelationship = reader.Relationship.Items[relid];
				
				if(resourceRelationship != null)
				{
					string resTarget = resourceRelationship.Target;
					resTarget = resTarget.Trim(new char[]{'.'});
					resTarget = resTarget.Trim(new char[]{'/'});
					imagePartBuffer = officeDocument.OfficeDocument.inputFileTable[officeDocument.OfficeDocument.mainDocumentFolderName + "/" + resTarget];

					int index = resourceRelationship.Target.LastIndexOf("/");
					imagePartFileName = resourceRelationship.Target.Substring(index + 1);	
				}
			}

			// When r:pict resolves, its picture is kept as the alternative image, separate from the
			// buffer and file name set from r:id.
			if(pict != null && reader.Relationship != null)
			{
				RelationshipItem pictRelationship = reader.Relationship.Items[pict];
				
				if(pictRelationship != null)
				{
					string resTarget = pictRelationship.Target;
					resTarget = resTarget.Trim(new char[]{'.'});
					resTarget = resTarget.Trim(new char[]{'/'});
					alternativeImageBuffer = officeDocument.OfficeDocument.inputFileTable[officeDocument.OfficeDocument.mainDocumentFolderName + "/" + resTarget];
					
					int index = pictRelationship.Target.LastIndexOf("/");
					alternativeImageFileName = pictRelationship.Target.Substring(index + 1);	
				}
			}			

			// The loop ends on the VML imagedata end tag or on a self-closing imagedata element.
			while (true)
			{
            	if (reader.XmlReader.LocalName == element &&
                	reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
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
        /// Gets all content elements.
        /// </summary>
        /// <returns>The list of content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new Image that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Image that is a copy of this instance. </returns>              
		public Image Clone()
		{
			// Byte buffers are copied element by element, so the clone owns its own image data.
			Image image = new Image();
			image.alternativeImageFileName = alternativeImageFileName;
			image.alternativeImageReference = alternativeImageReference;
			image.bilevel = bilevel;
			image.blackRecoloringColor = blackRecoloringColor;
			image.bottomCrop = bottomCrop;
			image.brightness = brightness;
			image.chromaKey = chromaKey;
			image.detectMouseClick = detectMouseClick;
			image.embeddedObjectID = embeddedObjectID;
			image.embossedColor = embossedColor;
			image.gammaCorrection = gammaCorrection;
			image.grayscale = grayscale;
			image.hyperlinkTargetRelationshipID = hyperlinkTargetRelationshipID;
			image.id = id;
	
			if(buffer != null)
			{
				image.buffer = new byte[buffer.Length];
				Array.Copy(buffer, 0, image.buffer, 0, buffer.Length);
			}
			
			if(imagePartBuffer != null)
			{
				image.imagePartBuffer = new byte[imagePartBuffer.Length];
				Array.Copy(imagePartBuffer, 0, image.imagePartBuffer, 0, imagePartBuffer.Length);
			}

			if(alternativeImageBuffer != null)
			{
				image.alternativeImageBuffer = new byte[alternativeImageBuffer.Length];
				Array.Copy(alternativeImageBuffer, 0, image.alternativeImageBuffer, 0, alternativeImageBuffer.Length);
			}

			image.fileName = fileName;
			image.imagePartFileName = imagePartFileName;
			image.intensity = intensity;
			image.leftCrop = leftCrop;
			image.movieReference = movieReference;
			image.rightCrop = rightCrop;
			image.source = source;
			image.title = title;
			image.topCrop = topCrop;

			return image;        	
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

        /// <summary>
        /// Returns the XML representation of the current Image instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
         	// The local source holds the new relationship ID for r:id, while this.source is the
         	// src attribute written further down. These two must not be confused.
         	string source = null;
			string secondarySource = null;
			string pictSource = null;

			// Each non-empty buffer is registered as an image part under "media/<name>". Its
			// relationship ID is "rId" followed by a hash of that path, so equal names give equal
			// IDs.
			if(buffer != null && buffer.Length > 0)
			{
				string fileName = "media/" + this.fileName;
				fileName = Util.ReplaceFileNameEscapeCharacters(fileName);
				SharedObjects officeDocument = SharedObjects.GetInstance();
				RelationshipItem itemRelationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", fileName);
				itemRelationship.ID = "rId" + Util.MD5(fileName);
				source = officeDocument.AddImage(itemRelationship, buffer);
			}

			// Image part bytes are written back as o:relid, which matches the attribute they were
			// read from.
			if(imagePartBuffer != null && imagePartBuffer.Length > 0)
			{
				string fileName = "media/" + imagePartFileName;
				fileName = Util.ReplaceFileNameEscapeCharacters(fileName);
				SharedObjects officeDocument = SharedObjects.GetInstance();
				RelationshipItem slideMasterRelationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", fileName);
				slideMasterRelationship.ID = "rId" + Util.MD5(fileName);
				secondarySource = officeDocument.AddImage(slideMasterRelationship, imagePartBuffer);
			}
			
			// Alternative image bytes are written as r:pict.
			if(alternativeImageBuffer != null && alternativeImageBuffer.Length > 0)
			{
				string fileName = "media/" + alternativeImageFileName;
				fileName = Util.ReplaceFileNameEscapeCharacters(fileName);
				SharedObjects officeDocument = SharedObjects.GetInstance();
				RelationshipItem slideMasterRelationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", fileName);
				slideMasterRelationship.ID = "rId" + Util.MD5(fileName);
				pictSource = officeDocument.AddImage(slideMasterRelationship, alternativeImageBuffer);
			}

            string xml = "";

            if (alternativeImageReference != null)
            {
                xml += " o:althref=\"" + Util.EncodeEscapeCharacters(alternativeImageReference) + "\"";
            }

			if(bilevel)
			{
				xml += " bilevel=\"t\"";
			}            

            if (brightness != null)
            {
                xml += " blacklevel=\"" + Util.EncodeEscapeCharacters(brightness) + "\"";
            }

            if (chromaKey != null)
			{
                xml += " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
			}

            if (bottomCrop != null)
            {
                xml += " cropbottom=\"" + Util.EncodeEscapeCharacters(bottomCrop) + "\"";
            }

			if(leftCrop != null)
			{
				xml += " cropleft=\"" + Util.EncodeEscapeCharacters(leftCrop) + "\"";
			}

			if(rightCrop != null)
			{
				xml += " cropright=\"" + Util.EncodeEscapeCharacters(rightCrop) + "\"";
			}

			if(topCrop != null)
			{
				xml += " croptop=\"" + Util.EncodeEscapeCharacters(topCrop) + "\"";
			}                      

			if(detectMouseClick)
			{
				xml += " o:detectmouseclick=\"t\"";
			}

            if (embossedColor != null)
            {
                xml += " embosscolor=\"" + Util.EncodeEscapeCharacters(embossedColor) + "\"";
            }

            if (intensity != null)
            {
                xml += " gain=\"" + Util.EncodeEscapeCharacters(intensity) + "\"";
            }

            if (gammaCorrection != null)
            {
                xml += " gamma=\"" + Util.EncodeEscapeCharacters(gammaCorrection) + "\"";
            }

			if(grayscale)
			{
				xml += " grayscale=\"t\"";
			}

            if (hyperlinkTargetRelationshipID != null)
            {
                xml += " o:href=\"" + Util.EncodeEscapeCharacters(hyperlinkTargetRelationshipID) + "\"";
            }

            if (id != null)
            {
                xml += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

			// r:id is only emitted when buffer holds bytes. A buffer that is null or empty leaves
			// the picture without a relationship.
			if(source != null)
			{
				xml += " r:id=\"" + Util.EncodeEscapeCharacters(source) + "\"";
			}

            if (movieReference != null)
			{
                xml += " o:movie=\"" + Util.EncodeEscapeCharacters(movieReference) + "\"";
			}

            if (embeddedObjectID != null)
            {
                xml += " o:oleid=\"" + Util.EncodeEscapeCharacters(embeddedObjectID) + "\"";
            }

			if(pictSource != null)
			{
				xml += " r:pict=\"" + Util.EncodeEscapeCharacters(pictSource) + "\"";
			}

			if(blackRecoloringColor != null)
			{
				xml += " recolortarget=\"" + Util.EncodeEscapeCharacters(blackRecoloringColor) + "\"";
			}

			if(secondarySource != null)
			{
				xml += " o:relid=\"" + Util.EncodeEscapeCharacters(secondarySource) + "\"";
			}

			if(this.source != null)
			{
				xml += " src=\"" + Util.EncodeEscapeCharacters(this.source) + "\"";
			}

            if (title != null)
            {
                xml += " o:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            return "<v:imagedata" + xml + "/>";
        }

        /// <summary>
        /// Specifies a link address to be used when the image is not available. When graphics are downloaded to a drive
        /// from a source on the Internet and the link to the source is broken, Microsoft Office programs can use the graphic at this address.
        /// </summary>
        public string AlternativeImageReference
        {
            get
            {
                return alternativeImageReference;
            }

            set
            {
                alternativeImageReference = value;
            }
        }

        /// <summary>
        /// Specifies whether to use 2-color compression on the image to reduce its size with little 
        /// loss of visual quality. The application determines the threshold for what is considered black.
        /// </summary>
        public bool Bilevel
        {
            get
            {
                return bilevel;
            }

            set
            {
                bilevel = value;
            }
        }

        /// <summary>
        /// Specifies the color used to adjust black in the image.
        /// </summary>
        public string Brightness
        {
            get
            {
                return brightness;
            }

            set
            {
                brightness = value;
            }
        }

        /// <summary>
        /// Specifies a color that is to be made transparent.
        /// </summary>
        public string ChromaKey
        {
            get
            {
                return chromaKey;
            }

            set
            {
                chromaKey = value;
            }
        }

        /// <summary>
        /// Specifies how much of the image is cropped from the bottom. The default cropping is 0.
        /// </summary>
        public string BottomCrop
        {
            get
            {
                return bottomCrop;
            }

            set
            {
                bottomCrop = value;
            }
        }

		/// <summary>
		/// Specifies how much of the image is cropped from the left. The default cropping is 0.
		/// </summary>
		public string LeftCrop
		{
			get
			{
				return leftCrop;
			}

			set
			{
				leftCrop = value;
			}
		}

		/// <summary>
		/// Specifies how much of the image is cropped from the right. The default cropping is 0.
		/// </summary>
		public string RightCrop
		{
			get
			{
				return rightCrop;
			}

			set
			{
				rightCrop = value;
			}
		}

		/// <summary>
		/// Specifies how much of the image is cropped from the top. The default cropping is 0.
		/// </summary>
		public string TopCrop
		{
			get
			{
				return topCrop;
			}

			set
			{
				topCrop = value;
			}
		}

		/// <summary>
		/// Specifies that the image is to be displayed when a mouse click is detected on the displayed image.
		/// </summary>
		public bool DetectMouseClick
		{
			get
			{
				return detectMouseClick;
			}

			set
			{
				detectMouseClick = value;
			}
		}

        /// <summary>
        /// Specifies the color to use when the "Emboss" method of displaying the image is used.
        /// </summary>
        public string EmbossedColor
        {
            get
            {
                return embossedColor;
            }

            set
            {
                embossedColor = value;
            }
        }

        /// <summary>
        /// Specifies the amount of light displayed in the image
        /// </summary>
        public string Intensity
        {
            get
            {
                return intensity;
            }

            set
            {
                intensity = value;
            }
        }

        /// <summary>
        /// Specifies the gamma value for the picture.
        /// </summary>
        public string GammaCorrection
        {
            get
            {
                return gammaCorrection;
            }

            set
            {
                gammaCorrection = value;
            }
        }

		/// <summary>
		/// Specifies that the image data is to be displayed as grayscale.
        /// The application determines how to approximate grayscale by using color luminance.
        /// The original color data is retained.
		/// </summary>
		public bool Grayscale
		{
			get
			{
				return grayscale;
			}

			set
			{
				grayscale = value;
			}
		}

        /// <summary>
        /// Specifies a relationship ID that points to another part in this package that specifies the linked position.
        /// </summary>
        public string HyperlinkTargetRelationshipID
        {
            get
            {
                return hyperlinkTargetRelationshipID;
            }

            set
            {
                hyperlinkTargetRelationshipID = value;
            }
        }

        /// <summary>
        /// Specifies a unique identifier used to identify the background of the documents.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Specifies a relationship ID that references some external media
        /// that is to be shown when this shape is activated.
        /// </summary>
        public string MovieReference
        {
            get
            {
                return movieReference;
            }

            set
            {
                movieReference = value;
            }
        }

        /// <summary>
        /// For an OLE object specifies the object ID (if specified).
        /// </summary>
        public string EmbeddedObjectID
        {
            get
            {
                return embeddedObjectID;
            }

            set
            {
                embeddedObjectID = value;
            }
        }

        /// <summary>
        /// Specifies the color that is converted into black when the "blacken" method of displaying the image is used.
        /// </summary>
        public string BlackRecoloringColor
        {
            get
            {
                return blackRecoloringColor;
            }

            set
            {
                blackRecoloringColor = value;
            }
        }

        /// <summary>
        /// Specifies the relationship ID to the image.
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }

            set
            {
                source = value;
            }
        }

        /// <summary>
        /// Specifies the title for associated image data.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }
        
        /// <summary>
        /// Gets the file name of the image.
        /// </summary>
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
        
        /// <summary>
        /// Gets the image buffer.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return buffer;
            }

            // Setting a new buffer does not change FileName, which names the media part on output,
            // so both should be set together.
            set
            {
                buffer = value;
            }
        }      
    }
}
