using System;
using System.IO;
				
namespace Independentsoft.IO.StructuredStorage
{
	/// <summary>
	/// Represents a stream directory entry of the compound file. 
	/// </summary>
	public class Stream : DirectoryEntry
	{
		/// <summary>
		/// Creates a new Stream.
		/// </summary>           
		public Stream()
		{
			type = DirectoryEntryType.Stream;
		}
		
		/// <summary>
		/// Creates a new Stream. 		
		/// </summary>
        /// <param name="filePath">File path.</param>
		public Stream(string filePath) : this()
		{
			Load(filePath);
		}
		
		/// <summary>
		/// Creates a new Stream.		
		/// </summary>
		/// <param name="name">Name.</param> 
		/// <param name="stream">Stream.</param>       
		public Stream(string name, System.IO.Stream stream) : this()
		{
			Load(name, stream);
		}
		
		/// <summary>
		/// Creates a new Stream.  
		/// </summary>
		/// <param name="name">Name.</param> 
		/// <param name="buffer">Buffer..</param>      
		public Stream(string name, byte[] buffer) : this()
		{
			this.name = name;
			this.buffer = buffer;
		}
		
		/// <summary>
		/// Load content from file.		
		/// </summary>
		/// <param name="filePath">File path.</param>    
		public void Load(string filePath)
		{					
			// Only the file name, without its folder, becomes the entry name.
			System.IO.FileInfo info = new System.IO.FileInfo(filePath);
			
			using (System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Load(info.Name, fileStream);
            }
		}
		
		/// <summary>
		/// Load content from stream.
		/// </summary>
		/// <param name="name">Name.</param> 
		/// <param name="stream">Stream.</param>       
		public void Load(string name, System.IO.Stream stream)
		{
			// The stream is read from its current position to its end, in as many reads as it
			// takes. Streams that cannot report a length will fail here.
			if (stream == null)
			{
				throw new ArgumentNullException(Reference.GetXmlName(120,36));
			}	
			
			this.name = name; 
			
			buffer = new byte[stream.Length - stream.Position];
			
			int offset = 0;
			int read;

			while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
			{
				offset += read;
			}
		}
		
		/// <summary>
		/// Load content from buffer.		
		/// </summary>
		/// <param name="name">Name.</param> 
		/// <param name="buffer">Buffer.</param>       
		public void Load(string name, byte[] buffer)
		{
			this.name = name; 
			
			this.buffer = buffer;
		}
	    
	    /// <summary>
		/// Save content to file.
		/// </summary>
		/// <param name="filePath">File path</param>      
		public void Save(string filePath)
		{
	        // A null or empty buffer writes nothing, and no file is created.
	        if (buffer != null)
	        {
				if (buffer.Length > 0)
				{
					using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                    }
				}
			}
		}
		
		/// <summary>
		/// Save content to stream.		
		/// </summary>	
		/// <param name="stream">Stream.</param>         
		public void Save(System.IO.Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Reference.GetXmlName(120,36));
			}	
						
			// As with file saving, empty content leaves the stream untouched.
			if (buffer != null)
				if (buffer.Length > 0)
					stream.Write(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// Returns the stream.
		/// </summary>
		/// <returns>The stream.</returns>		
		public System.IO.Stream GetStream()
		{
			if (buffer != null)
			{
				// The returned stream wraps the current buffer without copying it, so writes
				// through it change this entry's content. Returns null when there is no content.
				return new System.IO.MemoryStream(buffer);
			}
			return null;			
		}
		
		/// <summary>
		/// Gets or sets the content.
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
