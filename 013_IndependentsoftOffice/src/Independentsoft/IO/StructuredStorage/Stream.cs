using System;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a directory entry that can not have children
	/// </summary>
	/// 
	public class Stream : DirectoryEntry
	{
		/// <summary>
		/// Initializes a new instance of the Stream class
		/// </summary>
		///
		public Stream()
		{
			objectType = ItemKind.Stream;
		}

		/// <summary>
		///  Initializes a new instance of the Stream class from the specified file
		/// </summary>
		///
		/// <param name="filePath">Complete path to the file</param>
		/// 
		public Stream(string filePath) : this() 
		{
			// The entry name becomes the file name without its directory part.
			Load(filePath);
		}

		/// <summary>
		/// Initializes a new instance of the Stream class with the specified name and from the specified stream
		/// </summary>
		///
		/// <param name="name">The name of the stream</param>
		/// <param name="stream">The stream from which is read the data</param>
		/// 
		public Stream(string name, System.IO.Stream stream) : this()
		{
			Load(name, stream);
		}

		/// <summary>
		/// Initializes a new instance of the Stream class with the specified name and initial buffer
		/// </summary>
		///
		/// <param name="name">The name of the stream</param>
		/// <param name="buffer">The buffer of the stream</param>
		///
		public Stream(string name, byte[] buffer) : this()
		{
			this.name = name;
			this.buffer = buffer;
		}
		/// <summary>
		/// Opens the file specified by the path and reads content to the stream
		/// </summary>
		/// <param name="filePath">Complete path to the file</param>
		///
		public void Load(string filePath) 
		{
			FileInfo file = new FileInfo(filePath);

			using(FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Load(file.Name, fileStream);
			}
		}

		/// <summary>
		///  Reads a sequence of bytes from the specified stream and writes the bytes to the current stream
		/// </summary>
		///
		/// <param name="name">The name of the stream</param>
		/// <param name="stream">The stream from which is read the data</param>
		///
		public void Load(string name, System.IO.Stream stream)
		{
			if(stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			this.name = name;
			// The buffer is sized from stream.Length, so the stream must support Length.
			buffer = new byte[stream.Length];
			int offset = 0;
			int read;
			while(offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
			{
				offset += read;
			}
		}

		/// <summary>
		/// Reads content from the specified buffer, overwriting the existing content in the stream object
		/// </summary>
		/// 
		/// <param name="name">The name of the stream</param>
		/// <param name="buffer">The buffer from which the content is read</param>
		///
		public void Load(string name, byte[] buffer)
		{
			// This keeps the caller's array, not a copy, so later changes to that array show up in
			// this stream.
			this.name = name;
			this.buffer = buffer;
		}
		/// <summary>
		/// Saves the contents of this stream to the file specified by the file path. If the file already exists, it is overwritten
		/// </summary>
		///
		/// <param name="filePath">The file to save</param>
		/// 
		public void Save(string filePath)
		{
			// With a null or empty buffer, no file is created and any existing file is left
			// untouched.
			if(buffer != null && buffer.Length > 0)
			{
				// FileMode.Create truncates an existing file before writing.
				using(FileStream fileStream = new FileStream(filePath, FileMode.Create))
				{
					fileStream.Write(buffer, 0, buffer.Length);
				}
			}
		}

		/// <summary>
		/// Copies the contents of this stream into the specified stream
		/// </summary>
		/// 
		/// <param name="stream">The stream to which the contents is saved</param>
		///
		public void Save(System.IO.Stream stream)
		{
			if(stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			// A null or empty buffer writes nothing to the target stream.
			if(buffer != null && buffer.Length > 0)
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}
		/// <summary>
		/// Returns the memory stream with the contents of this stream
		/// </summary>
		/// 
		/// <returns>Memory stream with the contents of this stream</returns>
		///
		public System.IO.Stream GetStream()
		{
			if(buffer != null)
			{
				// The MemoryStream wraps the buffer without copying it. Writes through it change
				// Buffer, and it cannot grow past the buffer's length.
				return new MemoryStream(buffer);
			}
			else
			{
				// This returns null rather than an empty stream when no buffer is set.
				return null;
			}
		}
		#region Public Properties


		/// <summary>
		/// Gets or sets the buffer of the stream
		/// </summary>
		/// 
		public byte[] Buffer
		{
			get { return buffer; }
			set { buffer = value;}
		}
		#endregion
	}
}
