/*
 * Holds one file attachment's raw bytes, filled from a parsed JSON object, a file, a stream or a
 * byte array, and sends them back out to a file, a stream or a creation JSON payload. The bytes
 * live in one shared array that Save, GetStream and ToCreateJson all read. The JSON constructor
 * and ToCreateJson carry the bytes as base64 text under the contentBytes key.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class FileAttachment : Attachment
    {
		private byte[] content;
		private string contentId;
		private string contentLocation;

        public byte[] Content
        {
            get { return content; }
            set { content = value; }
        }

        public string ContentId
        {
            get { return contentId; }
            set { contentId = value; }
        }

        public string ContentLocation
        {
            get { return contentLocation; }
            set { contentLocation = value; }
        }

		internal FileAttachment(Json.Parser.JsonObject jsonObject)
		{
			this.Id = jsonObject.GetStringValue("id");
			this.ContentType = jsonObject.GetStringValue("contentType");
			this.IsInline = jsonObject.GetBooleanValue("isInline");
			this.LastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
			this.Name = jsonObject.GetStringValue("name"); 
			this.Size = jsonObject.GetIntValue("size");
			this.ContentId = jsonObject.GetStringValue("contentId"); 
			this.ContentLocation = jsonObject.GetStringValue("contentLocation"); 
			
			// A missing or empty contentBytes value leaves Content null rather than an empty
			// array.
			string contentText = jsonObject.GetStringValue("contentBytes"); 

			if(contentText != null && contentText.Length > 0)
			{
				this.Content = Convert.FromBase64String(contentText);
			}
		}

        public FileAttachment()
        {
        }

        public FileAttachment(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
			// Only this overload takes the name from the path, so "C:\docs\a.txt" gives the name
			// "a.txt".
			this.Name = file.Name;

            using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                this.content = new byte[fs.Length];
                fs.Read(content, 0, content.Length);
            }
        }

        public FileAttachment(string filePath, string name)
		{
			this.Name = name;
			
			using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				this.content = new byte[fs.Length];
				fs.Read(content, 0, content.Length);
			}
		}

		public FileAttachment(string filePath, string name, string contentType)
		{
			this.Name = name;
			this.ContentType = contentType;

			using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				this.content = new byte[fs.Length];
				fs.Read(content, 0, content.Length);
			}
		}

		public FileAttachment(Stream stream)
			:this(stream, null)
		{
		}

		public FileAttachment(Stream stream, string name)
			: this(stream, name, null)
		{
		}

		public FileAttachment(Stream stream, string name, string contentType)	
		{
			if(stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			this.Name = name;
			this.ContentType = contentType;
			// stream.Length must be supported. The loop keeps reading until the array is full or
			// Read returns 0, so a 10-byte stream delivered as 4 then 6 bytes fills the whole
			// array.
			this.content = new byte[stream.Length];
			int offset = 0;
			int read;

			while(offset < content.Length && (read = stream.Read(content, offset, content.Length - offset)) > 0)
			{
				offset += read;
			}
		}

		public FileAttachment(byte[] content)
		{
            // The caller's array is stored by reference, so later changes to it show up in
            // Content.
            this.content = content;
		}

        public FileAttachment(byte[] content, string name)
        {
			this.content = content;
			this.Name = name;
        }

        public FileAttachment(byte[] content, string name, string contentType)
        {
			this.content = content;
			this.Name = name;
			this.ContentType = contentType;
        }

		public void Save(string filePath)
		{
			this.Save(filePath, false);
		}

        public void Save(string filePath, bool overwrite)
        {
            if(content != null && content.Length > 0)
            {
                // CreateNew makes the write fail if the file already exists; overwrite switches to
                // Create, which replaces it. When content is null or empty, no file is created at
                // all.
                FileMode fileMode = FileMode.CreateNew;

                if(overwrite)
                {
                    fileMode = FileMode.Create;
                }

                using(FileStream fs = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    fs.Write(content, 0, content.Length);
                }
            }
        }

        public void Save(Stream stream)
        {
            if(stream == null)
            {
                throw new ArgumentNullException("stream");
            }

			if(content != null && content.Length > 0)
			{
                // The using block disposes the caller's stream after writing. When content is null
                // or empty, the stream is left open.
                using(stream)
				{
					stream.Write(content, 0, content.Length);   
				}
			}
        }

        public Stream GetStream()
        {
            if(content != null)
            {
                // The MemoryStream wraps the same array rather than a copy, so writes through it
                // change Content.
                return new MemoryStream(content);
            }

            // Returns null, not an empty stream, when there is no content.
            return null;
        }

		public override string ToCreateJson()
		{
			string json = "{";

			json += @"""@odata.type"": ""#microsoft.graph.fileAttachment"",";

			if(Name != null)
			{
				json += @"""name"": """ + EscapeJson(this.Name) + @""",";
			}

			// isInline is written only when true; false is left out of the payload.
			if(IsInline)
			{
				json += @"""isInline"": " + IsInline.ToString().ToLower() + ",";
			}

			if(ContentType != null)
			{
				json += @"""contentType"": """ + EscapeJson(this.ContentType) + @""",";
			}

			if(ContentId != null)
			{
				json += @"""contentId"": """ + EscapeJson(this.ContentId) + @""",";
			}

			if(ContentLocation != null)
			{
				json += @"""contentLocation"": """ + EscapeJson(this.ContentLocation) + @""",";
			}

			if(content != null && content.Length > 0)
			{
				string contentText = Convert.ToBase64String(content); 
				json += @"""contentBytes"": """ + contentText + @""",";
			}

			// Each field adds a trailing comma, and this trims the last one. With only Name "a"
			// set, the result is {"@odata.type": "#microsoft.graph.fileAttachment","name": "a"}.
			json = json.TrimEnd(new char[]{',' });
			json += "}";

			return json;
		}

		private static string EscapeJson(string value)
		{
			if(value == null)
			{
				return String.Empty;
			}

			StringBuilder sb = new StringBuilder(value.Length);

			foreach(char c in value)
			{
				switch(c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					default:
						if(c < ' ' || c == '\u2028' || c == '\u2029')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}

			return sb.ToString();
		}
    }
}
