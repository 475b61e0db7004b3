/*
 * Reads and writes the ODF draw:object element, which links a frame to a chart, text document or
 * spreadsheet stored inside the same package. When read, the xlink:href value is looked up in the
 * package manifest, and the entry's media type decides which document class loads the embedded
 * part. ToString reverses this: it serializes the held document's content, styles and meta into
 * the package returned by Odf.Package.GetCurrent, adds manifest entries, and writes the href. A
 * current package must therefore exist before ToString is called on an object that holds a
 * document.
 */
using Independentsoft.Office.Odf.Charts;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// This element represents objects that use formats other than OpenDocument. Examples include objects using MathML to define formulas.
	/// </summary>
	public class Object : FrameContentElement
	{
		/// <summary>
		/// Raw attribute values are kept as read; null means the attribute was absent and is not
		/// written back.
		/// </summary>
		private string notifyOnUpdateOfRanges;
		private string filter;
		private string documentLocation;
		private Document document;

		/// <summary>
		/// Initializes a new instance of the <see cref="Object"/> class.
		/// </summary>
		public Object()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the draw:object start element, since the
		/// attributes are read from the current node.
		/// </summary>
		internal Object(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string currentName = "draw:object";
			string currentNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// Attributes are fetched before the loop below moves the reader away from the start
			// element.
			notifyOnUpdateOfRanges = reader.Reader.GetAttribute("notify-on-update-of-ranges", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			filter = reader.Reader.GetAttribute("filter-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			documentLocation = reader.Reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

			if (documentLocation != null)
			{
				string location = documentLocation;

				// Normalizes the href into a manifest key, for example "./Object 1" becomes
				// "Object 1" and then "Object 1/".
				if (location.StartsWith("./"))
				{
					location = location.Substring(2);
				}
				if (!location.EndsWith("/"))
				{
					location += "/";
				}
				// With no manifest, or with no matching key, document stays null and
				// documentLocation keeps the raw href.
				Manifest manifest = reader.Document.Manifest;

				if (manifest != null)
				{
					if (manifest.Entries.ContainsKey(location))
					{
						FileEntry fileEntry = manifest.Entries[location];

						// Each recognized media type selects a loader that receives the original
						// href, not the normalized key, together with the package.
						if (fileEntry != null && fileEntry.MediaType == "application/vnd.oasis.opendocument.chart")
						{
							this.document = new Chart(documentLocation, reader.Document.Package);
						}
						else if (fileEntry != null && fileEntry.MediaType == "application/vnd.oasis.opendocument.text")
						{
							this.document = new TextDocument(documentLocation, reader.Document.Package);
						}
						else if (fileEntry != null && fileEntry.MediaType == "application/vnd.oasis.opendocument.spreadsheet")
						{
							this.document = new Spreadsheet(documentLocation, reader.Document.Package);
						}
						else
						{
							// Clears the location only when the manifest entry exists but its
							// media type is not one of the three handled here.
							documentLocation = null;
						}
					}
				}
			}

			// Advances one node at a time. The check runs before each Read, so an element that is
			// already empty or closing stops the loop at once, and any child nodes are passed over
			// unread.
			while (true)
			{
				if (reader.Reader.LocalName == currentName && reader.Reader.NamespaceURI == currentNamespace && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Returns list of immediate content elements.
		/// </summary>
		/// <returns>List of immediate content elements</returns>
		public override IList<IContentElement> GetContentElements()
		{
			// A new empty list is returned on every call, so embedded content is never exposed as
			// child elements.
			return new List<IContentElement>();
		}

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>Copy of this object</returns>
		public Object Clone()
		{
			// Copies the field values; the clone refers to the same Document instance as the
			// original.
			Object copy = new Object();

			copy.notifyOnUpdateOfRanges = notifyOnUpdateOfRanges;
			copy.filter = filter;
			copy.documentLocation = documentLocation;
			copy.document = document;

			return copy;
		}

		internal override FrameContentElement Copy()
		{
			// Lets the frame machinery copy its content through the same path as the public Clone.
			return Clone();
		}

		public override string ToString()
		{
			// Attributes are collected with a leading space each, so the result can be appended
			// directly after the element name.
			string frameObject = "";

			if (notifyOnUpdateOfRanges != null)
			{
				frameObject = frameObject + " " + "draw:notify-on-update-of-ranges=\"" + OdfConverter.ConvertToXmlAttribute(notifyOnUpdateOfRanges) + "\"";
			}

			if (filter != null)
			{
				frameObject = frameObject + " " + "draw:filter-name=\"" + OdfConverter.ConvertToXmlAttribute(filter) + "\"";
			}

			// An href is emitted only when a document is held; a location that was read but never
			// resolved to a document is dropped on write.
			if (document != null)
			{
				if (document is Chart)
				{
					Chart chart = (Chart)document;

					// Uses the package that is current at serialization time rather than the one
					// the object was read from.
					Odf.Package package = Odf.Package.GetCurrent();

					// A new location is taken on every call, and documentLocation is overwritten
					// with it prefixed by "./", so each serialization stores the parts under the
					// location just returned.
					string location = package.GetRandomURI();
					documentLocation = "./" + location;

					// Each non-null part becomes a text/xml file named by appending its standard
					// file name directly to the location, and it is registered in both the
					// manifest and the package contents.
					if (chart.Content != null)
					{
						string name = location + "content.xml";
						string content = chart.Content.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (chart.Styles != null)
					{
						string name = location + "styles.xml";
						string content = chart.Styles.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (chart.Meta != null)
					{
						string name = location + "meta.xml";
						string content = chart.Meta.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					// The folder entry carries the media type that Read later checks to choose the
					// document class.
					FileEntry fileEntry = new FileEntry(location + "/", "application/vnd.oasis.opendocument.chart");
					package.Manifest.Entries.Add(location + "/", fileEntry);

					// The xlink attributes mark the link as an embedded object loaded together
					// with the frame.
					frameObject = frameObject + " " + "xlink:href=\"" + OdfConverter.ConvertToXmlAttribute(documentLocation) + "\"";

					frameObject += " " + "xlink:type=\"simple\"";
					frameObject += " " + "xlink:show=\"embed\"";
					frameObject += " " + "xlink:actuate=\"onLoad\"";
				}
				else if (document is TextDocument)
				{
					TextDocument text = (TextDocument)document;

					Odf.Package package = Odf.Package.GetCurrent();

					string location = package.GetRandomURI();
					documentLocation = "./" + location;

					if (text.Content != null)
					{
						string name = location + "content.xml";
						string content = text.Content.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (text.Styles != null)
					{
						string name = location + "styles.xml";
						string content = text.Styles.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (text.Meta != null)
					{
						string name = location + "meta.xml";
						string content = text.Meta.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					FileEntry fileEntry = new FileEntry(location + "/", "application/vnd.oasis.opendocument.text");
					package.Manifest.Entries.Add(location + "/", fileEntry);

					frameObject = frameObject + " " + "xlink:href=\"" + OdfConverter.ConvertToXmlAttribute(documentLocation) + "\"";

					frameObject += " " + "xlink:type=\"simple\"";
					frameObject += " " + "xlink:show=\"embed\"";
					frameObject += " " + "xlink:actuate=\"onLoad\"";
				}
				else if (document is Spreadsheet)
				{
					// Follows the same steps as the chart and text branches; only the folder's
					// media type differs.
					Spreadsheet spreadsheet = (Spreadsheet)document;

					Odf.Package package = Odf.Package.GetCurrent();

					string location = package.GetRandomURI();
					documentLocation = "./" + location;

					if (spreadsheet.Content != null)
					{
						string name = location + "content.xml";
						string content = spreadsheet.Content.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (spreadsheet.Styles != null)
					{
						string name = location + "styles.xml";
						string content = spreadsheet.Styles.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					if (spreadsheet.Meta != null)
					{
						string name = location + "meta.xml";
						string content = spreadsheet.Meta.ToString();
						FileEntry entry = new FileEntry(name, "text/xml");
						package.Manifest.Entries.Add(name, entry);
						package.Contents.Add(name, content);
					}

					FileEntry fileEntry = new FileEntry(location + "/", "application/vnd.oasis.opendocument.spreadsheet");
					package.Manifest.Entries.Add(location + "/", fileEntry);

					frameObject = frameObject + " " + "xlink:href=\"" + OdfConverter.ConvertToXmlAttribute(documentLocation) + "\"";

					frameObject += " " + "xlink:type=\"simple\"";
					frameObject += " " + "xlink:show=\"embed\"";
					frameObject += " " + "xlink:actuate=\"onLoad\"";
				}
			}

			// Always produces a self-closing element, because the embedded data lives in separate
			// package files.
			return "<draw:object" + frameObject + "/>";
		}

		/// <summary>
		/// Gets or sets document.
		/// </summary>
		public Document Document
		{
			// Assigning a Chart, TextDocument or Spreadsheet here makes ToString embed it; any
			// other Document type is written without an href.
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// Gets or sets notify on update of ranges.
		/// </summary>
		public string NotifyOnUpdateOfRanges
		{
			get { return notifyOnUpdateOfRanges; }
			set { notifyOnUpdateOfRanges = value; }
		}

		/// <summary>
		/// Gets or sets filter.
		/// </summary>
		public string Filter
		{
			get { return filter; }
			set { filter = value; }
		}
	}
}
