using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represent a manifest:manifest element in a manifest.xml file. The manifest:manifest element is the root element of a manifest file.
	/// </summary>
	public class Manifest
	{
		/// <summary>
		/// Keyed by full-path. Each path appears once.
		/// </summary>
		internal IDictionary<string, FileEntry> entries = new Dictionary<string, FileEntry>();

		/// <summary>
		/// Creates new Manifest.
		/// </summary>
		public Manifest()
		{
		}

		internal Manifest(byte [] data)
		{
			Parse(data);
		}
			
		private void Parse(byte [] data)
		{
			using (MemoryStream stream=new MemoryStream(data) )
			{
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// With a null resolver, external entities and DTDs are never fetched while
				// parsing, and an ignored DTD expands no entities.
				readerSettings.XmlResolver = null;
				readerSettings.DtdProcessing = DtdProcessing.Ignore;
				OdfXmlTextReader reader = new OdfXmlTextReader(stream, readerSettings);

				while (reader.XmlReader.Read())
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "file-entry" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0")
					{
						string mimeType = reader.XmlReader.GetAttribute("media-type", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
						string path = reader.XmlReader.GetAttribute("full-path", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
						// All three attributes are optional. Missing media-type or size leave the
						// FileEntry defaults.
						string sizeStr = reader.XmlReader.GetAttribute("size", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");

						FileEntry entry = new FileEntry();

						if (mimeType != null)
						{
							entry.MediaType = mimeType;
						}

						if (sizeStr != null)
						{
							// Int64.Parse throws FormatException on a non-numeric size.
							entry.Size = Int64.Parse(sizeStr);
						}

						if (path != null)
						{
							entry.Path = path;
						}
						else
						{
							// Entries without full-path are skipped, because the path is the key.
							continue;
						}

						// Dictionary.Add throws ArgumentException when a full-path is repeated.
						entries.Add(path, entry);
					}
				}
			}
		}

		/// <summary>
		/// Creates new Manifest, that is copy of current Manifest.
		/// </summary>
		/// <returns>Manifest</returns>
		public Manifest Clone()
		{
			Manifest manifest = new Manifest();
			manifest.entries = new Dictionary<string, FileEntry>();

			foreach (string key in this.entries.Keys)
			{
				FileEntry fileEntry = this.entries[key];
			
				// Null values are dropped from the copy rather than copied.
				if (fileEntry != null)
				{
					manifest.entries.Add(key, fileEntry.Clone());
				}
			}

			return manifest;
		}
		
		public override string ToString()
		{
			string str = "<manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\">";

			// When entries holds no root "/" entry, one is written first with the text document
			// media type.
			if (!this.entries.ContainsKey("/"))
			{
				str += "<manifest:file-entry manifest:media-type=\"application/vnd.oasis.opendocument.text\" manifest:full-path=\"/\" />";
			}

            foreach (string key in this.entries.Keys)
			{
				str += this.entries[key].ToString();
			}

			str += "</manifest:manifest>";

			return str;
		}
	}
}
