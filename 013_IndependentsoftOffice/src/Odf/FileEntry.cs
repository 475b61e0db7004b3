namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Specifies a file entry.
    /// </summary>
    public class FileEntry
    {
		private string path;
		private string mediaType;
		private long size;
		
		/// <summary>
		/// Initializes a new instance of the FileEntry class.
		/// </summary>
		public FileEntry()
		{             
		}

        /// <summary>
        /// Initializes a new instance of the FileEntry class.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="mediaType">The media type of the file.</param>   
        public FileEntry(string path, string mediaType)
		{            
            this.path = path;
            this.mediaType = mediaType;
		}		

		/// <summary>
        /// Initializes a new instance of the FileEntry class.
		/// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="mediaType">The media type of the file.</param> 
        /// <param name="size">The size of the file.</param> 
        public FileEntry(string path, string mediaType, long size)
		{            
            this.path = path;
            this.mediaType = mediaType;
            this.size = size;
		}

        /// <summary>
        /// Copies all three fields. They are strings and a long, so the copy shares no mutable
        /// state with this entry.
        /// </summary>
        public FileEntry Clone()
		{
            FileEntry copy = new FileEntry();
			copy.mediaType = mediaType;
			copy.path = path;
			copy.size = size;

			return copy;
		}		

		/// <summary>
		/// Writes a single self-closing entry. Null path or media type and a size of zero or less
		/// are omitted.
		/// </summary>
		public override string ToString()
		{
            string xml = jv.vtr(166567); 

			if(mediaType != null)
			{
				xml = xml + jv.vtr(166538) + jb.qyh(mediaType) + jv.vtr(24950);	
			}
			
			if(path != null)
			{
                xml = xml + jv.vtr(166547) + jb.qyh(path) + jv.vtr(24950);                

                // One specific path gets an extra attribute appended right after its path
                // attribute.
                if (path == jv.vtr(27454))
                {
                    xml = xml + jv.vtr(166501);
                }
            }
			
			// Zero is the unset value, so a real zero-byte size cannot be written. Negative sizes
			// are dropped as well.
			if(size > 0)
			{
				xml = xml + jv.vtr(166477) + size + jv.vtr(24950);
			}
			
			xml = xml + jv.vtr(23685);

			return xml;
		}
		
		/// <summary>
		/// Gets or sets the file path.
		/// </summary>
		public string Path 
		{
			get 
			{
				return path;
			}
			set 
			{
				path = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the media type of the file.
		/// </summary>
		public string MediaType 
		{
			get 
			{
				return mediaType;
			}
			set 
			{
				mediaType = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
        public long Size
		{
			get 
			{
				return size;
			}
			set 
			{
				size = value;
			}
		}				
	}
    
}
