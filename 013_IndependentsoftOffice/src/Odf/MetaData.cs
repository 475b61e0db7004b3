/*
 * Reads the office:document-meta part of an OpenDocument meta XML byte array into fields, and
 * writes those fields back out as an office:meta fragment. The internal byte-array constructor
 * calls Parse, which walks the XML and stores each known child element's text in one field.
 * ToString later reads the same fields to rebuild the XML, and Clone copies them. Each field is
 * read from and written to the same element, so a parse followed by ToString keeps every value it
 * recognised.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents metadata information in an annotation. The metadata content is a collection of general purpose meta information elements defined in the meta data file (meta.xml) that is part of an OpenDocument package.
	/// </summary>
	/// <remarks>The <see cref="Independentsoft.Office.Odf.MetaData"/> class provides access to the annotation’s metadata information.</remarks>
	public class MetaData
	{
		internal string creator;
		internal DateTime date;
		internal string subject;
		internal string title;
		internal string description;
		internal string printedBy;
		internal string initials;
		internal string authorName;
		internal string authorInitials;
		internal string colorscheme;
		internal DateTime creationDate;
		internal DateTime printDate;
		internal Template template;
		internal string keywords;
		internal DocumentStatistic statistic;
		/// <summary>
		/// -1 means "not set". ToString writes meta:editing-cycles only when the value is above -1,
		/// so 0 is emitted as &lt;meta:editing-cycles&gt;0&lt;/meta:editing-cycles&gt;.
		/// </summary>
		internal int editingCycles = -1;
		/// <summary>
		/// Initialised here so Parse and Clone can add items without a null check.
		/// </summary>
		internal IList<UserDefinedMetadataElement> elements = new List<UserDefinedMetadataElement>();

		internal MetaData()
		{
		}

		internal MetaData(byte[] b)
		{
			Parse(b);
		}

		private void Parse(byte[] b)
		{
			using (MemoryStream stream = new MemoryStream(b))
			{
                Particle particle = new Particle(stream);

				while (particle.xmlTextReader.Read())
				{
					if (particle.xmlTextReader.IsStartElement())
					{
						// Start elements that come before office:document-meta are skipped by the
						// outer Read loop; only nodes inside it reach the inner loop.
						if (particle.xmlTextReader.LocalName == "document-meta" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
						{
							string tmpName = "document-meta";
							string tmpNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

							// The inner loop checks the current node and then advances with the
							// Read at the bottom of the loop. The break below is its only exit,
							// because the return value of Read is not tested.
							while (true)
							{
								if (particle.xmlTextReader.IsStartElement())
								{
									if (particle.xmlTextReader.LocalName == "generator" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										// The field names do not match the elements they hold. For
										// example, printedBy holds dc:language, initials holds
										// meta:initial-creator and colorscheme holds
										// meta:editing-duration. ToString writes each field back
										// to the same element it came from.
										creator = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "subject" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										subject = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "title" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										title = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "description" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										description = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "language" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										printedBy = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "initial-creator" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										initials = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "editing-cycles" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										string tmp = particle.ReadString();

										if (tmp != null && tmp.Length > 0)
										{
											// Int32.Parse throws FormatException for non-numeric
											// text. If the element is missing or empty,
											// editingCycles stays -1.
											editingCycles = Int32.Parse(tmp);
										}
									}
									else if (particle.xmlTextReader.LocalName == "keyword" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										keywords = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "print-by" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										authorName = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "editing-duration" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										colorscheme = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "creator" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										authorInitials = particle.ReadString();
									}
									else if (particle.xmlTextReader.LocalName == "creation-date" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										string tmp = particle.ReadString();

										if (tmp != null && tmp.Length > 0)
										{
											// meta:creation-date goes into date, and dc:date goes
											// into creationDate; ToString uses the same crossed
											// pairing.
											date = Utilities.ParseDateTime(tmp);
										}
									}
									else if (particle.xmlTextReader.LocalName == "date" && particle.xmlTextReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
									{
										string tmp = particle.ReadString();

										if (tmp != null && tmp.Length > 0)
										{
											creationDate = Utilities.ParseDateTime(tmp);
										}
									}
									else if (particle.xmlTextReader.LocalName == "print-date" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										string tmp = particle.ReadString();

										if (tmp != null && tmp.Length > 0)
										{
											printDate = Utilities.ParseDateTime(tmp);
										}
									}
									else if (particle.xmlTextReader.LocalName == "user-defined" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										// Each meta:user-defined element adds one entry, in
										// document order, so duplicates are kept. Template and
										// DocumentStatistic are single fields, so a later element
										// of either kind replaces an earlier one.
										UserDefinedMetadataElement item = new UserDefinedMetadataElement(particle);
										elements.Add(item);
									}
									else if (particle.xmlTextReader.LocalName == "template" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										template = new Template(particle);
									}
									else if (particle.xmlTextReader.LocalName == "document-statistic" && particle.xmlTextReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
									{
										statistic = new DocumentStatistic(particle);
									}
								}

								// This stops at the closing document-meta tag, or immediately when
								// the element is written self-closing. Without this check the loop
								// would keep calling Read past the end of the input and never
								// exit.
								if (particle.xmlTextReader.LocalName == tmpName && particle.xmlTextReader.NamespaceURI == tmpNamespaceURI && (particle.xmlTextReader.NodeType == XmlNodeType.EndElement || particle.xmlTextReader.IsEmptyElement))
								{
									break;
								}
								particle.xmlTextReader.Read(); // move to next element
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public MetaData Clone()
		{
			// The new instance starts with its own empty elements list and editingCycles of -1;
			// every field is then copied over.
			MetaData cloned = new MetaData();
			cloned.creationDate = this.creationDate;
			cloned.date = this.date;
			cloned.editingCycles = this.editingCycles;
			cloned.keywords = this.keywords;
			// These copies share the template and statistic references; the null checks below
			// replace them with clones whenever they are set.
			cloned.statistic = this.statistic;
			cloned.template = this.template;
			cloned.title = this.title;
			cloned.colorscheme = this.colorscheme;
			cloned.creator = this.creator;
			cloned.description = this.description;
			cloned.initials = this.initials;
			cloned.printDate = this.printDate;
			cloned.subject = this.subject;

			if (template != null)
			{
				cloned.template = template.Clone();
			}

			if (statistic != null)
			{
				cloned.statistic = statistic.Clone();
			}

			cloned.authorInitials = authorInitials;
			cloned.authorName = authorName;
			cloned.printedBy = printedBy;

			// Each user-defined element is cloned, so changing the copy's list or its items does
			// not change this instance.
			foreach (UserDefinedMetadataElement item in this.elements)
			{
				cloned.elements.Add(item.Clone());
			}

			return cloned;
		}

		/// <summary>
		/// Returns the annotation metadata content as a string.
		/// </summary>
		/// <returns> A string representing the annotation metadata content.</returns>
		public override string ToString()
		{
			// The output is built by concatenation in a fixed order, not the order of the source
			// XML. A string field is written only when it is not null, so an empty string still
			// produces an empty element.
			string text = "<office:meta>";

			if (creator != null)
			{
				text += "<meta:generator>" + Utilities.EncodeToXml(creator) + "</meta:generator>";
			}

			if (subject != null)
			{
				text += "<dc:subject>" + Utilities.EncodeToXml(subject) + "</dc:subject>";
			}

			if (title != null)
			{
				text += "<dc:title>" + Utilities.EncodeToXml(title) + "</dc:title>";
			}

			if (description != null)
			{
				text += "<dc:description>" + Utilities.EncodeToXml(description) + "</dc:description>";
			}

			if (initials != null)
			{
				text += "<meta:initial-creator>" + Utilities.EncodeToXml(initials) + "</meta:initial-creator>";
			}

			if (authorName != null)
			{
				text += "<meta:print-by>" + Utilities.EncodeToXml(authorName) + "</meta:print-by>";
			}

			// An unset DateTime equals DateTime.MinValue and fails this test, so it is left out. A
			// parsed value that is exactly MinValue is also dropped.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
				// The invariant-culture format has no fractional seconds and no time-zone offset,
				// so any of that detail in the parsed value is lost when it is written back.
				text += "<meta:creation-date>" + date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</meta:creation-date>";
			}

			if (creationDate.CompareTo(DateTime.MinValue) > 0)
			{
				text += "<dc:date>" + creationDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</dc:date>";
			}

			if (printedBy != null)
			{
				text += "<dc:language>" + Utilities.EncodeToXml(printedBy) + "</dc:language>";
			}

			if (authorInitials != null)
			{
				text += "<dc:creator>" + Utilities.EncodeToXml(authorInitials) + "</dc:creator>";
			}

			if (colorscheme != null)
			{
				text += "<meta:editing-duration>" + Utilities.EncodeToXml(colorscheme) + "</meta:editing-duration>";
			}

			if (printDate.CompareTo(DateTime.MinValue) > 0)
			{
				text += "<meta:print-date>" + printDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</meta:print-date>";
			}

			if (editingCycles > -1)
			{
				text += "<meta:editing-cycles>" + editingCycles.ToString() + "</meta:editing-cycles>";
			}

			if (keywords != null)
			{
				text += "<meta:keyword>" + Utilities.EncodeToXml(keywords) + "</meta:keyword>";
			}

			// Template, then each user-defined element in list order, then statistics are appended
			// using their own ToString output.
			if (template != null)
			{
				text += template.ToString();
			}

			for (int i = 0; i < elements.Count; i++)
			{
				text += elements[i].ToString();
			}

			if (statistic != null)
			{
				text += statistic.ToString();
			}

			// The fragment uses the office, meta and dc prefixes without declaring their
			// namespaces.
			text += "</office:meta>";

			return text;
		}
	}
}
