/*
 * Reads and writes the document metadata part of an OpenDocument package. The constructor that
 * takes a byte buffer parses the XML into per-field state, Clone copies that state, and ToString
 * rebuilds a complete metadata XML document from it. Parsing walks the XML once and dispatches on
 * each element's local name and namespace inside office:meta, filling one field per recognized
 * element and collecting keywords and user-defined entries in lists. Date elements are kept twice,
 * as a parsed DateTime and as the raw text, and ToString prefers the raw text so values read from
 * a file are written back unchanged. Unset fields stay null, DateTime.MinValue or -1, and ToString
 * leaves out the matching element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class MetaData
    {
        /// <summary>
        /// Comes from the transformation attribute in the grddl namespace. When it is non-null,
        /// ToString writes it back together with the grddl namespace declaration.
        /// </summary>
        private string grddlTransformation;
        internal string generator;
        internal DateTime creationDate;
        internal string title;
        internal string description;
        internal string subject;
        internal string language;
        internal string keywords;
        /// <summary>
        /// Every meta:keyword element read is appended here in document order. ToString writes one
        /// keyword element per entry and falls back to the single keywords string only when this
        /// list is empty.
        /// </summary>
        internal IList<string> keywordList = new List<string>();
        /// <summary>
        /// -1 means not set. ToString writes editing-cycles only for values above -1, so a value of
        /// 0 is still written.
        /// </summary>
        internal int editingCycles = -1;
        internal string initialCreator;
        internal string creator;
        internal string printedBy;

        /// <summary>
        /// lastModified, printDate and creationDate stay at default(DateTime), which equals
        /// DateTime.MinValue, when their elements are absent or empty. ToString treats that value
        /// as unset.
        /// </summary>
        internal DateTime lastModified;
        internal DateTime printDate;

        /// <summary>
        /// Raw text of the three date elements exactly as read. When non-empty, ToString writes
        /// these instead of the formatted DateTime, so the original text survives a round trip even
        /// if its form differs from the fixed output format.
        /// </summary>
        internal string creationDateVerbatim;
        internal string lastModifiedVerbatim;
        internal string printDateVerbatim;

        /// <summary>
        /// Kept as the raw string and never parsed or checked.
        /// </summary>
        internal string editingDuration;

        internal IList<UserDefinedMetadataElement> userDefinedMetadataElements = new List<UserDefinedMetadataElement>();

        /// <summary>
        /// template and statistic stay null until their elements are parsed. Clone and ToString
        /// skip them while null.
        /// </summary>
        internal Template template;
        internal DocumentStatistic statistic;

        /// <summary>
        /// Used by Clone; leaves every field at its unset value.
        /// </summary>
        internal MetaData()
        {
        }

        /// <summary>
        /// Fills the fields from the metadata XML held in buffer; see Parse.
        /// </summary>
        internal MetaData(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            // The stream is disposed when the using block ends, so all reading happens inside it.
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream);

                // Read before the first Read call, so it comes from the node the reader is on
                // right after construction. GetAttribute returns null when the attribute is
                // absent, which keeps the grddl declaration out of ToString output.
                grddlTransformation = reader.XmlReader.GetAttribute("transformation", NamespaceConstants.Grddl);

                // The outer loop scans every node of the document, and only an office:meta start
                // element starts the inner loop. A second office:meta element would be parsed as
                // well, overwriting scalar fields and appending to the lists.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "meta" && reader.XmlReader.NamespaceURI == NamespaceConstants.Office)
                    {
                        // The inner loop ends at the office:meta end tag, or on its first pass if
                        // office:meta is written as an empty element.
                        string endElementName = "meta";
                        string endElementNamespaceUri = NamespaceConstants.Office;

                        while (true)
                        {
                            // Each branch matches local name and namespace together. title,
                            // description, subject, language, creator and date are taken from the
                            // Dublin Core namespace and the rest from the meta namespace, so a
                            // generator element in the wrong namespace is passed over.
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "generator" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                generator = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                title = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "description" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                description = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "subject" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                subject = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "language" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                language = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "keyword" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                // The value is appended to keywordList while keywords is
                                // overwritten, so after parsing keywords holds only the last
                                // keyword read.
                                string value = reader.ReadString();
                                keywords = value;
                                keywordList.Add(value);
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "editing-cycles" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                string value = reader.ReadString();
                                // Missing or empty text leaves editingCycles at -1; otherwise the
                                // value comes from Util.ParseInteger.
                                if (value != null && value.Length > 0)
                                {
                                    editingCycles = Util.ParseInteger(value);
                                }
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "editing-duration" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                editingDuration = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "initial-creator" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                initialCreator = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "printed-by" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                printedBy = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creator" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                creator = reader.ReadString();
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creation-date" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                string value = reader.ReadString();

                                // An empty creation-date element leaves both creationDate and
                                // creationDateVerbatim unset, so ToString writes no creation-date
                                // element. The two date branches below follow the same rule.
                                if (value != null && value.Length > 0)
                                {
                                    creationDate = Util.ParseDate(value);
                                    creationDateVerbatim = value;
                                }
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == NamespaceConstants.Dc)
                            {
                                // dc:date holds the last-modified time and fills lastModified and
                                // lastModifiedVerbatim.
                                string value = reader.ReadString();

                                if (value != null && value.Length > 0)
                                {
                                    lastModified = Util.ParseDate(value);
                                    lastModifiedVerbatim = value;
                                }
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "print-date" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                string value = reader.ReadString();

                                if (value != null && value.Length > 0)
                                {
                                    printDate = Util.ParseDate(value);
                                    printDateVerbatim = value;
                                }
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-defined" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                // User-defined entries, the template and the statistic are parsed
                                // by their own constructors from the current reader position. Each
                                // repeated user-defined element adds another entry, while a
                                // repeated template or document-statistic replaces the earlier
                                // object.
                                UserDefinedMetadataElement val = new UserDefinedMetadataElement(reader);
                                userDefinedMetadataElements.Add(val);
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "template" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                template = new Template(reader);
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "document-statistic" && reader.XmlReader.NamespaceURI == NamespaceConstants.Meta)
                            {
                                statistic = new DocumentStatistic(reader);
                            }

                            // The test runs after the dispatch so that an empty office:meta, which
                            // reports IsEmptyElement on its start tag, ends the loop on the first
                            // pass. Otherwise the loop ends on the office:meta end tag.
                            if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            // Advances to the next node; unrecognized nodes are passed over one
                            // Read at a time.
                            reader.XmlReader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an independent copy of every field. Strings and value fields are assigned
        /// directly, keywordList gets a new list with the same entries, and template, statistic and
        /// each user-defined element are copied through their own Clone, so changing those objects
        /// on the copy does not touch the original.
        /// </summary>
        public MetaData Clone()
        {
            MetaData metaData = new MetaData();
            metaData.creationDate = creationDate;
            metaData.creator = creator;
            metaData.description = description;
            metaData.editingCycles = editingCycles;
            metaData.editingDuration = editingDuration;
            metaData.generator = generator;
            metaData.grddlTransformation = grddlTransformation;
            metaData.initialCreator = initialCreator;
            metaData.keywords = keywords;

            foreach (string keyword in keywordList)
            {
                metaData.keywordList.Add(keyword);
            }

            metaData.language = language;
            metaData.lastModified = lastModified;
            metaData.printDate = printDate;
            metaData.creationDateVerbatim = creationDateVerbatim;
            metaData.lastModifiedVerbatim = lastModifiedVerbatim;
            metaData.printDateVerbatim = printDateVerbatim;
            metaData.printedBy = printedBy;
            metaData.subject = subject;

            if (template != null)
            {
                metaData.template = template.Clone();
            }

            if (statistic != null)
            {
                metaData.statistic = statistic.Clone();
            }

            metaData.title = title;

            foreach (UserDefinedMetadataElement item in userDefinedMetadataElements)
            {
                metaData.userDefinedMetadataElements.Add(item.Clone());
            }

            return metaData;
        }

        /// <summary>
        /// Builds the whole metadata document as one string. It writes an XML declaration, then the
        /// office:document-meta root declaring the office, dc, meta and xlink prefixes (plus grddl
        /// when grddlTransformation is set) and office:version 1.2. Child elements follow a fixed
        /// order no matter what order the input had, and null strings and unset dates or counts are
        /// left out. Text values pass through Util.EncodeEscapeCharacters, and the template,
        /// user-defined elements and statistic supply their own XML.
        /// </summary>
        public override string ToString()
        {
            string result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

            result += "<office:document-meta " + ((grddlTransformation != null) ? "grddl:transformation=\"" + Util.EncodeEscapeCharacters(grddlTransformation) + "\" xmlns:grddl=\"http://www.w3.org/2003/g/data-view#\" " : "") + "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" office:version=\"1.2\">";

            result += "<office:meta>";

            if (generator != null)
            {
                result += "<meta:generator>" + Util.EncodeEscapeCharacters(generator) + "</meta:generator>";
            }

            if (title != null)
            {
                result += "<dc:title>" + Util.EncodeEscapeCharacters(title) + "</dc:title>";
            }

            if (description != null)
            {
                result += "<dc:description>" + Util.EncodeEscapeCharacters(description) + "</dc:description>";
            }

            if (subject != null)
            {
                result += "<dc:subject>" + Util.EncodeEscapeCharacters(subject) + "</dc:subject>";
            }

            // keywordList takes precedence: three entries produce three meta:keyword elements. The
            // keywords string is written as a single element only when the list is empty.
            if (keywordList.Count > 0)
            {
                for (int i = 0; i < keywordList.Count; i++)
                {
                    result += "<meta:keyword>" + Util.EncodeEscapeCharacters(keywordList[i]) + "</meta:keyword>";
                }
            }
            else if (keywords != null)
            {
                result += "<meta:keyword>" + Util.EncodeEscapeCharacters(keywords) + "</meta:keyword>";
            }

            if (initialCreator != null)
            {
                result += "<meta:initial-creator>" + Util.EncodeEscapeCharacters(initialCreator) + "</meta:initial-creator>";
            }

            // Raw text wins when present. Otherwise a date later than DateTime.MinValue is
            // formatted with the invariant culture as year-month-day, a literal T, then 24-hour
            // hours, minutes and seconds, with no fraction or time zone. dc:date and
            // meta:print-date below make the same two-step choice.
            if (creationDateVerbatim != null && creationDateVerbatim.Length > 0)
            {
                result += "<meta:creation-date>" + Util.EncodeEscapeCharacters(creationDateVerbatim) + "</meta:creation-date>";
            }
            else if (creationDate.CompareTo(DateTime.MinValue) > 0)
            {
                result += "<meta:creation-date>" + creationDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</meta:creation-date>";
            }

            if (lastModifiedVerbatim != null && lastModifiedVerbatim.Length > 0)
            {
                result += "<dc:date>" + Util.EncodeEscapeCharacters(lastModifiedVerbatim) + "</dc:date>";
            }
            else if (lastModified.CompareTo(DateTime.MinValue) > 0)
            {
                result += "<dc:date>" + lastModified.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</dc:date>";
            }

            if (language != null)
            {
                result += "<dc:language>" + Util.EncodeEscapeCharacters(language) + "</dc:language>";
            }

            if (creator != null)
            {
                result += "<dc:creator>" + Util.EncodeEscapeCharacters(creator) + "</dc:creator>";
            }

            if (printedBy != null)
            {
                result += "<meta:printed-by>" + Util.EncodeEscapeCharacters(printedBy) + "</meta:printed-by>";
            }

            if (printDateVerbatim != null && printDateVerbatim.Length > 0)
            {
                result += "<meta:print-date>" + Util.EncodeEscapeCharacters(printDateVerbatim) + "</meta:print-date>";
            }
            else if (printDate.CompareTo(DateTime.MinValue) > 0)
            {
                result += "<meta:print-date>" + printDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</meta:print-date>";
            }

            // Only values above -1 are written: a parsed 0 is written as 0, while the initial -1
            // writes nothing.
            if (editingCycles > -1)
            {
                result += "<meta:editing-cycles>" + editingCycles.ToString() + "</meta:editing-cycles>";
            }

            if (editingDuration != null)
            {
                result += "<meta:editing-duration>" + Util.EncodeEscapeCharacters(editingDuration) + "</meta:editing-duration>";
            }

            // The template is written before the user-defined elements, and the statistic comes
            // last.
            if (template != null)
            {
                result += template.ToString();
            }

            for (int i = 0; i < userDefinedMetadataElements.Count; i++)
            {
                result += userDefinedMetadataElements[i].ToString();
            }

            if (statistic != null)
            {
                result += statistic.ToString();
            }

            // Closes office:meta and the root together. The root is written even when every field
            // is unset, which gives an empty office:meta.
            result += "</office:meta></office:document-meta>";

            return result;
        }
    }
}
