using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
	/// <summary>
	/// Represents an ole object.
	/// </summary>
	public class OleObject : GraphicObject
	{
		private OleObjectEmbedded embedded;
		private OleObjectLinked linked;
		private Unit imageHeight;
		private Unit imageWidth;
		private string name;
		private string progID;
		private bool showAsIcon;
        private string shapeId;
        private byte[] buffer;
        private string fileName;
        private RelationshipItem packageRelationship;

        /// <summary>
        /// Initializes a new instance of the <see cref="OleObject"/> class.
        /// </summary>
		public OleObject()
		{	
		}

        internal OleObject(InternalXmlReader reader)
        {   
            Read(reader);
        }

        /// <summary>
        /// Loads an OLE object from a file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Load(string filePath)
        {
            // Only the name part of the path is kept, for example "C:\a\b.bin" gives "b.bin".
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, fileStream);
            }
        }

        /// <summary>
        /// Loads an OLE object from a stream.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="stream">Stream that contains the OLE object.</param>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            // Reads the bytes from the current position to the end, repeating Read until the buffer
            // is full or the stream ends. The stream must be seekable.
            buffer = new byte[stream.Length - stream.Position];
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Loads an OLE object from a buffer.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="buffer">Buffer that contains the OLE object.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            // The caller's array is stored without copying, so later changes to it show up in this
            // object.
            this.buffer = buffer;
        }

        /// <summary>
        /// Saves an OLE object to a file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Saves an OLE object to a file, if overwrite is false then an exception is thrown in case the file already exists.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="overwrite">True to overwrite, false not override.</param>
        public void Save(string filePath, bool overwrite)
        {
            // A null or empty buffer writes nothing and creates no file.
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew throws when the file already exists; Create overwrites the file.
                FileMode mode = FileMode.CreateNew;
				
                if (overwrite)
				{
					mode = FileMode.Create;
				}

                using (FileStream fileStream = new FileStream(filePath, mode, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Saves an OLE object to a stream.
        /// </summary>
        /// <param name="stream">Stream to save the OLE  object.</param>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Returns the MemoryStream that contains the OLE object.
        /// </summary>
        /// <returns>Memory stream.</returns>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                // The stream wraps the internal array without copying it, so writes through the
                // stream change the buffer.
                return new MemoryStream(buffer);
            }

            // Returns null when no payload has been loaded or read.
            return null;
        }

        private void Read(InternalXmlReader reader)
        {
            // The local name of the element this reader is parsing; it is compared when the loop
            // looks for the end of the element.
            string name = @"oleObj";

            this.name = reader.XmlReader.GetAttribute("name"); 
            progID = reader.XmlReader.GetAttribute("progId"); 
            shapeId = reader.XmlReader.GetAttribute("spid"); 
            string height = reader.XmlReader.GetAttribute("imgH"); 
            string width = reader.XmlReader.GetAttribute("imgW"); 
            string showIcon = reader.XmlReader.GetAttribute("showAsIcon"); 
            string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            if (height != null && height.Length > 0)
            {
                imageHeight = new Unit(height); 
            }
            if (width != null && width.Length > 0)
            {
                imageWidth = new Unit(width); 
            }

            if (showIcon != null && showIcon.Length > 0)
            {
                showAsIcon = Independentsoft.Office.Util.ParseBoolean(showIcon); 
            }

            if (id != null && reader.Relationship != null)
            {
                // The relationship id comes from the r:id attribute in the officeDocument
                // relationships namespace. The payload is taken from the package only when that id
                // resolves to a relationship.
                packageRelationship = reader.Relationship.Items[id];

                if (packageRelationship != null)
                {
                    string target = packageRelationship.Target;
                    // Leading dots and slashes are trimmed so that a relative target like
                    // "../embeddings/x.bin" becomes "embeddings/x.bin". That trimmed path is then
                    // joined under the package's relative path to form the data key.
                    target = target.Trim('.');
                    target = target.Trim('/');

                    OfficeDocument fileManager = SharedOfficeDocument.GetInstance().OfficeDocument;
                    buffer = fileManager.inputFileTable[fileManager.mainDocumentFolderName + "/" + target];

                    // The file name is the part after the last slash of the untrimmed target. A
                    // target with no slash gives LastIndexOf -1, so the whole target is used.
                    int pos = packageRelationship.Target.LastIndexOf("/");
                    fileName = packageRelationship.Target.Substring(pos + 1);
                }
            }

            while (true)
            {	
                // The reader has not been advanced yet, so the first pass still sits on the oleObj
                // element itself and only later passes reach its children.
                if (reader.XmlReader.LocalName == "embed" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    embedded = new OleObjectEmbedded(reader);
                }
                else if (reader.XmlReader.LocalName == "link" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    linked = new OleObjectLinked(reader);
                }

                // Stops on the closing oleObj tag, or on an empty oleObj start tag, which has no
                // end tag to wait for. Child elements other than embed and link are skipped.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                // The loop runs until it sees the end of oleObj, so markup that stops before that
                // end tag ends in whatever XmlReader does when the input runs out.
                reader.XmlReader.Read(); 
            }  
        }

        /// <summary>
        /// Returns a list of internal objects in the object.
        /// </summary>
        /// <returns>A list of objects.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // An OLE object has no nested content elements, so the list is always empty.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of the OLE object.
        /// </summary>
        /// <returns>Returns newly created OleObject object.</returns>
        public OleObject Clone()
        {
            // The package relationship is not copied, so a clone without a buffer writes no r:id.
            OleObject clone = new OleObject();

            if (embedded != null)
            {
                clone.embedded = embedded.Clone();
            }

            if (linked != null)
            {
                clone.linked = linked.Clone();
            }

            if (imageHeight != null)
            {
                clone.imageHeight = imageHeight.Clone();
            }

            if (imageWidth != null)
            {
                clone.imageWidth = imageWidth.Clone();
            }

            clone.name = name;
            clone.progID = progID;
            clone.showAsIcon = showAsIcon;
            clone.shapeId = shapeId;

            if (buffer != null)
            {
                // The payload is copied so that the clone and the original do not share the byte
                // array.
                clone.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, clone.buffer, 0, buffer.Length);            
            }

            clone.fileName = fileName;
            
            return clone;
        }

        internal override GraphicObject CloneGraphicObject()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string id = null;

            // A loaded buffer takes priority over the relationship that was read. A non-empty
            // buffer is always written as a new internal part, even when the object was originally
            // read from a package.
            if (buffer != null && buffer.Length > 0)
            {
                // The relationship id and media part name both come from GetHashCode, so the same
                // instance always writes the same id. Two objects with equal hash codes would
                // write the same id and target.
                id = "id" + GetHashCode().ToString();
                string target = "../media/oleObject" + GetHashCode().ToString() + ".bin";

                SharedObjects fileManager = SharedObjects.GetInstance();
                // "rId100" is replaced with the hash-based id before the relationship is
                // registered.
                RelationshipItem relationship = new RelationshipItem("rId100", target);

                if (fileName != null)
                {
                    // A name ending in ".jpeg" keeps its own name under media; every other payload
                    // is written as oleObject<hash>.bin.
                    if (fileName.EndsWith(".jpeg"))
                    {
                        relationship = new RelationshipItem("rId100", "../media/" + fileName);
                    }
                }

                relationship.ID = id;
                // Calling ToString registers a relationship with the current PackageManager, so
                // every call adds one more.
                fileManager.AddEmbeddedOleObject(relationship, buffer);
            }
            else if (packageRelationship != null)
            {
                // Only external links are registered again, under their original id. An internal
                // relationship that has no buffer writes no r:id.
                if (packageRelationship.TargetMode == "External")
                {
                    id = packageRelationship.ID;

                    SharedObjects fileManager = SharedObjects.GetInstance();
                    RelationshipItem relationship = new RelationshipItem("rId100", packageRelationship.Target, "External");
                    relationship.ID = id;
                    fileManager.AddEmbeddedOleObject(relationship, null);
                }
            }

	        // Attributes are written only when they are set; unset values are left out rather than
	        // written with defaults.
	        string renderAttributes = "";
		
	        if (imageHeight != null)
	        {
		        renderAttributes += " imgH=\"" + imageHeight.ToEnglishMetricUnit().ToString() + "\"";
	        }
	        if (imageWidth != null)
	        {
		        renderAttributes += " imgW=\"" + imageWidth.ToEnglishMetricUnit().ToString() + "\"";
	        }
	        if (name != null)
	        {
                renderAttributes += " name=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(name) + "\"";
	        }
	        if (showAsIcon)
	        {
		        // showAsIcon is written only when true, so false and absent both read back as
		        // false.
		        renderAttributes += " showAsIcon=\"1\"";
	        }
	        if (shapeId != null)
	        {
                renderAttributes += " spid=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(shapeId) + "\"";
	        }
	        if (progID != null)
	        {
		        renderAttributes += " progId=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(progID) + "\"";
	        }
	        if (id != null)
	        {
                renderAttributes += " r:id=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(id) + "\"";
	        }

	        string output = "<p:oleObj" + renderAttributes + ">";
	        
            // When both are set, only embed is written, because the element holds one of embed or
            // link.
            if(embedded != null)
            {
                output += embedded.ToString();
            }
            else if (linked != null)
            {
                output += linked.ToString();
            }

	        output += "</p:oleObj>";

	        return output;
        }

        /// <summary>
        /// Gets or sets an OLE object embedding option.
        /// </summary>
        public OleObjectEmbedded Embedded
        {
            get
            {
                return embedded;
            }
            set
            {
                embedded = value;
            }
        }

        /// <summary>
        /// Gets or sets an OLE object linking option.
        /// </summary>
        public OleObjectLinked Linked
        {
            get
            {
                return linked;
            }
            set
            {
                linked = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the embedded object's image.
        /// </summary>
        public Unit ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the embedded object's Image.
        /// </summary>
        public Unit ImageWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets a Name by which this object is referred within...
        /// </summary>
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

        /// <summary>
        /// Gets or sets how the embedded object is displayed within the document.
        /// </summary>
        public bool ShowAsIcon
        {
            get
            {
                return showAsIcon;
            }
            set
            {
                showAsIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets an identifier for the OLE object.
        /// </summary>
        public string ProgID
        {
            get 
            { 
                return progID; 
            }
            set 
            { 
                progID = value; 
            }
        }

        /// <summary>
        /// Gets or sets a shape Identification...
        /// </summary>
        public string ShapeID
        {
            get
            {
                return shapeId;
            }
            set
            {
                shapeId = value;
            }
        }

        /// <summary>
        /// Gets the file name of the data.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        /// <summary>
        /// Gets or sets the data as buffer.
        /// </summary>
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
