/*
 * Represents one manifest:file-entry of an ODF package manifest, holding a path, a media type and
 * an optional size, and writes itself as a self-closing XML element.
 */
namespace Independentsoft.Office.Odf
{
	public class FileEntry
	{
        private string path;
        private string mediaType;
        private long size;

        public FileEntry()
        {
        }

        public FileEntry(string path, string mediaType)
        {
            this.path = path;
            this.mediaType = mediaType;
        }

        public FileEntry(string path, string mediaType, long size)
        {
            this.path = path;
            this.mediaType = mediaType;
            this.size = size;
        }

        public FileEntry Clone()
        {
            FileEntry copy = new FileEntry();
            copy.mediaType = this.mediaType;
            copy.path = this.path;
            copy.size = this.size;

            return copy;

        }

		/// <summary>
		/// Writes only the attributes that are set: null strings are skipped, and the size appears
		/// only when greater than zero, so 0 or a negative size is omitted. An entry whose path is
		/// exactly "/" additionally gets manifest:version="1.2".
		/// </summary>
		public override string ToString()
		{
            string output = "<manifest:file-entry";

            if (mediaType != null)
            {
                output += " manifest:media-type=\"" + Util.EncodeEscapeCharacters(mediaType) + "\"";
            }

            if (path != null)
            {
                output += " manifest:full-path=\"" + Util.EncodeEscapeCharacters(path) + "\"";

                if(path ==  "/")
                {
                    output += " manifest:version=\"1.2\"";
                }
            }

            if (size > 0)
			{
                output += " manifest:size=\"" + size + "\"";
			}

            output += " />";

			return output;
		}

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string MediaType
        {
            get { return mediaType; }
            set { mediaType = value; }
        }

        public long Size
        {
            get { return size; }
            set { size = value; }
        }
    }
}
