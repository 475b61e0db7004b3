/*
 * Holds one ODF text:bibliography-mark: a bibliography type, thirty-one optional string fields and
 * the mark's inline text. The internal constructor fills it from an InternalXmlReader placed on
 * the start element. It reads each attribute in the text namespace, then collects text until the
 * matching end. ToString writes the same fields back as XML and leaves out any string field that
 * is null. As a leaf in the content tree it reports no child elements, its parent comes through
 * IContentElement.SetParent, and Clone copies every field except the parent.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class BibliographyMark : IParagraphContent, IContentElement
	{
		/// <summary>
		/// The mark's inline text. Null means no text was read or set, and ToString then writes a
		/// self-closing element. An empty string instead gives an open and a close tag with nothing
		/// between them.
		/// </summary>
		private string                  value;
        /// <summary>
        /// ToString writes this on every call, even if it was never set, so an unset mark still
        /// carries the enum's default value as converted by EnumUtil.
        /// </summary>
        private BibliographyType        type;
        /// <summary>
        /// Like every string field below, null means the attribute is absent. Parse stores null
        /// when XmlReader.GetAttribute finds no such attribute, and ToString then omits it. An
        /// empty string is kept and written back as an empty attribute.
        /// </summary>
        private string                  identifier;
        private string                  address;
        private string                  annote;
        private string                  author;
        private string                  booktitle;
        private string                  chapter;
        private string                  edition;
        private string                  editor;
        private string                  howpublished;
        private string                  institution;
        private string                  journal;
        private string                  month;
        private string                  note;
        private string                  number;
        private string                  organizations;
        private string                  pages;
        private string                  publisher;
        private string                  school;
        private string                  series;
        private string                  title;
        /// <summary>
        /// Read from and written to the hyphenated XML name text:report-type, unlike its camel-case
        /// field name.
        /// </summary>
        private string                  reportType;
        private string                  volume;
        private string                  year;
        private string                  url;
        private string                  custom1;
        private string                  custom2;
        private string                  custom3;
        private string                  custom4;
        private string                  custom5;
        private string                  isbn;
        private string                  issn;
        /// <summary>
        /// Set only through the explicit IContentElement.SetParent, typically by a container's
        /// GetContentElements. It is not part of the XML, and Clone does not carry it over.
        /// </summary>
        private IContentElement         parent;

        /// <summary>
        /// Creates an empty mark with every string and Value null, so ToString gives a self-closing
        /// element with only the bibliography type.
        /// </summary>
        public BibliographyMark()
		{
		}

        /// <summary>
        /// Expects the reader on the text:bibliography-mark start element, because Parse reads
        /// attributes from the current node before it moves on.
        /// </summary>
        internal BibliographyMark(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Reads every attribute first, while the reader is still on the start element, then walks
        /// forward node by node, appending text until the element closes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The end test in the loop compares against this name and this namespace, and the same
            // namespace string qualifies every attribute read below.
            string endElementName = "bibliography-mark";
            string endElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The type is converted only when the attribute is present and non-empty; otherwise
            // type keeps whatever value it already holds.
            string val = reader.XmlReader.GetAttribute("bibliography-type","urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (val != null && val.Length > 0)
            {
                type = EnumUtil.ParseBibliographyType(val);
            }

            // GetAttribute returns null for a missing attribute, so absent fields stay null and
            // round-trip as absent through ToString.
            identifier = reader.XmlReader.GetAttribute("identifier", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            address = reader.XmlReader.GetAttribute("address", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            annote = reader.XmlReader.GetAttribute("annote", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            author = reader.XmlReader.GetAttribute("author", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            booktitle = reader.XmlReader.GetAttribute("booktitle", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            chapter = reader.XmlReader.GetAttribute("chapter", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            edition = reader.XmlReader.GetAttribute("edition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            editor = reader.XmlReader.GetAttribute("editor", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            howpublished = reader.XmlReader.GetAttribute("howpublished", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            institution = reader.XmlReader.GetAttribute("institution", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            journal = reader.XmlReader.GetAttribute("journal", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            month = reader.XmlReader.GetAttribute("month", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            note = reader.XmlReader.GetAttribute("note", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            number = reader.XmlReader.GetAttribute("number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            organizations = reader.XmlReader.GetAttribute("organizations", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            pages = reader.XmlReader.GetAttribute("pages", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            publisher = reader.XmlReader.GetAttribute("publisher", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            school = reader.XmlReader.GetAttribute("school", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            series = reader.XmlReader.GetAttribute("series", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            reportType = reader.XmlReader.GetAttribute("report-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            volume = reader.XmlReader.GetAttribute("volume", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            year = reader.XmlReader.GetAttribute("year", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            url = reader.XmlReader.GetAttribute("url", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            custom1 = reader.XmlReader.GetAttribute("custom1", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            custom2 = reader.XmlReader.GetAttribute("custom2", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            custom3 = reader.XmlReader.GetAttribute("custom3", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            custom4 = reader.XmlReader.GetAttribute("custom4", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            custom5 = reader.XmlReader.GetAttribute("custom5", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            isbn = reader.XmlReader.GetAttribute("isbn", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            issn = reader.XmlReader.GetAttribute("issn", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // The loop starts on the start element itself. If that element is empty, the end test
            // passes at once and value stays null. Otherwise each Read moves one node forward
            // until the matching end element is reached.
            while (true)
            {
                // Text and whitespace nodes are joined in order, so "Smith", then " ", then "2001"
                // gives "Smith 2001". Only the node type is tested, not depth, so text inside any
                // nested child element is appended as well.
                if (reader.XmlReader.NodeType == XmlNodeType.Text || reader.XmlReader.NodeType == XmlNodeType.Whitespace)
                {
                    value = (value == null) ? reader.XmlReader.Value : value + reader.XmlReader.Value;
                }

                // Name and namespace must both match, so an end element with the same local name
                // in another namespace does not stop the loop.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // This is the only step that advances the reader inside the loop.
                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// A bibliography mark holds no child content, so this returns a new empty list on each
		/// call and tree flattening adds nothing below it.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Explicit implementation, callable only through an IContentElement reference, which keeps
		/// the setter off the class's public members.
		/// </summary>
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Copies the value, the type and all thirty-one attribute strings by reference. Strings
		/// are immutable, so later changes to one mark's properties do not show in the other. The
		/// parent is not copied, so the clone has none until a container sets it.
		/// </summary>
		public BibliographyMark Clone()
		{
			return new BibliographyMark() { value = value, type = type, identifier = identifier, address = address, annote = annote, author = author, booktitle = booktitle, chapter = chapter, 
                                            edition = edition, editor = editor, howpublished = howpublished, institution = institution, journal = journal, month = month, note = note, number = number, organizations = organizations, 
                                            pages = pages, publisher = publisher, school = school, series = series, title = title, reportType = reportType, volume = volume, year = year, url = url, custom1 = custom1, custom2 = custom2, custom3 = custom3, 
                                            custom4 = custom4, custom5 = custom5, isbn = isbn, issn = issn};
		}

		/// <summary>
		/// Lets code holding only an IParagraphContent clone the mark; it returns the same object
		/// the public Clone builds.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

        /// <summary>
        /// Builds the attribute list in a fixed order: the bibliography type first, then each
        /// non-null string field in field order, escaped through Util.EncodeEscapeCharacters. It
        /// then wraps the list in the element. For example, a mark with only author set and a null
        /// value gives a self-closing element carrying text:bibliography-type and then text:author.
        /// </summary>
        public override String ToString()
        {
            String attributes = "";

            // Unlike the string fields, the type has no null check and is always emitted.
            attributes += " text:bibliography-type=\"" + EnumUtil.ParseBibliographyType(type) + "\"";
           
            // Each field is checked only against null, so an empty string still produces an
            // attribute with an empty value.
            if (identifier != null)
            {
                attributes += " text:identifier=\"" + Util.EncodeEscapeCharacters(identifier) + "\"";
            }

            if (address != null)
            {
                attributes += " text:address=\"" + Util.EncodeEscapeCharacters(address) + "\"";
            }

            if (annote != null)
            {
                attributes += " text:annote=\"" + Util.EncodeEscapeCharacters(annote) + "\"";
            }

            if (author != null)
            {
                attributes += " text:author=\"" + Util.EncodeEscapeCharacters(author) + "\"";
            }

            if (booktitle != null)
            {
                attributes += " text:booktitle=\"" + Util.EncodeEscapeCharacters(booktitle) + "\"";
            }

            if (chapter != null)
            {
                attributes += " text:chapter=\"" + Util.EncodeEscapeCharacters(chapter) + "\"";
            }

            if (edition != null)
            {
                attributes += " text:edition=\"" + Util.EncodeEscapeCharacters(edition) + "\"";
            }

            if (editor != null)
            {
                attributes += " text:editor=\"" + Util.EncodeEscapeCharacters(editor) + "\"";
            }

            if (howpublished != null)
            {
                attributes += " text:howpublished=\"" + Util.EncodeEscapeCharacters(howpublished) + "\"";
            }

            if (institution != null)
            {
                attributes += " text:institution=\"" + Util.EncodeEscapeCharacters(institution) + "\"";
            }

            if (journal != null)
            {
                attributes += " text:journal=\"" + Util.EncodeEscapeCharacters(journal) + "\"";
            }

            if (month != null)
            {
                attributes += " text:month=\"" + Util.EncodeEscapeCharacters(month) + "\"";
            }

            if (note != null)
            {
                attributes += " text:note=\"" + Util.EncodeEscapeCharacters(note) + "\"";
            }

            if (number != null)
            {
                attributes += " text:number=\"" + Util.EncodeEscapeCharacters(number) + "\"";
            }

            if (organizations != null)
            {
                attributes += " text:organizations=\"" + Util.EncodeEscapeCharacters(organizations) + "\"";
            }

            if (pages != null)
            {
                attributes += " text:pages=\"" + Util.EncodeEscapeCharacters(pages) + "\"";
            }

            if (publisher != null)
            {
                attributes += " text:publisher=\"" + Util.EncodeEscapeCharacters(publisher) + "\"";
            }

            if (school != null)
            {
                attributes += " text:school=\"" + Util.EncodeEscapeCharacters(school) + "\"";
            }

            if (series != null)
            {
                attributes += " text:series=\"" + Util.EncodeEscapeCharacters(series) + "\"";
            }

            if (title != null)
            {
                attributes += " text:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            if (reportType != null)
            {
                attributes += " text:report-type=\"" + Util.EncodeEscapeCharacters(reportType) + "\"";
            }

            if (volume != null)
            {
                attributes += " text:volume=\"" + Util.EncodeEscapeCharacters(volume) + "\"";
            }

            if (year != null)
            {
                attributes += " text:year=\"" + Util.EncodeEscapeCharacters(year) + "\"";
            }

            if (url != null)
            {
                attributes += " text:url=\"" + Util.EncodeEscapeCharacters(url) + "\"";
            }

            if (custom1 != null)
            {
                attributes += " text:custom1=\"" + Util.EncodeEscapeCharacters(custom1) + "\"";
            }

            if (custom2 != null)
            {
                attributes += " text:custom2=\"" + Util.EncodeEscapeCharacters(custom2) + "\"";
            }

            if (custom3 != null)
            {
                attributes += " text:custom3=\"" + Util.EncodeEscapeCharacters(custom3) + "\"";
            }

            if (custom4 != null)
            {
                attributes += " text:custom4=\"" + Util.EncodeEscapeCharacters(custom4) + "\"";
            }

            if (custom5 != null)
            {
                attributes += " text:custom5=\"" + Util.EncodeEscapeCharacters(custom5) + "\"";
            }

            if (isbn != null)
            {
                attributes += " text:isbn=\"" + Util.EncodeEscapeCharacters(isbn) + "\"";
            }

            if (issn != null)
            {
                attributes += " text:issn=\"" + Util.EncodeEscapeCharacters(issn) + "\"";
            }

            // A null value picks the self-closing form. Any non-null value, even an empty one,
            // picks open and close tags with the escaped text between them.
            if (value == null)
            {
                return "<text:bibliography-mark" + attributes + "/>";
            }
            else
            {
                return "<text:bibliography-mark" + attributes + ">" + Util.EncodeEscapeCharacters(value) + "</text:bibliography-mark>";
            }
        }

        /// <summary>
        /// Setting null makes ToString write a self-closing element; any other string becomes the
        /// element's text.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;
            }
        }
		
		/// <summary>
		/// Always written by ToString. Parse changes it only when the XML attribute is present and
		/// non-empty.
		/// </summary>
		public BibliographyType Type
		{
			get { return type; }
			set { this.type = value; }
		}

        /// <summary>
        /// Setting null removes text:identifier from the output, while an empty string keeps it as
        /// an empty attribute. The same rule holds for every string property below.
        /// </summary>
        public string Identifier
        {
            get
            {
                return identifier;
            }

            set
            {
                identifier = value;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        public string Annote
        {
            get
            {
                return annote;
            }

            set
            {
                annote = value;
            }
        }

        /// <summary>
        /// Stored and written as a single string; the class neither splits nor joins multiple
        /// names.
        /// </summary>
        public string Author
        {
            get
            {
                return author;
            }

            set
            {
                author = value;
            }
        }

        public string Booktitle
        {
            get
            {
                return booktitle;
            }

            set
            {
                booktitle = value;
            }
        }

        public string Chapter
        {
            get
            {
                return chapter;
            }

            set
            {
                chapter = value;
            }
        }

        public string Edition
        {
            get
            {
                return edition;
            }

            set
            {
                edition = value;
            }
        }

        public string Editor
        {
            get
            {
                return editor;
            }

            set
            {
                editor = value;
            }
        }

        public string Howpublished
        {
            get
            {
                return howpublished;
            }

            set
            {
                howpublished = value;
            }
        }

        public string Institution
        {
            get
            {
                return institution;
            }

            set
            {
                institution = value;
            }
        }

        public string Journal
        {
            get
            {
                return journal;
            }

            set
            {
                journal = value;
            }
        }

        public string Month
        {
            get
            {
                return month;
            }

            set
            {
                month = value;
            }
        }

        public string Note
        {
            get
            {
                return note;
            }

            set
            {
                note = value;
            }
        }

        public string Number
        {
            get
            {
                return number;
            }

            set
            {
                number = value;
            }
        }

        public string Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        public string Pages
        {
            get
            {
                return pages;
            }

            set
            {
                pages = value;
            }
        }

        public string Publisher
        {
            get
            {
                return publisher;
            }

            set
            {
                publisher = value;
            }
        }

        public string School
        {
            get
            {
                return school;
            }

            set
            {
                school = value;
            }
        }

        public string Series
        {
            get
            {
                return series;
            }

            set
            {
                series = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Maps to text:report-type in both directions.
        /// </summary>
        public string ReportType
        {
            get
            {
                return reportType;
            }

            set
            {
                reportType = value;
            }
        }

        public string Volume
        {
            get
            {
                return volume;
            }

            set
            {
                volume = value;
            }
        }

        public string Year
        {
            get
            {
                return year;
            }

            set
            {
                year = value;
            }
        }

        /// <summary>
        /// Escaped through Util.EncodeEscapeCharacters like the other fields; no URL-specific
        /// encoding is applied here.
        /// </summary>
        public string Url
        {
            get
            {
                return url;
            }

            set
            {
                url = value;
            }
        }

        /// <summary>
        /// Custom1 to Custom5 map to text:custom1 to text:custom5 and are written in that order,
        /// right after text:url.
        /// </summary>
        public string Custom1
        {
            get
            {
                return custom1;
            }

            set
            {
                custom1 = value;
            }
        }

        public string Custom2
        {
            get
            {
                return custom2;
            }

            set
            {
                custom2 = value;
            }
        }

        public string Custom3
        {
            get
            {
                return custom3;
            }

            set
            {
                custom3 = value;
            }
        }

        public string Custom4
        {
            get
            {
                return custom4;
            }

            set
            {
                custom4 = value;
            }
        }

        public string Custom5
        {
            get
            {
                return custom5;
            }

            set
            {
                custom5 = value;
            }
        }

        /// <summary>
        /// Written after the five custom fields; ISBN and then ISSN close the attribute list.
        /// </summary>
        public string Isbn
        {
            get
            {
                return isbn;
            }

            set
            {
                isbn = value;
            }
        }

        /// <summary>
        /// Issn is the last attribute ToString writes before the element's text content.
        /// </summary>
        public string Issn
        {
            get
            {
                return issn;
            }

            set
            {
                issn = value;
            }
        }
    }
}
