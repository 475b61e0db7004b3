/*
 * Holds an embedded OLE object's binary payload together with the attributes and child elements of
 * its Office OLEObject markup. A payload comes in through the Load overloads (file path, stream or
 * byte array), or through the internal reader constructor, which reads the OLEObject attributes
 * and children and fetches the bytes from the shared document's input file table by relationship
 * target. ToString is the write path: when a payload exists it registers it with the shared
 * objects under an embeddings path, stores the returned relationship ID, and then emits the
 * element. Save and GetStream hand the payload out as a file, a stream or a memory stream.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Schema;

namespace Independentsoft.Office.Vml
{
	public class EmbeddedOleObject : IVmlElement, IContentElement
	{
		/// <summary>
		/// Text of the o:FieldCodes child element; it is written back only when not null.
		/// </summary>
		private string fieldSwitches;
		/// <summary>
		/// None means no o:LinkType child is read or written.
		/// </summary>
		private OleLinkType linkType = OleLinkType.None;
		private bool isLocked;
		private OleDrawAspect drawAspect = OleDrawAspect.None;
		private string objectID;
		private string application;
		private string relationshipID;
		private string shapeID;
		private OleType type = OleType.None;
		private OleUpdateMode updateMode = OleUpdateMode.None;
		/// <summary>
		/// The embedded payload; when null or empty, ToString registers nothing and both Save
		/// overloads write nothing.
		/// </summary>
		private byte[] buffer;
		/// <summary>
		/// Last path segment used to build the embeddings/ part path in ToString; set by Load or
		/// taken from the relationship target during parsing.
		/// </summary>
		private string fileName;

		public EmbeddedOleObject()
		{
		}

		public EmbeddedOleObject(string filePath)
		{
			Load(filePath);
		}

		public EmbeddedOleObject(string fileName, Stream stream)
		{
			Load(fileName, stream);
		}

		public EmbeddedOleObject(string fileName, byte[] buffer)
		{
			Load(fileName, buffer);
		}

		/// <summary>
		/// Only FileInfo.Name is kept, not the full path: for a path ending in "docs\chart.xlsx"
		/// the stored name is "chart.xlsx", which later becomes "embeddings/chart.xlsx".
		/// </summary>
		public void Load(string filePath)
		{
			FileInfo fileInfo = new FileInfo(filePath);

			using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Load(fileInfo.Name, stream);
			}
		}

		public void Load(string fileName, Stream stream)
		{
			this.fileName = fileName;
			// The buffer is sized from stream.Length, so the stream must be seekable. Reads are
			// repeated until the buffer is full or the stream ends.
			buffer = new byte[stream.Length];
			int offset = 0;
			// If the stream ends before the buffer is full, the loop stops and the remaining bytes
			// stay zero.
			while (offset < buffer.Length)
			{
				int read = stream.Read(buffer, offset, buffer.Length - offset);
				if (read <= 0)
				{
					break;
				}
				offset += read;
			}
		}

		/// <summary>
		/// The array reference is stored as given, so later changes the caller makes to it show up
		/// in this object.
		/// </summary>
		public void Load(string fileName, byte[] buffer)
		{
			this.fileName = fileName;
			this.buffer = buffer;
		}

		public void Save(string filePath)
		{
			Save(filePath, false);
		}

		/// <summary>
		/// With overwrite false, FileMode.CreateNew makes the FileStream throw if the file already
		/// exists; with true, FileMode.Create truncates it. When there is no payload, no file is
		/// created at all.
		/// </summary>
		public void Save(string filePath, bool overwrite)
		{
			if (buffer != null && buffer.Length > 0)
			{
				FileMode fileMode = FileMode.CreateNew;

				if (overwrite)
				{
					fileMode = FileMode.Create;
				}

				using (Stream stream = new FileStream(filePath, fileMode, FileAccess.Write))
				{
					stream.Write(buffer, 0, buffer.Length);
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
		/// Returns null when no payload is set; the MemoryStream wraps the same array, so writes
		/// through it change this object's buffer.
		/// </summary>
		public Stream GetStream()
		{
			if (buffer != null)
			{
				return new MemoryStream(buffer);
			}
			return null;
		}

		/// <summary>
		/// The reader must be positioned on the o:OLEObject start element, because Parse reads its
		/// attributes before it moves the reader.
		/// </summary>
		internal EmbeddedOleObject(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElementName = "OLEObject";

			// The r:id attribute lives in the relationships namespace, so a plain local-name
			// lookup would miss it.
			relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			objectID = reader.XmlReader.GetAttribute("ObjectID");
			application = reader.XmlReader.GetAttribute("ProgID");
			shapeID = reader.XmlReader.GetAttribute("ShapeID");

			string drawAspect = reader.XmlReader.GetAttribute("DrawAspect");
			string type = reader.XmlReader.GetAttribute("Type");
			string updateMode = reader.XmlReader.GetAttribute("UpdateMode");

			if (drawAspect != null && drawAspect.Length > 0)
			{
				this.drawAspect = VmlEnumUtil.ParseOleDrawAspect(drawAspect);
			}

			if (type != null && type.Length > 0)
			{
				this.type = VmlEnumUtil.ParseOleType(type);
			}

			if (updateMode != null && updateMode.Length > 0)
			{
				this.updateMode = VmlEnumUtil.ParseOleUpdateMode(updateMode);
			}

            // The relationship target is resolved against the main document folder to find the
            // payload bytes. For a target "../embeddings/oleObject1.bin" the file name becomes
            // "oleObject1.bin".
            if (relationshipID != null && reader.Relationship != null)
            {
                RelationshipItem item = reader.Relationship.Items[relationshipID];

                if (item != null)
                {
					SharedOfficeDocument sharedDocument = SharedOfficeDocument.GetInstance();
					buffer = sharedDocument.OfficeDocument.inputFileTable[Util.ResolvePartPath(sharedDocument.OfficeDocument.mainDocumentFolderName, item.Target)];

					// LastIndexOf returns -1 when the target has no slash, so Substring(0) keeps
					// the whole target as the name.
					int index = item.Target.LastIndexOf("/");
					fileName = item.Target.Substring(index + 1);
                }
            }

			// The first pass examines the OLEObject start element itself; an empty element meets
			// the exit condition at once. Otherwise the loop reads node by node, picking up known
			// children, until the matching end element.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "FieldCodes" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
					fieldSwitches = reader.ReadString();                    
                }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "LinkType" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
					string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
						linkType = VmlEnumUtil.ParseOleLinkType(value);
                    }

                }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "LockedField" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isLocked = VmlEnumUtil.ParseTrueFalse(value);
					}
                }
				
				if ((reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// An OLE object has no nested content elements, so a new empty list is returned on each
		/// call.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// The payload is copied into a new array, so changing the clone's bytes leaves the
		/// original untouched; all other fields are strings, enums or bools.
		/// </summary>
		public EmbeddedOleObject Clone()
		{
			EmbeddedOleObject clone = new EmbeddedOleObject();
			clone.application = this.application;

			if (this.buffer != null)
			{
				clone.buffer = new byte[this.buffer.Length];
				Array.Copy(this.buffer, 0, clone.buffer, 0, this.buffer.Length);
			}

			clone.drawAspect = this.drawAspect;
			clone.fieldSwitches = this.fieldSwitches;
			clone.fileName = this.fileName;
			clone.isLocked = this.isLocked;
			clone.linkType = this.linkType;
			clone.objectID = this.objectID;
			clone.relationshipID = this.relationshipID;
			clone.shapeID = this.shapeID;
			clone.type = this.type;
			clone.updateMode = this.updateMode;

			return clone;
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// ToString has a side effect: when a payload exists, it registers the payload with the
			// shared objects and overwrites relationshipID with the ID returned by
			// AddEmbeddedOleObject.
			if (buffer != null && buffer.Length > 0)
			{
				string currentPath = "embeddings/" + fileName;
				currentPath = Util.ReplaceFileNameEscapeCharacters(currentPath);

				SharedObjects sharedObjects = SharedObjects.GetInstance();
				// A name ending in ".xlsx" (a case-sensitive check) gets the package relationship
				// type; any other name gets the oleObject type.
				RelationshipItem relationship = new RelationshipItem(fileName.EndsWith(".xlsx") ? "http://schemas.openxmlformats.org/officeDocument/2006/relationships/package" : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject", currentPath);
				// The ID comes from an MD5 of the part path, so the same file name always yields
				// the same proposed ID.
				relationship.ID = "rId" + Util.MD5(currentPath);

				this.relationshipID = sharedObjects.AddEmbeddedOleObject(relationship, buffer);
			}

			string value = "";

			// Enum attributes set to None and string attributes that are null are left out of the
			// element.
			if (this.type != OleType.None)
			{
				value += " Type=\"" + VmlEnumUtil.ParseOleType(this.type) + "\""; 
			}

			if (this.application != null)
			{
				value += " ProgID=\"" + Util.EncodeEscapeCharacters(this.application) + "\"";
			}

			if (this.shapeID != null)
			{
				value += " ShapeID=\"" + Util.EncodeEscapeCharacters(this.shapeID) + "\"";
			}

			if (this.drawAspect != OleDrawAspect.None)
			{
				value += " DrawAspect=\"" + VmlEnumUtil.ParseOleDrawAspect(this.drawAspect) + "\"";
			}

			if (this.objectID != null)
			{
				value += " ObjectID=\"" + Util.EncodeEscapeCharacters(this.objectID) + "\"";
			}

			if (this.relationshipID != null)
			{
				value += " r:id=\"" + Util.EncodeEscapeCharacters(this.relationshipID) + "\"";
			}

			if (this.updateMode != OleUpdateMode.None)
			{
				value += " UpdateMode=\"" + VmlEnumUtil.ParseOleUpdateMode(this.updateMode) + "\"";
			}

			string xml = "<o:OLEObject" + value + ">";

			if (this.linkType != OleLinkType.None)
			{
				xml += ("<o:LinkType>" + VmlEnumUtil.ParseOleLinkType(this.linkType) + "</o:LinkType>");
			}

			// LockedField is written only when true, as "t"; false is expressed by leaving the
			// element out.
			if (this.isLocked)
			{
				xml += ("<o:LockedField>t</o:LockedField>");
			}

			if (this.fieldSwitches != null)
			{
				xml += ("<o:FieldCodes>" + Util.EncodeEscapeCharacters(this.fieldSwitches) + "</o:FieldCodes>");
			}

			xml += "</o:OLEObject>";

			return xml;
		}

		public string FieldSwitches
		{
			get
			{
				return this.fieldSwitches;
			}
			set
			{
				this.fieldSwitches = value;
			}
		}

		public OleLinkType LinkType
		{
			get
			{
				return this.linkType;
			}
			set
			{
				this.linkType = value;
			}
		}

		public bool IsLocked
		{
			get
			{
				return this.isLocked;
			}
			set
			{
				this.isLocked = value;
			}
		}

		public OleDrawAspect DrawAspect
		{
			get
			{
				return this.drawAspect;
			}
			set
			{
				this.drawAspect = value;
			}
		}

		public string ObjectID
		{
			get
			{
				return this.objectID;
			}
			set
			{
				this.objectID = value;
			}
		}

		public string Application
		{
			get
			{
				return this.application;
			}
			set
			{
				this.application = value;
			}
		}

		public string ShapeID
		{
			get
			{
				return this.shapeID;
			}
			set
			{
				this.shapeID = value;
			}
		}

		public OleType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public OleUpdateMode UpdateMode
		{
			get
			{
				return this.updateMode;
			}
			set
			{
				this.updateMode = value;
			}
		}

		/// <summary>
		/// This property has no setter; the name can change only through Load or parsing, and
		/// assigning Buffer does not update it.
		/// </summary>
		public string FileName
		{
			get
			{
				return this.fileName;
			}
		}

		public byte[] Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				this.buffer = value;
			}
		}
	}
}
