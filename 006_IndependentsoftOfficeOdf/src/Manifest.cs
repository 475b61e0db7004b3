/*
 * Reads and writes META-INF/manifest.xml as a table of file entries keyed by full path. The
 * byte-array constructor scans every node and turns each manifest:file-entry start element into a
 * FileEntry with its media type, path and size. Clone copies every non-null entry, and ToString
 * writes all entries inside a manifest:manifest element.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the META-INF/manifest.xml document.
	/// </summary>
	public class Manifest 
    {
		/// <summary>
		/// Keyed by full path. A parsed entry without a full-path attribute is never stored.
		/// </summary>
		internal IDictionary<string, FileEntry> fileEntryTable = new Dictionary<string, FileEntry>();

        public Manifest()
        {
        }

        internal Manifest(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
			    XmlReaderSettings settings = new XmlReaderSettings();
			    // With no resolver and DTDs ignored, parsing fetches no external resources.
			    settings.XmlResolver = null;
			    settings.DtdProcessing = DtdProcessing.Ignore;
                InternalXmlReader reader = new InternalXmlReader(stream, settings);

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "file-entry" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0")
                    {
                        // Attributes are looked up by their prefixed names, so they match only
                        // when the document uses the manifest prefix.
                        string mediaType = reader.XmlReader.GetAttribute("manifest:media-type");
                        string fullPath = reader.XmlReader.GetAttribute("manifest:full-path");
                        string size = reader.XmlReader.GetAttribute("manifest:size");

                        FileEntry fileEntry = new FileEntry();
                        if (mediaType != null)
                        {
                            fileEntry.MediaType = mediaType;
                        }

                        if (size != null)
                        {
                            // long.Parse throws a FormatException on a size that is not a whole
                            // number.
                            fileEntry.Size = long.Parse(size);
                        }

                        if (fullPath != null)
                        {
						    fileEntry.Path = fullPath;
                            // Dictionary.Add throws ArgumentException when two entries share the
                            // same full path.
                            fileEntryTable.Add(fullPath, fileEntry);
                        }
                    }
                }
            }
        }

		public Manifest Clone()
		{
			Manifest clone = new Manifest();

			clone.fileEntryTable = new Dictionary<string, FileEntry>();

			foreach(var pair in fileEntryTable)
			{
				FileEntry value = pair.Value;
				if (value != null)
				{
					string key = pair.Key;
					clone.fileEntryTable.Add(key, value.Clone());
				}
			}

			return clone;
		}

        public override string ToString()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
            xml += "<manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">";

            // Entries are written in the dictionary's enumeration order.
            foreach (var item in fileEntryTable.Values)
            {
                xml += item.ToString();
            }

            xml += "</manifest:manifest>";

            return xml;
        }
    }
}
