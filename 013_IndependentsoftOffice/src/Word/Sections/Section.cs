/*
 * Reads and writes the section properties element (w:sectPr) of a WordprocessingML document and
 * keeps its values in fields exposed through properties. Parsing moves the reader forward node by
 * node until sectPr closes. It takes the revision id attributes first, resolves header and footer
 * references against the dictionaries of the WordDocument held by the SharedOfficeDocument
 * singleton, and loads printer-settings bytes from the package's input file table. ToString works
 * the other way: it emits the children in schema order, registers each header, footer and
 * printer-settings part with the SharedObjects singleton and writes a reference to it. Clone
 * builds a new Section by cloning each nested object, so both load and save depend on singleton
 * state prepared by the surrounding code.
 */
using System;
using System.Xml;
using System.Text;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;

namespace Independentsoft.Office.Word.Sections
{
    /// <summary>
    /// Represents a section in a document.
    /// </summary>
    public partial class Section
    {
        /// <summary>
        /// Revision session ids, read from and written back as the rsidDel, rsidR, rsidRPr and
        /// rsidSect attributes; null means the attribute is absent and is not written.
        /// </summary>
        private string deletionRevisionId;
        private string additionRevisionId;
        private string physicalCharacterRevisionId;
        private string propertiesRevisionId;
        /// <summary>
        /// ExtendedBoolean fields have three states: False means the element is absent and nothing
        /// is written, True is written as a bare element, and Off is written with w:val="0" so that
        /// an explicit false survives a round trip.
        /// </summary>
        private ExtendedBoolean rightToLeft = ExtendedBoolean.False;
        private VerticalAlignmentType verticalAlignment = VerticalAlignmentType.None;
        private SectionType type = SectionType.None;
        private TextDirection textDirection = Word.TextDirection.None;
        private PageBorders pageBorders;
        private PageSize pageSize;
        /// <summary>
        /// These settings objects start non-null. ToString calls them every time and writes their
        /// XML only when the type's IsEmpty check reports content, so default objects add nothing
        /// to the output.
        /// </summary>
        private PageNumberingSettings pageNumberingSettings = new PageNumberingSettings();
        private PageMargins pageMargins;
        private PaperSource paperSource;
        private LineNumberingSettings lineNumberingSettings = new LineNumberingSettings();
        private ColumnDefinitions columns;
        private DocumentGrid grid;
        private ExtendedBoolean allowOnlyFormFieldsEditing = ExtendedBoolean.False;
        private ExtendedBoolean rightSideGutter = ExtendedBoolean.False;
        private ExtendedBoolean firstPageHeadersAndFooters = ExtendedBoolean.False;
        private SectionFootnoteProperties footnoteProperties = new SectionFootnoteProperties();
        private SectionEndnoteProperties endnoteProperties = new SectionEndnoteProperties();
        private ExtendedBoolean suppressEndnotes = ExtendedBoolean.False;
        /// <summary>
        /// Holds the parsed sectPrChange element; ToString writes it as the last child of sectPr.
        /// </summary>
        private SectionPropertiesRevision revision;
        /// <summary>
        /// Header and footer content objects, one per slot (default, first page, even pages). When
        /// one is set, ToString generates a fresh reference for it; when it is null, the matching
        /// reference field below is written instead if present.
        /// </summary>
        private Header header;
        private Header firstPageHeader;
        private Header evenPageHeader;
        private Footer footer;
        private Footer firstPageFooter;
        private Footer evenPageFooter;
        /// <summary>
        /// References written as headerReference or footerReference elements. ToString overwrites a
        /// reference whenever the matching content object is set and its key is not yet registered.
        /// </summary>
        private HeaderReference headerReference;
        private HeaderReference firstPageHeaderReference;
        private HeaderReference evenPageHeaderReference;
        private FooterReference footerReference;
        private FooterReference firstPageFooterReference;
        private FooterReference evenPageFooterReference;
        private string paperSource2;
        private string paperSource3;
        private string paperCode;
        private string paperName;
        /// <summary>
        /// Raw bytes and file name of the printer-settings part found through the printerSettings
        /// relationship; Clone shares this array rather than copying it.
        /// </summary>
        private byte[] paperImageData;
        private string paperImageName;

        /// <summary>
        /// Initializes a new instance of the Section class.
        /// </summary>
        public Section()
        {
        }


        /// <summary>
        /// Constructor used while loading. The reader must be positioned on the sectPr start
        /// element, because Parse reads that element's attributes before it moves the reader.
        /// </summary>
        internal Section(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Consumes the reader up to the sectPr end tag, or up to the empty sectPr element itself.
        /// Each recognised child in the w namespace replaces the matching field, so a child that
        /// appears twice keeps its last value. Unrecognised nodes are passed over by the Read at
        /// the bottom of the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Name of the element whose end tag, or empty form, stops the loop.
            string localName = "sectPr";

            // These attributes must be taken now, while the reader still sits on sectPr; once Read
            // advances, GetAttribute would look at a later node instead.
            deletionRevisionId = reader.XmlReader.GetAttribute("rsidDel", Namespace.W);
            additionRevisionId = reader.XmlReader.GetAttribute("rsidR", Namespace.W);

            physicalCharacterRevisionId = reader.XmlReader.GetAttribute("rsidRPr", Namespace.W);
            propertiesRevisionId = reader.XmlReader.GetAttribute("rsidSect", Namespace.W);

            // The singleton gives access to the document being loaded. Its OfficeDocument is cast
            // to WordDocument so that header and footer parts, keyed by the r:id value, can be
            // looked up.
            SharedOfficeDocument context = SharedOfficeDocument.GetInstance();

            // Each pass inspects the current node and dispatches on its local name and namespace,
            // then checks for the end of sectPr before advancing one node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerReference" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The r:id attribute is the key into the document's headers dictionary; the
                    // w:type attribute selects the slot.
                    string id = reader.XmlReader.GetAttribute("id", Namespace.R);
                    string t = reader.XmlReader.GetAttribute("type", Namespace.W);

                    string key = null;
                    // Without a type attribute the reference counts as a default header. Any
                    // parsed type other than Even or First also lands in the default slot below.
                    HeaderFooterType type = HeaderFooterType.Default;

                    if (id != null && id.Length > 0)
                    {
                        key = id;
                    }

                    if (t != null && t.Length > 0)
                    {
                        type = global::WordEnumConverter.ParseHeaderFooterType(t);
                    }

                    // Example: a reference of type Even whose id is in headers fills
                    // evenPageHeader. An id not in the dictionary leaves every slot unchanged,
                    // because all three branches require ContainsKey.
                    if (type == HeaderFooterType.Even && ((WordDocument)context.OfficeDocument).headers.ContainsKey(key))
                    {
                        this.evenPageHeader = ((WordDocument)context.OfficeDocument).headers[key];
                    }
                    else if (type == HeaderFooterType.First && ((WordDocument)context.OfficeDocument).headers.ContainsKey(key))
                    {
                        this.firstPageHeader = ((WordDocument)context.OfficeDocument).headers[key];
                    }
                    else if (((WordDocument)context.OfficeDocument).headers.ContainsKey(key))
                    {
                        this.header = ((WordDocument)context.OfficeDocument).headers[key];
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footerReference" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same dispatch as for headers, but against the document's footers dictionary.
                    string id = reader.XmlReader.GetAttribute("id", Namespace.R);
                    string t = reader.XmlReader.GetAttribute("type", Namespace.W);

                    string key = null;
                    HeaderFooterType type = HeaderFooterType.Default;

                    if (id != null && id.Length > 0)
                    {
                        key = id;
                    }

                    if (t != null && t.Length > 0)
                    {
                        type = global::WordEnumConverter.ParseHeaderFooterType(t);
                    }

                    if (type == HeaderFooterType.Even && ((WordDocument)context.OfficeDocument).footers.ContainsKey(key))
                    {
                        this.evenPageFooter = ((WordDocument)context.OfficeDocument).footers[key];
                    }
                    else if (type == HeaderFooterType.First && ((WordDocument)context.OfficeDocument).footers.ContainsKey(key))
                    {
                        this.firstPageFooter = ((WordDocument)context.OfficeDocument).footers[key];
                    }
                    else if (((WordDocument)context.OfficeDocument).footers.ContainsKey(key))
                    {
                        this.footer = ((WordDocument)context.OfficeDocument).footers[key];
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bidi" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // For on/off elements, a missing w:val means true, as in a bare <w:bidi/>. A
                    // value that Util.ParseBoolean reads as false becomes Off rather than False,
                    // so ToString writes w:val="0" back.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            rightToLeft = ExtendedBoolean.True;
                        }
                        else
                        {
                            rightToLeft = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        rightToLeft = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "noEndnote" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same on/off rule as bidi, applied to noEndnote.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            suppressEndnotes = ExtendedBoolean.True;
                        }
                        else
                        {
                            suppressEndnotes = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        suppressEndnotes = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rtlGutter" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same on/off rule, applied to rtlGutter.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            rightSideGutter = ExtendedBoolean.True;
                        }
                        else
                        {
                            rightSideGutter = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        rightSideGutter = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "titlePg" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same on/off rule, applied to titlePg.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            firstPageHeadersAndFooters = ExtendedBoolean.True;
                        }
                        else
                        {
                            firstPageHeadersAndFooters = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        firstPageHeadersAndFooters = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formProt" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same on/off rule, applied to formProt.
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (value != null)
                    {
                        if (Util.ParseBoolean(value))
                        {
                            allowOnlyFormFieldsEditing = ExtendedBoolean.True;
                        }
                        else
                        {
                            allowOnlyFormFieldsEditing = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        allowOnlyFormFieldsEditing = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "vAlign" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                    // An empty or missing val leaves the default None, which ToString treats as
                    // not set.
                    if (value != null && value.Length > 0)
                    {
                        verticalAlignment = Independentsoft.Office.Enumeration.LoadVerticalAlignmentType(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "type" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (value != null && value.Length > 0)
                    {
                        type = Independentsoft.Office.Enumeration.LoadSectionType(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textDirection" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                    if (value != null && value.Length > 0)
                    {
                        textDirection = WordEnumUtil.ParseTextDirection(value);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cols" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Complex children are handed the reader and parse themselves in their own
                    // constructors.
                    columns = new ColumnDefinitions(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footnotePr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A parsed footnotePr replaces the default object created at field
                    // initialisation; endnotePr below does the same.
                    footnoteProperties = new SectionFootnoteProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "endnotePr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    endnoteProperties = new SectionEndnoteProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pgSz" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    pageSize = new PageSize(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pgNumType" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    pageNumberingSettings = new PageNumberingSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pgMar" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    pageMargins = new PageMargins(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paperSrc" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    paperSource = new PaperSource(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnNumType" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    lineNumberingSettings = new LineNumberingSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "docGrid" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    grid = new DocumentGrid(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pgBorders" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    pageBorders = new PageBorders(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sectPrChange" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    revision = new SectionPropertiesRevision(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "printerSettings" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The r:id is resolved through the relationships of the part being read. If
                    // there are none, or they yield null for the id, paperImageData stays null and
                    // nothing is loaded.
                    string id = reader.XmlReader.GetAttribute("id", Namespace.R);
                    if (id != null)
                    {
                        if (reader.Relationship != null)
                        {
                            RelationshipItem relationship = reader.Relationship.Items[id];
                            if (relationship != null)
                            {
                                string fileName = relationship.Target;
                                // Dots and slashes are trimmed from both ends of the target before
                                // the lookup. Example: ../media/a.bin becomes media/a.bin.
                                fileName = fileName.Trim('.');
                                fileName = fileName.Trim('/');

                                OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;
                                // The part is looked up first under the main document folder, then
                                // under the bare trimmed name if the first lookup yields null.
                                paperImageData = package.inputFileTable[package.mainDocumentFolderName + "/" + fileName];
                                if (paperImageData == null)
                                {
                                    paperImageData = package.inputFileTable[fileName];
                                }

                                // Keeps only the last path segment of the untrimmed target as the
                                // name. Example: ../media/a.bin gives a.bin; with no slash,
                                // LastIndexOf returns -1 and Substring(0) keeps the whole target.
                                int index = relationship.Target.LastIndexOf("/");
                                paperImageName = relationship.Target.Substring(index + 1);
                            }
                        }
                    }
                }

                // Stop on the closing sectPr, or on sectPr itself when it is an empty element with
                // no closing tag; an empty <w:sectPr/> therefore ends after one pass with only its
                // attributes read.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                // Advance one node before the next pass.
                reader.XmlReader.Read();
            }
        }

        /// <inheritdoc />
        public Section Clone()
        {
            // Enums, flags and strings are assigned directly. Each nested object is copied through
            // its own Clone, with a null check wherever the field can be null.
            Section section = new Section();

            section.additionRevisionId = this.additionRevisionId;
            section.allowOnlyFormFieldsEditing = allowOnlyFormFieldsEditing;

            if (columns != null)
            {
                section.columns = columns.Clone();
            }

            section.deletionRevisionId = this.deletionRevisionId;
            // The footnote, endnote, line numbering and page numbering objects are cloned without
            // a null check because they start non-null and the shown code only replaces them with
            // newly constructed objects.
            section.endnoteProperties = this.endnoteProperties.Clone();

            // Header and footer contents and their reference objects are cloned slot by slot; each
            // block writes a different field, so the order of these blocks does not matter.
            if (evenPageFooter != null)
            {
                section.evenPageFooter = evenPageFooter.Clone();
            }

            if (firstPageFooterReference != null)
            {
                section.firstPageFooterReference = firstPageFooterReference.Clone();
            }

            if (evenPageHeader != null)
            {
                section.evenPageHeader = evenPageHeader.Clone();
            }

            if (firstPageFooter != null)
            {
                section.firstPageFooter = firstPageFooter.Clone();
            }

            if (evenPageFooterReference != null)
            {
                section.evenPageFooterReference = evenPageFooterReference.Clone();
            }

            if (firstPageHeader != null)
            {
                section.firstPageHeader = firstPageHeader.Clone();
            }

            if (firstPageHeaderReference != null)
            {
                section.firstPageHeaderReference = firstPageHeaderReference.Clone();
            }

            if (evenPageHeaderReference != null)
            {
                section.evenPageHeaderReference = evenPageHeaderReference.Clone();
            }

            section.firstPageHeadersAndFooters = firstPageHeadersAndFooters;
            if (footer != null)
            {
                section.footer = footer.Clone();
            }

            if (footerReference != null)
            {
                section.footerReference = footerReference.Clone();
            }

            section.footnoteProperties = footnoteProperties.Clone();
            if (grid != null)
            {
                section.grid = grid.Clone();
            }

            if (header != null)
            {
                section.header = header.Clone();
            }

            if (headerReference != null)
            {
                section.headerReference = headerReference.Clone();
            }

            section.lineNumberingSettings = lineNumberingSettings.Clone();
            if (pageBorders != null)
            {
                section.pageBorders = pageBorders.Clone();
            }

            if (pageMargins != null)
            {
                section.pageMargins = pageMargins.Clone();
            }

            section.pageNumberingSettings = pageNumberingSettings.Clone();
            if (pageSize != null)
            {
                section.pageSize = pageSize.Clone();
            }

            if (paperSource != null)
            {
                section.paperSource = paperSource.Clone();
            }

            section.physicalCharacterRevisionId = physicalCharacterRevisionId;
            section.propertiesRevisionId = propertiesRevisionId;
            // Only the array reference is copied, so the original and the clone point at the same
            // printer-settings bytes.
            section.paperImageData = paperImageData;
            section.paperImageName = paperImageName;
            if (revision != null)
            {
                section.revision = revision.Clone();
            }

            section.rightSideGutter = rightSideGutter;
            section.rightToLeft = rightToLeft;
            section.suppressEndnotes = suppressEndnotes;
            section.textDirection = textDirection;
            section.type = type;
            section.verticalAlignment = verticalAlignment;

            return section;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Builds the sectPr element as a string. It has side effects: it may replace the
            // header and footer reference fields and it adds entries to the SharedObjects
            // registry, so its output depends on what that registry already holds.
            string text = "";

            if (deletionRevisionId != null)
            {
                // Each revision id is escaped for use inside a double-quoted attribute value.
                text = text + " " + "w:rsidDel" + "=\"" + Util.EncodeEscapeCharacters(deletionRevisionId) + "\"";
            }

            if (additionRevisionId != null)
            {
                text = text + " " + "w:rsidR" + "=\"" + Util.EncodeEscapeCharacters(additionRevisionId) + "\"";
            }

            if (physicalCharacterRevisionId != null)
            {
                text = text + " " + "w:rsidRPr" + "=\"" + Util.EncodeEscapeCharacters(physicalCharacterRevisionId) + "\"";
            }

            if (propertiesRevisionId != null)
            {
                text = text + " " + "w:rsidSect" + "=\"" + Util.EncodeEscapeCharacters(propertiesRevisionId) + "\"";
            }

            // The opening tag is closed only after all optional attributes are collected.
            string xml = "<w:sectPr" + text + ">";

            // Singleton registry of the header, footer and printer-settings parts being written
            // for the document.
            SharedObjects relationships = SharedObjects.GetInstance();

            if (header != null)
            {
                // The registry key is a fixed string-table prefix followed by the decimal hash
                // code of the header object, e.g. prefix plus 12345. If the key is already
                // registered, nothing is written for this slot. Otherwise a new Default reference
                // is created, the header is registered under the key and the reference is written.
                int? hash = header.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Headers.ContainsKey(key))
                {
                    headerReference = new Independentsoft.Office.Word.HeaderFooter.HeaderReference();
                    headerReference.RelationshipID = key;
                    headerReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.Default;
                    relationships.Headers.Add(key, header);

                    xml = xml + headerReference.ToString();
                }
            }
            else if (headerReference != null)
            {
                // A stored reference is written as it is only when the slot has no header content
                // object; no registration happens in this case.
                xml = xml + headerReference.ToString();
            }

            // Even and first-page headers follow the same pattern with types Even and First. All
            // headers share one key scheme and one dictionary, so an object already registered,
            // whether by another slot or another section, produces no reference here.
            if (evenPageHeader != null)
            {
                int? hash = evenPageHeader.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Headers.ContainsKey(key))
                {
                    evenPageHeaderReference = new Independentsoft.Office.Word.HeaderFooter.HeaderReference();
                    evenPageHeaderReference.RelationshipID = key;
                    evenPageHeaderReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.Even;
                    relationships.Headers.Add(key, evenPageHeader);
                    xml = xml + evenPageHeaderReference.ToString();
                }
            }
            else if (evenPageHeaderReference != null)
            {
                xml = xml + evenPageHeaderReference.ToString();
            }

            if (firstPageHeader != null)
            {
                int? hash = firstPageHeader.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Headers.ContainsKey(key))
                {
                    firstPageHeaderReference = new Independentsoft.Office.Word.HeaderFooter.HeaderReference();
                    firstPageHeaderReference.RelationshipID = key;
                    firstPageHeaderReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.First;
                    relationships.Headers.Add(key, firstPageHeader);
                    xml = xml + firstPageHeaderReference.ToString();
                }
            }
            else if (firstPageHeaderReference != null)
            {
                xml = xml + firstPageHeaderReference.ToString();
            }

            // Footers use the same scheme against the separate Footers dictionary, so a header and
            // a footer that share a hash code do not collide.
            if (footer != null)
            {
                int? hash = footer.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Footers.ContainsKey(key))
                {
                    footerReference = new Independentsoft.Office.Word.HeaderFooter.FooterReference();
                    footerReference.RelationshipID = key;
                    footerReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.Default;
                    relationships.Footers.Add(key, footer);
                    xml = xml + footerReference.ToString();
                }
            }
            else if (footerReference != null)
            {
                xml = xml + footerReference.ToString();
            }

            if (evenPageFooter != null)
            {
                int? hash = evenPageFooter.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Footers.ContainsKey(key))
                {
                    evenPageFooterReference = new Independentsoft.Office.Word.HeaderFooter.FooterReference();
                    evenPageFooterReference.RelationshipID = key;
                    evenPageFooterReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.Even;
                    relationships.Footers.Add(key, evenPageFooter);
                    xml = xml + evenPageFooterReference.ToString();
                }
            }
            else if (evenPageFooterReference != null)
            {
                xml = xml + evenPageFooterReference.ToString();
            }

            if (firstPageFooter != null)
            {
                int? hash = firstPageFooter.GetHashCode();
                string key = StringTable.Get(24891) + hash.ToString();
                if (!relationships.Footers.ContainsKey(key))
                {
                    firstPageFooterReference = new Independentsoft.Office.Word.HeaderFooter.FooterReference();
                    firstPageFooterReference.RelationshipID = key;
                    firstPageFooterReference.Type = Independentsoft.Office.Word.HeaderFooter.HeaderFooterType.First;
                    relationships.Footers.Add(key, firstPageFooter);
                    xml = xml + firstPageFooterReference.ToString();
                }
            }
            else if (firstPageFooterReference != null)
            {
                xml = xml + firstPageFooterReference.ToString();
            }

            // Children are appended in the sequence the WordprocessingML schema defines for
            // sectPr: references, footnotePr, endnotePr, type, page size, margins, paper source,
            // borders, line numbering, page numbering, columns, then the flags, grid, printer
            // settings and revision. Moving a block changes the element order in the output.
            string footnoteXml = footnoteProperties.ToString();
            if (!SectionFootnoteProperties.IsEmpty(footnoteXml))
            {
                xml = xml + footnoteXml;
            }

            string endnoteXml = endnoteProperties.ToString();
            if (!SectionEndnoteProperties.IsEmpty(endnoteXml))
            {
                xml = xml + endnoteXml;
            }

            // None means the break type was never set, so no w:type element is written.
            if (type != SectionType.None)
            {
                xml = xml + "<" + "w:type" + " " + "w:val" + "=\"" + Independentsoft.Office.Enumeration.ToString(type) + "\"/>";
            }

            if (pageSize != null)
            {
                xml = xml + pageSize.ToString();
            }

            if (pageMargins != null)
            {
                xml = xml + pageMargins.ToString();
            }

            if (paperSource != null)
            {
                xml = xml + paperSource.ToString();
            }

            if (pageBorders != null)
            {
                xml = xml + pageBorders.ToString();
            }

            string numberingXml = lineNumberingSettings.ToString();
            if (!LineNumberingSettings.IsEmpty(numberingXml))
            {
                xml = xml + numberingXml;
            }

            string pageNumberingXml = pageNumberingSettings.ToString();
            if (!PageNumberingSettings.IsEmpty(pageNumberingXml))
            {
                xml = xml + pageNumberingXml;
            }

            if (columns != null)
            {
                xml = xml + columns.ToString();
            }

            // Example: Off gives <w:formProt w:val="0"/>, True gives <w:formProt/>, and False
            // writes nothing; the flags below follow the same rule.
            if (allowOnlyFormFieldsEditing != ExtendedBoolean.False)
            {
                if (allowOnlyFormFieldsEditing == ExtendedBoolean.Off)
                {
                    xml = xml + "<" + "w:formProt" + " " + "w:val" + "=\"0\"/>";
                }
                else
                {
                    xml = xml + "<" + "w:formProt" + "/>";
                }
            }

            if (verticalAlignment != VerticalAlignmentType.None)
            {
                xml = xml + "<" + "w:vAlign" + " " + "w:val" + "=\"" + Independentsoft.Office.Enumeration.ToString(verticalAlignment) + "\"/>";
            }

            if (suppressEndnotes != ExtendedBoolean.False)
            {
                if (suppressEndnotes == ExtendedBoolean.Off)
                {
                    xml = xml + "<" + "w:noEndnote" + " " + "w:val" + "=\"0\"/>";
                }
                else
                {
                    xml = xml + "<" + "w:noEndnote" + "/>";
                }
            }

            if (firstPageHeadersAndFooters != ExtendedBoolean.False)
            {
                if (firstPageHeadersAndFooters == ExtendedBoolean.Off)
                {
                    xml = xml + "<" + "w:titlePg" + " " + "w:val" + "=\"0\"/>";
                }
                else
                {
                    xml = xml + "<" + "w:titlePg" + "/>";
                }
            }

            if (textDirection != Word.TextDirection.None)
            {
                xml = xml + "<" + "w:textDirection" + " " + "w:val" + "=\"" + WordEnumUtil.FormatTextDirection(textDirection) + "\"/>";
            }

            if (rightToLeft != ExtendedBoolean.False)
            {
                if (rightToLeft == ExtendedBoolean.Off)
                {
                    xml = xml + "<" + "w:bidi" + " " + "w:val" + "=\"0\"/>";
                }
                else
                {
                    xml = xml + "<" + "w:bidi" + "/>";
                }
            }

            if (rightSideGutter != ExtendedBoolean.False)
            {
                if (rightSideGutter == ExtendedBoolean.Off)
                {
                    xml = xml + "<" + "w:rtlGutter" + " " + "w:val" + "=\"0\"/>";
                }
                else
                {
                    xml = xml + "<" + "w:rtlGutter" + "/>";
                }
            }

            if (grid != null)
            {
                xml = xml + grid.ToString();
            }

            if (paperImageData != null)
            {
                // The part name is a string-table prefix plus the stored name. When no name is
                // known, it is printerSettings followed by the array's hash code and .png.
                // Reserved file-name characters are then replaced.
                string fileName = StringTable.Get(36241) + (paperImageName != null ? paperImageName : "printerSettings" + paperImageData.GetHashCode().ToString() + ".png");
                fileName = Util.ReplaceFileNameEscapeCharacters(fileName);

                SharedObjects instance = SharedObjects.GetInstance();
                RelationshipItem relationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", fileName);
                // The relationship id is the shared prefix plus the array's hash code, which stays
                // the same for a given array object, so repeated calls give the same id.
                relationship.ID = StringTable.Get(24891) + paperImageData.GetHashCode().ToString();
                // The registry stores the part and returns the value used as r:id; the element is
                // written only when that value is non-null.
                string resource = instance.AddPrinterSettings(relationship, paperImageData);
                if (resource != null)
                {
                    xml = xml + "<" + "w:printerSettings" + " " + "r:id" + "=\"" + resource + "\"/>";
                }
            }

            if (revision != null)
            {
                xml = xml + revision.ToString();
            }

            // The closing tag is always appended, so a section with nothing set still yields a
            // sectPr start and end tag with no children.
            xml = xml + "</w:sectPr>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the deletion revision id.
        /// </summary>
        public string DeletionRevisionID
        {
            get
            {
                // Written as the w:rsidDel attribute by ToString; null omits it.
                return deletionRevisionId;
            }
            set
            {
                deletionRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the addition revision id.
        /// </summary>
        public string AdditionRevisionID
        {
            get
            {
                return additionRevisionId;
            }
            set
            {
                additionRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical character revision id.
        /// </summary>
        public string PhysicalCharacterRevisionID
        {
            get
            {
                return physicalCharacterRevisionId;
            }
            set
            {
                physicalCharacterRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets the properties revision id.
        /// </summary>
        public string PropertiesRevisionID
        {
            get
            {
                return propertiesRevisionId;
            }
            set
            {
                propertiesRevisionId = value;
            }
        }

        /// <summary>
        /// Gets or sets if right to left layout mode is enabled.
        /// Default value is false. 
        /// </summary>
        public ExtendedBoolean RightToLeft
        {
            get
            {
                return rightToLeft;
            }
            set
            {
                // Use Off, not False, to write an explicit false: False omits w:bidi entirely.
                rightToLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets suppress endnotes.
        /// Default value is false.
        /// </summary>
        public ExtendedBoolean SuppressEndnotes
        {
            get
            {
                return suppressEndnotes;
            }
            set
            {
                // Use Off to write <w:noEndnote w:val="0"/>; False writes nothing.
                suppressEndnotes = value;
            }
        }

        /// <summary>
        /// Gets or sets right side gutter.
        /// Default value is false.
        /// </summary>
        public ExtendedBoolean RightSideGutter
        {
            get
            {
                return rightSideGutter;
            }
            set
            {
                rightSideGutter = value;
            }
        }

        /// <summary>
        /// Gets or sets first page header and footer.
        /// Default value is false.
        /// </summary>
        public ExtendedBoolean FirstPageHeadersAndFooters
        {
            get
            {
                return firstPageHeadersAndFooters;
            }
            set
            {
                // Serialized as w:titlePg. ToString writes the first-page header and footer
                // references whatever this flag holds.
                firstPageHeadersAndFooters = value;
            }
        }

        /// <summary>
        /// Gets or sets allow only form fields editing.
        /// Default value is false.
        /// </summary>
	    public ExtendedBoolean AllowOnlyFormFieldsEditing
	    {
	        get
	        {
	            return allowOnlyFormFieldsEditing;
	        }
	        set
	        {
	            allowOnlyFormFieldsEditing = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section page borders.
        /// Default value is null.
        /// </summary>
	    public PageBorders PageBorders
	    {
	        get
	        {
	            return pageBorders;
	        }
	        set
	        {
	            // Null omits pgBorders from the output.
	            pageBorders = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section vertical alignment.
        /// Default value is None.
        /// </summary>
        public VerticalAlignmentType VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }
            set
            {
                // None omits w:vAlign.
                verticalAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets section break type.
        /// Default value is None.
        /// </summary>
        public SectionType Type
        {
            get
            {
                return type;
            }
            set
            {
                // None omits w:type.
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets section text direction.
        /// Default value is None.
        /// </summary>
        public TextDirection TextDirection
        {
            get
            {
                return textDirection;
            }
            set
            {
                // None omits w:textDirection.
                textDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets section page size.
        /// Default value is null.
        /// </summary>
	    public PageSize PageSize
	    {
	        get
	        {
	            return pageSize;
	        }
	        set
	        {
	            pageSize = value;
	        }
	    }

        /// <summary>
        /// Gets section page numbering settings.
        /// </summary>
	    public PageNumberingSettings PageNumberingSettings
	    {
	        get
	        {
	            // Read-only: the object starts non-null and is changed in place. Its XML is
	            // written only when PageNumberingSettings.IsEmpty reports content.
	            return pageNumberingSettings;
	        }
	    }

        /// <summary>
        /// Gets or sets section page margins.
        /// Default value is null.
        /// </summary>
	    public PageMargins PageMargins
	    {
	        get
	        {
	            return pageMargins;
	        }
	        set
	        {
	            pageMargins = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section paper source.
        /// Default value is null.
        /// </summary>
	    public PaperSource PaperSource
	    {
	        get
	        {
	            return paperSource;
	        }
	        set
	        {
	            paperSource = value;
	        }
	    }

        /// <summary>
        /// Gets section line numbering settings.
        /// </summary>
	    public LineNumberingSettings LineNumberingSettings
	    {
	        get
	        {
	            // Read-only and changed in place; lnNumType is written only when
	            // LineNumberingSettings.IsEmpty reports content.
	            return lineNumberingSettings;
	        }
	    }

        /// <summary>
        /// Gets or sets section grid.
        /// Default value is null.
        /// </summary>
	    public DocumentGrid Grid
	    {
	        get
	        {
	            return grid;
	        }
	        set
	        {
	            grid = value;
	        }
	    }
        /// <summary>
        /// Gets or sets section columns.
        /// Default value is null.
        /// </summary>
	    public ColumnDefinitions Columns
	    {
	        get
	        {
	            return columns;
	        }
	        set
	        {
	            columns = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section header.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Header Header
	    {
	        get
	        {
	            return header;
	        }
	        set
	        {
	            // Setting a header makes ToString create a new Default reference for it and ignore
	            // any HeaderReference already stored.
	            header = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section header for first page.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Header FirstPageHeader
	    {
	        get
	        {
	            return firstPageHeader;
	        }
	        set
	        {
	            // When set, ToString writes a reference of type First for it.
	            firstPageHeader = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section header for even pages.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Header EvenPageHeader
	    {
	        get
	        {
	            return evenPageHeader;
	        }
	        set
	        {
	            // When set, ToString writes a reference of type Even for it.
	            evenPageHeader = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section footer.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Footer Footer
	    {
	        get
	        {
	            return footer;
	        }
	        set
	        {
	            // Setting a footer makes ToString create a new Default reference for it and ignore
	            // any stored FooterReference.
	            footer = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section footer for first page.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Footer FirstPageFooter
	    {
	        get
	        {
	            return firstPageFooter;
	        }
	        set
	        {
	            firstPageFooter = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section footer for even pages.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.Footer EvenPageFooter
	    {
	        get
	        {
	            return evenPageFooter;
	        }
	        set
	        {
	            evenPageFooter = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section footer reference.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.FooterReference FooterReference
	    {
	        get
	        {
	            return footerReference;
	        }
	        set
	        {
	            // Written only while Footer is null; ToString replaces it when Footer is set and
	            // not yet registered.
	            footerReference = value;
	        }
	    }

        /// <summary>
        /// Gets or sets section header reference.
        /// Default value is null.
        /// </summary>
	    public Independentsoft.Office.Word.HeaderFooter.HeaderReference HeaderReference
	    {
	        get
	        {
	            return headerReference;
	        }
	        set
	        {
	            // Written only while Header is null; ToString replaces it when Header is set and
	            // not yet registered.
	            headerReference = value;
	        }
	    }

        /// <summary>
        /// Gets section footnote properties.
        /// </summary>
	    public SectionFootnoteProperties FootnoteProperties
	    {
	        get
	        {
	            // Read-only and non-null; footnotePr is written only when
	            // SectionFootnoteProperties.IsEmpty reports content.
	            return footnoteProperties;
	        }
	    }

        /// <summary>
        /// Gets section endnote properties.
        /// </summary>
	    public SectionEndnoteProperties EndnoteProperties
	    {
	        get
	        {
	            // Read-only and non-null; endnotePr is written only when
	            // SectionEndnoteProperties.IsEmpty reports content.
	            return endnoteProperties;
	        }
	    }

        /// <summary>
        /// Gets or sets information about changes made to a section.
        /// </summary>
	    public SectionPropertiesRevision Revision
	    {
	        get
	        {
	            return revision;
	        }
	        set
	        {
	            // Null omits sectPrChange; a set revision is written as the last child of sectPr.
	            revision = value;
	        }
	    }
    }
}
