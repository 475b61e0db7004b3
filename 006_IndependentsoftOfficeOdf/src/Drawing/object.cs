using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Independentsoft.Office.Odf.Charts;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// Represents an embedded object.
	/// </summary>
	public class Object : FrameContentElement
	{
		/// <summary>
		/// Serialized as draw:notify-on-update-of-ranges only when non-null; Parse leaves it null
		/// when the attribute is absent.
		/// </summary>
		private string notifyOnUpdateOfRanges;
		private string filter;
		private string href;
		private string sourceFolderName;
		/// <summary>
		/// Set only when the href points at a folder whose media type is not chart, text or
		/// spreadsheet, or that has no manifest entry; ToString then writes the href back
		/// unchanged.
		/// </summary>
		private string preservedFolder;
		/// <summary>
		/// Empty string when the manifest entry is missing or has no media type, so the value
		/// recorded in PreservedEmbeddedObjects is never null.
		/// </summary>
		private string preservedMediaType;

        internal String Href {
            get { return href; }
        }
		/// <summary>
		/// Holds a Chart, TextDocument or Spreadsheet after parsing; any other Document type set
		/// through the property is written with no href.
		/// </summary>
		private Document document;
	
		// Sub-tree parts from the source object that are not rebuilt
		// on save. Populated at parse time for every recognized embedded
		// document; written back into SharedObjects.OleObjects as bytes
		// at serialization time, under the same folder as the rebuilt
		// content.xml / styles.xml / meta.xml.
		private Dictionary<String, byte[]> carriedObjectParts = new Dictionary<String, byte[]>();

		// Media types from the source manifest for entries under the object
		// folder, keyed by path relative to that folder.
		private Dictionary<String, String> carriedMediaTypes = new Dictionary<String, String>();

		/// <summary>
		/// Creates a new instance of the Object class.
		/// </summary>
		public Object()
		{		
		}

		/// <summary>
		/// Expects the reader positioned on the draw:object start element, because Parse reads its
		/// attributes before advancing.
		/// </summary>
		internal Object(InternalXmlReader reader)
		{
			Parse(reader);
		}

		// True when the embedded sub-folder contains its own nested
		// "Object..." sub-document.
		private static Boolean HasNestedObject(String folder, FileTable inputFileTable)
		{
			// A null folder or file table means nothing can be nested, so the caller keeps minting
			// a fresh folder name.
			if (folder == null || inputFileTable == null) {
				return false;
			}

			foreach (String path in inputFileTable.Keys) {
				// StartsWith is ordinal here only for ASCII paths; folder always ends in "/" when
				// called from Parse, so "Object 1/" does not match "Object 10/".
				if (path != null && path.StartsWith(folder)) {
					String child = path.Substring(folder.Length);

					// A child such as "Object 2/content.xml" counts, while
					// "ObjectReplacements/..." and a bare file named "Object..." at the folder
					// root do not, because of the '/' test.
					if (child.StartsWith("Object") && !child.StartsWith("ObjectReplacements")
							&& child.IndexOf('/') > -1) {
						return true;
					}
				}
			}

			return false;
		}

		// Captures every part other than the content.xml / styles.xml /
		// meta.xml at the object root into carriedObjectParts, keyed by
		// the part's path relative to the object folder.
		private void CaptureCarriedParts(String folder, FileTable inputFileTable)
		{
			if (folder == null || inputFileTable == null) {
				return;
			}

			// Comparison is case-insensitive, so "Content.XML" is also treated as rebuilt and
			// never carried.
			String[] rebuilt = RebuiltObjectParts;

			foreach (String path in inputFileTable.Keys) {
				if (path == null || !path.StartsWith(folder)) {
					continue;
				}

				String relative = path.Substring(folder.Length);

				// Skips the folder entry itself, e.g. key "Object 1/" with folder "Object 1/"
				// gives an empty relative path.
				if (relative.Length == 0) {
					continue;
				}

				bool isRebuilt = false;

				for (int i = 0; i < rebuilt.Length; i++) {
					if (String.Equals(rebuilt[i], relative, StringComparison.OrdinalIgnoreCase)) {
						isRebuilt = true;
						break;
					}
				}

				if (isRebuilt) {
					continue;
				}

				// Keys of nested sub-folders are carried too, e.g. "Object 1/Object 2/content.xml"
				// becomes relative "Object 2/content.xml".
				byte[] buffer = inputFileTable[path];

				if (buffer != null) {
					// Every carried part, binary or not, keeps its bytes unchanged.
					carriedObjectParts[relative] = buffer;
				}
			}
		}

		// Writes the captured sub-tree parts back into the output file
		// table, re-rooted under objectName, with manifest entries for
		// their files. Each part is written as its original bytes.
		private void WriteCarriedParts(String objectName, SharedObjects sharedObjects)
		{
			// Objects built in code, and those whose folder held only rebuilt parts, write nothing
			// here.
			if (carriedObjectParts.Count == 0 || sharedObjects == null) {
				return;
			}

			foreach (KeyValuePair<String, byte[]> carried in carriedObjectParts) {
				String fullPath = objectName + "/" + carried.Key;
				// Media type comes from the source manifest when listed there; otherwise ".rdf"
				// gets application/rdf+xml and everything else text/xml.
				String mediaType = carriedMediaTypes.ContainsKey(carried.Key) ? carriedMediaTypes[carried.Key]
						: carried.Key.ToLowerInvariant().EndsWith(".rdf")
						? "application/rdf+xml" : "text/xml";

				if (sharedObjects.Manifest != null) {
					sharedObjects.Manifest.fileEntryTable[fullPath] = new FileEntry(fullPath, mediaType);
				}

 		// Indexer assignment, not Add, so a carried part overwrites an entry of the same path
 		// instead of throwing.
 		sharedObjects.OleObjects[fullPath] = carried.Value;
			}

			foreach (KeyValuePair<String, String> carriedType in carriedMediaTypes) {
				if (carriedType.Key.EndsWith("/") && sharedObjects.Manifest != null) {
					String folderPath = objectName + "/" + carriedType.Key;
					sharedObjects.Manifest.fileEntryTable[folderPath] = new FileEntry(folderPath, carriedType.Value);
				}
			}
		}

		// Parts produced by the content / styles / meta serializers and
		// re-added into SharedObjects on save. Anything listed here
		// already exists in the output under the same path, so it is
		// excluded from the carry-over.
		private static readonly String[] RebuiltObjectParts = new String[] {
			"content.xml", "styles.xml", "meta.xml"
		};

        /// <summary>
        /// Reads attributes first, then advances the reader until the matching draw:object end or
        /// empty element, so the caller resumes after this element.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            string element = "object";
            string xmlns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            notifyOnUpdateOfRanges = reader.XmlReader.GetAttribute("notify-on-update-of-ranges", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            filter = reader.XmlReader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            href = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");

            if (href != null)
            {
                String path = href;

                // Normalizes "./Object 1" to the manifest key form "Object 1/" used for folder
                // entries.
                if (path.StartsWith("./"))
                {
                    path = path.Substring(2);
                }

                if (!path.EndsWith("/"))
                {
                    path += "/";
                }

                Manifest manifest = reader.MainDocument.manifest;

                // Manifest lookup is exact and case-sensitive; an href that differs from the
                // manifest key only in case takes the preserved path below.
                if (manifest != null && manifest.fileEntryTable.ContainsKey(path))
                {
                    FileEntry entry = manifest.fileEntryTable[path];

                    if (entry != null && entry.MediaType == "application/vnd.oasis.opendocument.chart")
                    {
                        // The original href, not the normalized path, is passed to the
                        // sub-document constructors.
                        document = new Charts.Chart(href, reader.MainDocument.inputFileTable);
                    }
                    else if (entry != null && entry.MediaType == "application/vnd.oasis.opendocument.text")
                    {
                        document = new TextDocument(href, reader.MainDocument.inputFileTable);
                    }
                    else if (entry != null && entry.MediaType == "application/vnd.oasis.opendocument.spreadsheet")
                    {
                        document = new Spreadsheet(href, reader.MainDocument.inputFileTable);
                    }
                    else
                    {
                        // Unrecognized sub-document (e.g. a sub-presentation,
                        // or a manifest entry with no media type): mark it for verbatim
                        // preservation so the href is written back unchanged.
                        preservedFolder = path;
                        preservedMediaType = entry != null && entry.MediaType != null ? entry.MediaType : "";
                    }

                    // Only recognized sub-documents get folder-name reuse and carry-over;
                    // preserved ones keep nothing beyond the href.
                    if (document != null) {
                        // A document with nested objects keeps its source folder
                        // name on save. The folder key has no trailing slash, in
                        // line with the other detected document objects.
                        if (HasNestedObject(path, reader.MainDocument.inputFileTable)) {
                            // Example: path "Object 1/" gives sourceFolderName "Object 1", which
                            // ToString turns back into href "./Object 1".
                            sourceFolderName = path.EndsWith("/") ? path.Substring(0, path.Length - 1) : path;
                        }

                        CaptureCarriedParts(path, reader.MainDocument.inputFileTable);

                        foreach (String key in manifest.fileEntryTable.Keys)
                        {
                            FileEntry carriedEntry = manifest.fileEntryTable[key];

                            if (key != null && key.StartsWith(path) && key.Length > path.Length
                                    && carriedEntry != null && carriedEntry.MediaType != null)
                            {
                                carriedMediaTypes[key.Substring(path.Length)] = carriedEntry.MediaType;
                            }
                        }
                    }
                }
                else
                {
                    // No manifest entry at all: preserve the sub-document verbatim too.
                    // ToString() guards document != null, so saving falls through to
                    // writing the href back unchanged.
                    preservedFolder = path;
                    preservedMediaType = "";
                }
            }

            while (true)
            {
                // IsEmptyElement covers a self-closing draw:object, which produces no EndElement
                // node to stop on.
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == xmlns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Child elements of draw:object are skipped and not kept.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a list of content elements specified in this element.
        /// </summary>
        /// <returns>A list of content elements specified in this element.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of current Object.
        /// </summary>
        /// <returns>Creates a deep copy of current Object.</returns>
        public Object Clone()
        {
            Object clone = new Object();
            clone.notifyOnUpdateOfRanges = notifyOnUpdateOfRanges;
            clone.filter = filter;
            clone.href = href;
            clone.sourceFolderName = null;
            clone.preservedFolder = preservedFolder;
            clone.preservedMediaType = preservedMediaType;

            foreach (KeyValuePair<String, byte[]> carried in carriedObjectParts) {
                clone.carriedObjectParts[carried.Key] = carried.Value;
            }

            foreach (KeyValuePair<String, String> carriedType in carriedMediaTypes) {
                clone.carriedMediaTypes[carriedType.Key] = carriedType.Value;
            }

            // Recognized sub-documents are deep-copied; any other Document is shared by reference
            // between original and clone.
            if (document is Independentsoft.Office.Odf.Charts.Chart)
            {
                clone.document = ((Independentsoft.Office.Odf.Charts.Chart)document).Clone();
            }
            else if (document is TextDocument)
            {
                clone.document = ((TextDocument)document).Clone();
            }
            else if (document is Spreadsheet)
            {
                clone.document = ((Spreadsheet)document).Clone();
            }
            else
            {
                clone.document = document;
            }

            return clone;
        }

        internal override FrameContentElement CloneFrameContentElement()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            String attributesAndValues = "";

            if (notifyOnUpdateOfRanges != null)
            {
                attributesAndValues = attributesAndValues + " draw:notify-on-update-of-ranges=\"" + Util.EncodeEscapeCharacters(notifyOnUpdateOfRanges) + "\"";
            }

            if (filter != null)
            {
                attributesAndValues = attributesAndValues + " draw:filter-name=\"" + Util.EncodeEscapeCharacters(filter) + "\"";
            }

            // Every ToString call on a recognized object adds manifest and document entries to the
            // shared SharedObjects instance, so calling it twice in one save can throw on the
            // duplicate Add calls.
            if (document != null && document is Independentsoft.Office.Odf.Charts.Chart)
            {
                Independentsoft.Office.Odf.Charts.Chart chart = (Independentsoft.Office.Odf.Charts.Chart)document;

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                // Reuse the source folder name when sub-objects were
                // detected at parse time, so the archive layout matches
                // the original file. Otherwise mint a fresh
                // Object<N> folder.
                String objectName = sourceFolderName != null
                        ? sourceFolderName : sharedObjects.GetNextEmbeddedObjectName();

                // The href field itself is overwritten, so Href afterwards reports the folder
                // written on this save.
                href = "./" + objectName;

                if (chart.content != null)
                {
                    String contentPath = objectName + "/content.xml";
                    String contentXml = chart.content.ToString();
                    FileEntry entry = new FileEntry(contentPath, "text/xml");

                    // Dictionary.Add throws if the path already exists, which happens when two
                    // objects share the same sourceFolderName.
                    sharedObjects.Manifest.fileEntryTable.Add(contentPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(contentPath, contentXml);
                }

                if (chart.commonStyles != null)
                {
                    String stylesPath = objectName + "/styles.xml";
                    String stylesXml = chart.commonStyles.ToString();
                    FileEntry entry = new FileEntry(stylesPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(stylesPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(stylesPath, stylesXml);
                }

                if (chart.metaData != null)
                {
                    String metaPath = objectName + "/meta.xml";
                    String chartMetaXml = chart.metaData.ToString();
                    FileEntry entry = new FileEntry(metaPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(metaPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(metaPath, chartMetaXml);
                }

                // The folder entry keeps its trailing slash, e.g. "Object 1/", matching the form
                // Parse looks up.
                FileEntry chartEntry = new FileEntry(objectName + "/", "application/vnd.oasis.opendocument.chart");
                sharedObjects.Manifest.fileEntryTable.Add(objectName + "/", chartEntry);

                // Carry the object's other sub-parts forward next to the
                // rebuilt content under the same root.
                WriteCarriedParts(objectName, sharedObjects);

                attributesAndValues = attributesAndValues + " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                attributesAndValues += " xlink:type=\"simple\"";
                attributesAndValues += " xlink:show=\"embed\"";
                attributesAndValues += " xlink:actuate=\"onLoad\"";
            }
            else if (document != null && document is TextDocument)
            {
                TextDocument textDocument = (TextDocument)document;

                SharedObjects sharedObjects = SharedObjects.GetInstance();
                String objectName = sourceFolderName != null
                        ? sourceFolderName : sharedObjects.GetNextEmbeddedObjectName();
                href = "./" + objectName;

                if (textDocument.content != null)
                {
                    String contentPath = objectName + "/content.xml";
                    String contentXml = textDocument.content.ToString();
                    FileEntry entry = new FileEntry(contentPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(contentPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(contentPath, contentXml);
                }

                if (textDocument.commonStyles != null)
                {
                    String stylesPath = objectName + "/styles.xml";
                    String stylesXml = textDocument.commonStyles.ToString();
                    FileEntry entry = new FileEntry(stylesPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(stylesPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(stylesPath, stylesXml);
                }

                if (textDocument.metaData != null)
                {
                    String metaPath = objectName + "/meta.xml";
                    String metaXml = textDocument.metaData.ToString();
                    FileEntry entry = new FileEntry(metaPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(metaPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(metaPath, metaXml);
                }

                FileEntry folderEntry = new FileEntry(objectName + "/", "application/vnd.oasis.opendocument.text");
                sharedObjects.Manifest.fileEntryTable.Add(objectName + "/", folderEntry);

                // Same sequence as the chart branch, with the text media type on the folder entry.
                WriteCarriedParts(objectName, sharedObjects);

                attributesAndValues = attributesAndValues + " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                attributesAndValues += " xlink:type=\"simple\"";
                attributesAndValues += " xlink:show=\"embed\"";
                attributesAndValues += " xlink:actuate=\"onLoad\"";
            }
            else if (document != null && document is Spreadsheet)
            {
                Spreadsheet spreadsheetDocument = (Spreadsheet)document;

                SharedObjects sharedObjects = SharedObjects.GetInstance();
                String objectName = sourceFolderName != null
                        ? sourceFolderName : sharedObjects.GetNextEmbeddedObjectName();
                href = "./" + objectName;

                if (spreadsheetDocument.spreadsheetElement != null)
                {
                    String contentPath = objectName + "/content.xml";
                    String contentXml = spreadsheetDocument.spreadsheetElement.ToString();
                    FileEntry entry = new FileEntry(contentPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(contentPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(contentPath, contentXml);
                }

                if (spreadsheetDocument.commonStyles != null)
                {
                    String stylesPath = objectName + "/styles.xml";
                    String stylesXml = spreadsheetDocument.commonStyles.ToString();
                    FileEntry entry = new FileEntry(stylesPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(stylesPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(stylesPath, stylesXml);
                }

                if (spreadsheetDocument.metaData != null)
                {
                    String metaPath = objectName + "/meta.xml";
                    String metaXml = spreadsheetDocument.metaData.ToString();
                    FileEntry entry = new FileEntry(metaPath, "text/xml");

                    sharedObjects.Manifest.fileEntryTable.Add(metaPath, entry);
                    sharedObjects.EmbeddedDocuments.Add(metaPath, metaXml);
                }

                FileEntry folderEntry = new FileEntry(objectName + "/", "application/vnd.oasis.opendocument.spreadsheet");
                sharedObjects.Manifest.fileEntryTable.Add(objectName + "/", folderEntry);

                // Same sequence as the chart branch, with the spreadsheet media type on the folder
                // entry.
                WriteCarriedParts(objectName, sharedObjects);

                attributesAndValues = attributesAndValues + " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                attributesAndValues += " xlink:type=\"simple\"";
                attributesAndValues += " xlink:show=\"embed\"";
                attributesAndValues += " xlink:actuate=\"onLoad\"";
            }
            else if (href != null && preservedFolder != null)
            {
                // Unrecognized embedded sub-document: record its source folder and
                // media type, and write the reference itself back unchanged.
                SharedObjects.GetInstance().PreservedEmbeddedObjects[preservedFolder] = preservedMediaType;

                attributesAndValues = attributesAndValues + " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                attributesAndValues += " xlink:type=\"simple\"";
                attributesAndValues += " xlink:show=\"embed\"";
                attributesAndValues += " xlink:actuate=\"onLoad\"";
            }

            // With no recognized document and no preserved folder, the element is written without
            // any xlink attributes.
            return "<draw:object" + attributesAndValues + "/>";
        }

        /// <summary>
        /// Gets or sets a document.
        /// </summary>
        public Document Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Gets or sets a value whether the chart notifies its estimations of series value ranges on update.
        /// </summary>
        public String NotifyOnUpdateOfRanges
        {
            get { return notifyOnUpdateOfRanges; }
            set { notifyOnUpdateOfRanges = value; }
        }

        /// <summary>
        /// Gets or sets a filter name.
        /// </summary>
        public String Filter
        {
            get { return filter; }
            set { filter = value; }
        }
    }
}
