/*
 * Holds the bytes and file name of a worksheet background picture. The bytes come from a path, a
 * stream or an array, or, when a sheet is read, from the workbook's loaded part table through the
 * bgPicture relationship id. That reading path uses the shared instance from
 * SharedSpreadsheet.GetInstance(), so the workbook must already be loaded there. The image can be
 * saved to a file or a stream, exposed as a MemoryStream, deep-copied, and written out as a
 * bgPicture element.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class BackgroundImage
	{
		private byte[] buffer;

		private string fileName;

		public string FileName => fileName;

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

		internal BackgroundImage(InternalXmlReader er)
		{
			Read(er);
		}

		public void Load(string filePath)
		{
			FileInfo fileInfo = new FileInfo(filePath);
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Load(fileInfo.Name, stream);
			}
		}

		public void Load(string fileName, Stream stream)
		{
			this.fileName = fileName;
			// The buffer is sized from stream.Length, so the stream must report its length. The
			// loop keeps reading until the buffer is full or Read returns 0, and any bytes not
			// filled stay zero.
			buffer = new byte[stream.Length];
			int offset = 0;
			int read;
			while(offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
			{
				offset += read;
			}
		}

		public void Load(string fileName, byte[] buffer)
		{
			this.fileName = fileName;
			// The caller's array is stored as is, so later changes to it show through Buffer.
			this.buffer = buffer;
		}

		public void Save(string filePath)
		{
			// CreateNew makes this overload throw if the file already exists.
			Save(filePath, overwrite: false);
		}

		public void Save(string filePath, bool overwrite)
		{
			// With no bytes, nothing is written and no file is created.
			if (buffer != null && buffer.Length != 0)
			{
				FileMode mode = FileMode.CreateNew;
				if (overwrite)
				{
					mode = FileMode.Create;
				}
				using FileStream fileStream = new FileStream(filePath, mode, FileAccess.Write);
				fileStream.Write(buffer, 0, buffer.Length);
			}
		}

		public void Save(Stream stream)
		{
			if (buffer != null && buffer.Length != 0)
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}

		public Stream GetStream()
		{
			if (buffer != null)
			{
				// The stream wraps this same array, so writing through it changes Buffer.
				return new MemoryStream(buffer);
			}
			return null;
		}

		private void Read(InternalXmlReader er)
		{
			string localName = "bgPicture";
			string attribute = er.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			if (attribute != null && er.Relationship != null)
			{
				RelationshipItem openXmlPackageRelationship = er.Relationship.Items[attribute];
				if (openXmlPackageRelationship != null)
				{
					string partPath = openXmlPackageRelationship.Target;
					// Trimming dots turns a relative target such as "../media/image1.png" into
					// "/media/image1.png", which is appended to the main document folder name to
					// form the part key.
					partPath = partPath.Trim('.');
					SharedSpreadsheet openXmlHandler = SharedSpreadsheet.GetInstance();
					buffer = openXmlHandler.Workbook.inputFileTable[openXmlHandler.Workbook.mainDocumentFolderName + partPath];
					int num = openXmlPackageRelationship.Target.LastIndexOf("/", StringComparison.Ordinal);
					// The name is whatever follows the last '/', for example "image1.png"; with no
					// slash, num is -1 and the whole target is used.
					fileName = openXmlPackageRelationship.Target.Substring(num + 1);
				}
			}
			while (true)
			{
				if (er.XmlReader.LocalName == localName && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					if (er.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (er.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
				er.XmlReader.Read();
			}
		}

		public BackgroundImage Clone()
		{
			BackgroundImage backgroundImage = new BackgroundImage();
			if (buffer != null)
			{
				backgroundImage.buffer = new byte[buffer.Length];
				// The bytes are copied, so the clone's buffer is independent of this one.
				System.Buffer.BlockCopy(buffer, 0, backgroundImage.buffer, 0, buffer.Length);
			}
			backgroundImage.fileName = fileName;
			return backgroundImage;
		}

		public override string ToString()
		{
			string str = null;
			if (buffer != null && buffer.Length != 0)
			{
				// The relationship id comes from this object's hash code, giving "Background"
				// followed by that number; without bytes, no r:id is written.
				str = "Background" + GetHashCode();
			}
			string text = "";
			if (str != null)
			{
				text = text + " r:id=\"" + Util.GetXmlEncoded(str) + "\"";
			}
			return "<bgPicture" + text + " />";
		}
	}
}
