/*
 * Reads an XML settings part from a byte buffer into one private field per setting, copies it, and
 * writes it back as a single XML string. Parse makes one forward pass: each recognised start
 * element either fills a scalar from its value attribute or hands the shared reader to a child
 * type, and unrecognised nodes are passed over. Each scalar has a not-set marker
 * (ExtendedBoolean.False, -1, null or a None member) that ToString leaves out, and ToString writes
 * the rest in one fixed order whatever order they were read in. ToString also stores its opening
 * tag in a static field that IsEmpty compares against.
 */
namespace Independentsoft.Office.Word
{
        /// <summary>
        /// No setter checks its input: any value is stored as given, and only the not-set markers
        /// decide what ToString leaves out. Child objects and list items are written by calling
        /// their own ToString, so the shape of their output is decided by those types.
        /// </summary>
        public class Settings
        {
            /// <summary>
            /// Empty list created by the constructor. Parse appends one WritingStyle per matching
            /// element, and ToString writes them in list order directly after
            /// hideGrammaticalErrors, with no wrapper element around them.
            /// </summary>
            private System.Collections.Generic.IList<WritingStyle> writingStyles;
            /// <summary>
            /// Three-state flag, the pattern used by most fields below. False means the element is
            /// absent, and ToString writes nothing for it. Parse sets True when the element has no
            /// value attribute or one that Util.ParseBoolean reads as true, and Off when the value
            /// reads as false, so an explicit false survives a round trip as an element of its own.
            /// ToString writes one fixed fragment for True and another for any other non-False
            /// value, such as Off.
            /// </summary>
            private ExtendedBoolean alignBordersAndEdges;
            private ExtendedBoolean alwaysMergeEmptyNamespace;
            private ExtendedBoolean alwaysShowPlaceholderText;
            /// <summary>
            /// Parse adds a new entry for every matching element, so two identical elements give
            /// two entries. An element without the value attribute still adds an entry, with a null
            /// Value.
            /// </summary>
            private System.Collections.Generic.IList<AttachedCustomXmlSchema> attachedCustomXmlSchemas;
            /// <summary>
            /// Taken only from an attribute of the root element, before the main loop starts. Null
            /// leaves the attribute out of the opening tag entirely. Any non-null string, even an
            /// empty one, puts it in.
            /// </summary>
            private string ignorable = null;
            /// <summary>
            /// Holds the resolved relationship Target, not the relationship id found in the XML.
            /// ToString wraps it in a new relationship item on every call, so the id in the output
            /// is newly made rather than carried over from the input.
            /// </summary>
            private string attachedTemplate;
            private ExtendedBoolean autoFormatOverride;
            private ExtendedBoolean autoHyphenation;
            private ExtendedBoolean bookFoldPrinting;
            /// <summary>
            /// Integer settings here use -1 as not set. ToString writes an integer only when it is
            /// greater than -1, so 0 is written but -1 and any other negative value are left out.
            /// Parse leaves the field alone when the value attribute is missing or empty.
            /// </summary>
            private int bookFoldPrintingSheets;
            private ExtendedBoolean reverseBookFoldPrinting;
            private ExtendedBoolean bordersDoNotSurroundFooter;
            private ExtendedBoolean bordersDoNotSurroundHeader;
            /// <summary>
            /// The caption, compatibility, endnote, footnote, mail-merge and math objects are
            /// created in the constructor, are only ever replaced by Parse with a newly built
            /// object, and have no setter, so none of them is ever null. ToString renders each of
            /// them without a null check and drops any whose own IsEmpty reports the rendered text
            /// as empty.
            /// </summary>
            private CaptionSettings captionSettings;
            private CompatibilitySettings compatibilitySettings;

            /// <summary>
            /// Set to true when Parse meets a compatibility element, so that ToString writes the
            /// compatibility block even when CompatibilitySettings.IsEmpty would call its text
            /// empty. Nothing in this class sets it back to false, and Clone copies it.
            /// </summary>
            private bool hasCompatibilitySettings = false;
            /// <summary>
            /// None means not set. ToString writes the element only for other members, turning the
            /// member into text with EnumHelper.GetString.
            /// </summary>
            private CharacterSpacing characterSpacing;
            private string clickAndTypeStyle;
            /// <summary>
            /// Null until Parse meets the element or a caller assigns one; ToString and Clone skip
            /// a null value. The same holds for documentProtection, proofState, documentRevisions,
            /// themeFontLanguage, writeProtection and zoom.
            /// </summary>
            private ThemeColorMapping themeColorMapping;
            private int maxConsecutivelyHyphenatedLines;
            /// <summary>
            /// String settings use null for absent. Parse copies the attribute straight in, so an
            /// element that lacks the value attribute sets the field back to null. Any non-null
            /// value, including the empty string, is written after passing through
            /// Util.EncodeEscapeCharacters.
            /// </summary>
            private string decimalSymbol;
            private string defaultTableStyle;
            private int defaultTab;
            private ExtendedBoolean displayBackgroundShape;
            private int distanceBetweenHorizontalGridlines;
            private int distanceBetweenVerticalGridlines;
            private DocumentProtection documentProtection;
            /// <summary>
            /// None means not set. Other members are parsed with WordEnumUtil.ParseDocumentType and
            /// written with WordEnumUtil.FormatDocumentType, so those two must agree on the text of
            /// a member for it to round-trip.
            /// </summary>
            private DocumentType documentType;
            /// <summary>
            /// Filled from the children of a single container element. ToString writes the
            /// container only when the list has at least one entry.
            /// </summary>
            private System.Collections.Generic.IList<DocumentVariable> documentVariables;
            private ExtendedBoolean doNotAutoCompressPictures;
            private ExtendedBoolean doNotDemarcateInvalidXml;
            private ExtendedBoolean doNotDisplayPageBoundaries;
            private ExtendedBoolean doNotEmbedSmartTags;
            private ExtendedBoolean doNotHyphenateCaps;
            private ExtendedBoolean doNotIncludeSubdocumentsInStatistics;
            private ExtendedBoolean doNotShadeFormData;
            private ExtendedBoolean doNotTrackFormatting;
            private ExtendedBoolean doNotTrackMoves;
            private ExtendedBoolean doNotUseMarginsForDrawingGridOrigin;
            private ExtendedBoolean doNotValidateAgainstSchema;
            private int drawingGridHorizontalOrigin;
            private int drawingGridHorizontalSpacing;
            private int drawingGridVerticalOrigin;
            private int drawingGridVerticalSpacing;
            private ExtendedBoolean embedSystemFonts;
            private ExtendedBoolean embedTrueTypeFonts;
            private Word.FootnoteEndnote.EndnoteProperties endnoteProperties;
            private ExtendedBoolean evenAndOddHeadersAndFooters;
            private Word.FootnoteEndnote.FootnoteProperties footnoteProperties;

            private bool forceUpgrade = false;
            private ExtendedBoolean formsDesign;
            private ExtendedBoolean gutterAtTop;
            private ExtendedBoolean hideGrammaticalErrors;
            private ExtendedBoolean hideSpellingErrors;
            private int hyphenationZone;
            private ExtendedBoolean ignoreMixedContent;
            private ExtendedBoolean linkStyles;
            private string listSeparator;
            private Word.MailMerge.MailMergeSettings mailMergeSettings;
            /// <summary>
            /// Parse recognises this element by a namespace other than Namespace.W, unlike every
            /// other element it reads.
            /// </summary>
            private Word.Math.MathProperties mathProperties;
            private ExtendedBoolean mirrorMargins;
            private ExtendedBoolean noPunctuationKerning;
            private ExtendedBoolean printFormsData;
            private ExtendedBoolean printFractionalCharacterWidth;
            private ExtendedBoolean printPostScriptOverText;
            private ExtendedBoolean printTwoPagesPerSheet;
            private ProofState proofState;
            private ExtendedBoolean removeDateAndTime;
            private ExtendedBoolean removePersonalInformation;
            private DocumentRevisions documentRevisions;
            private ExtendedBoolean saveFormsData;
            private ExtendedBoolean saveInvalidXml;
            private ExtendedBoolean savePreviewPicture;
            private ExtendedBoolean saveSubsetFonts;
            private ExtendedBoolean saveXmlDataOnly;
            private ExtendedBoolean showEnvelope;
            private ExtendedBoolean showXmlTags;
            private System.Collections.Generic.IList<SmartTagType> smartTagTypes;
            private ExtendedBoolean strictFirstAndLastChars;
            private ExtendedBoolean styleLockQFSet;
            private ExtendedBoolean styleLockTheme;
            private string stylePaneFormatFilter;
            private string stylePaneSortMethod;
            private int summaryLength;
            private ThemeFontLanguage themeFontLanguage;
            private ExtendedBoolean trackRevisions;
            private ExtendedBoolean uiCompat97To2003;
            private ExtendedBoolean updateFields;
            private ExtendedBoolean useXsltWhenSaving;
            /// <summary>
            /// DocumentView.None means not set. The value is parsed and written through the global
            /// WordEnumConverter rather than WordEnumUtil.
            /// </summary>
            private DocumentView view;
            private WriteProtection writeProtection;
            private Zoom zoom;
            /// <summary>
            /// Static, so it is shared by every instance. It holds the opening tag built by the
            /// most recent ToString call on any instance, and IsEmpty compares against it.
            /// </summary>
            private static string lastOpeningTag = "";
            /// <summary>
            /// Puts each scalar at its not-set marker and creates the lists and the six child
            /// objects that are always present. Parse relies on this: it only overwrites fields
            /// whose elements it finds, so anything missing from the XML keeps these values.
            /// </summary>
            public Settings()
            {
                // The lists are concrete List instances exposed through get-only properties, so
                // callers fill them in place rather than replacing them.
                writingStyles = new System.Collections.Generic.List<WritingStyle>();
                alignBordersAndEdges = ExtendedBoolean.False;
                alwaysMergeEmptyNamespace = ExtendedBoolean.False;
                alwaysShowPlaceholderText = ExtendedBoolean.False;
                attachedCustomXmlSchemas = new System.Collections.Generic.List<AttachedCustomXmlSchema>();
                autoFormatOverride = ExtendedBoolean.False;
                autoHyphenation = ExtendedBoolean.False;
                bookFoldPrinting = ExtendedBoolean.False;
                // A -1 here, as for the other integers below, keeps the setting out of ToString
                // until a value of 0 or more is stored.
                bookFoldPrintingSheets = -1;
                reverseBookFoldPrinting = ExtendedBoolean.False;
                bordersDoNotSurroundFooter = ExtendedBoolean.False;
                bordersDoNotSurroundHeader = ExtendedBoolean.False;
                captionSettings = new CaptionSettings();
                compatibilitySettings = new CompatibilitySettings();
                characterSpacing = Independentsoft.Office.Word.CharacterSpacing.None;
                maxConsecutivelyHyphenatedLines = -1;
                defaultTab = -1;
                displayBackgroundShape = ExtendedBoolean.False;
                distanceBetweenHorizontalGridlines = -1;
                distanceBetweenVerticalGridlines = -1;
                documentType = Independentsoft.Office.Word.DocumentType.None;
                documentVariables = new System.Collections.Generic.List<DocumentVariable>();
                doNotAutoCompressPictures = ExtendedBoolean.False;
                doNotDemarcateInvalidXml = ExtendedBoolean.False;
                doNotDisplayPageBoundaries = ExtendedBoolean.False;
                doNotEmbedSmartTags = ExtendedBoolean.False;
                doNotHyphenateCaps = ExtendedBoolean.False;
                doNotIncludeSubdocumentsInStatistics = ExtendedBoolean.False;
                doNotShadeFormData = ExtendedBoolean.False;
                doNotTrackFormatting = ExtendedBoolean.False;
                doNotTrackMoves = ExtendedBoolean.False;
                doNotUseMarginsForDrawingGridOrigin = ExtendedBoolean.False;
                doNotValidateAgainstSchema = ExtendedBoolean.False;
                drawingGridHorizontalOrigin = -1;
                drawingGridHorizontalSpacing = -1;
                drawingGridVerticalOrigin = -1;
                drawingGridVerticalSpacing = -1;
                embedSystemFonts = ExtendedBoolean.False;
                embedTrueTypeFonts = ExtendedBoolean.False;
                endnoteProperties = new Word.FootnoteEndnote.EndnoteProperties();
                evenAndOddHeadersAndFooters = ExtendedBoolean.False;
                footnoteProperties = new Word.FootnoteEndnote.FootnoteProperties();
                formsDesign = ExtendedBoolean.False;
                gutterAtTop = ExtendedBoolean.False;
                hideGrammaticalErrors = ExtendedBoolean.False;
                hideSpellingErrors = ExtendedBoolean.False;
                hyphenationZone = -1;
                ignoreMixedContent = ExtendedBoolean.False;
                linkStyles = ExtendedBoolean.False;
                mailMergeSettings = new Word.MailMerge.MailMergeSettings();
                mathProperties = new Word.Math.MathProperties();
                mirrorMargins = ExtendedBoolean.False;
                noPunctuationKerning = ExtendedBoolean.False;
                printFormsData = ExtendedBoolean.False;
                printFractionalCharacterWidth = ExtendedBoolean.False;
                printPostScriptOverText = ExtendedBoolean.False;
                printTwoPagesPerSheet = ExtendedBoolean.False;
                removeDateAndTime = ExtendedBoolean.False;
                removePersonalInformation = ExtendedBoolean.False;
                saveFormsData = ExtendedBoolean.False;
                saveInvalidXml = ExtendedBoolean.False;
                savePreviewPicture = ExtendedBoolean.False;
                saveSubsetFonts = ExtendedBoolean.False;
                saveXmlDataOnly = ExtendedBoolean.False;
                showEnvelope = ExtendedBoolean.False;
                showXmlTags = ExtendedBoolean.False;
                smartTagTypes = new System.Collections.Generic.List<SmartTagType>();
                strictFirstAndLastChars = ExtendedBoolean.False;
                styleLockQFSet = ExtendedBoolean.False;
                styleLockTheme = ExtendedBoolean.False;
                summaryLength = -1;
                trackRevisions = ExtendedBoolean.False;
                uiCompat97To2003 = ExtendedBoolean.False;
                updateFields = ExtendedBoolean.False;
                useXsltWhenSaving = ExtendedBoolean.False;
                // Fields not assigned here keep the language default: the nullable child objects
                // and the strings stay null, which ToString treats as absent.
                view = DocumentView.None;
            }
            /// <summary>
            /// Used when loading. this() runs first so that every default is in place, then Parse
            /// overwrites whatever the buffer contains. The context is handed to the XML reader,
            /// and Parse resolves the attached template's relationship id through that reader's
            /// Relationship table.
            /// </summary>
            internal Settings(byte[] buffer, Relationship context) : this()
            {
                Parse(buffer, context);
            }
            /// <summary>
            /// Expects the buffer to hold the settings XML with its root element first. Matching
            /// compares local name and namespace, never the prefix, so any prefix bound to the
            /// right namespace works. When an element occurs twice, the later one wins for single
            /// values and adds a second entry for lists.
            /// </summary>
            private void Parse(byte[] buffer, Relationship context)
            {
                // The finally block at the end disposes this stream whether parsing completes or
                // throws.
                System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
                try
                {
                    InternalXmlReader reader = new InternalXmlReader((System.IO.Stream)stream, context);

                    // IsStartElement first moves past the XML declaration, whitespace and comments
                    // to the root element. The ignorable attribute is read here because the loop's
                    // first Read moves off the root, after which the root's attributes are no
                    // longer available.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(11389) && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        ignorable = reader.XmlReader.GetAttribute(jv.vtr(32498), jv.vtr(32661));
                    }

                    // Each Read moves one node forward. Every recognised branch ends in continue,
                    // so at most one branch handles a given node; end tags, text and unknown
                    // elements match nothing and are passed over. The loop ends when Read reports
                    // the end of the input.
                    while (reader.XmlReader.Read())
                    {
                        // Worked example of the flag pattern repeated below: an element with no
                        // value attribute gives True; a value that Util.ParseBoolean reads as
                        // false gives Off; a value read as true gives True. If the element never
                        // appears, the field keeps the constructor's False and ToString omits it.
                        if (reader.XmlReader.LocalName == jv.vtr(11380) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            // The value attribute is looked up in Namespace.W. In XML an
                            // unprefixed attribute has no namespace, so it would not be found
                            // here, and the element would count as having no value, which gives
                            // True.
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    alignBordersAndEdges = ExtendedBoolean.True;
                                }
                                else
                                {
                                    alignBordersAndEdges = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                alignBordersAndEdges = ExtendedBoolean.True;
                            }
                            // Skips the remaining branch tests for this node; the next Read
                            // follows at once.
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11359) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    alwaysMergeEmptyNamespace = ExtendedBoolean.True;
                                }
                                else
                                {
                                    alwaysMergeEmptyNamespace = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                alwaysMergeEmptyNamespace = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11301) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    alwaysShowPlaceholderText = ExtendedBoolean.True;
                                }
                                else
                                {
                                    alwaysShowPlaceholderText = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                alwaysShowPlaceholderText = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        // Unlike the flags, a missing value attribute does not change the outcome
                        // here: an entry is added either way, holding whatever GetAttribute
                        // returned.
                        if (reader.XmlReader.LocalName == jv.vtr(11267) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            AttachedCustomXmlSchema schema = new AttachedCustomXmlSchema();
                            schema.Value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            attachedCustomXmlSchemas.Add(schema);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11292) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    autoFormatOverride = ExtendedBoolean.True;
                                }
                                else
                                {
                                    autoFormatOverride = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                autoFormatOverride = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11745) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    autoHyphenation = ExtendedBoolean.True;
                                }
                                else
                                {
                                    autoHyphenation = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                autoHyphenation = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11761) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    bookFoldPrinting = ExtendedBoolean.True;
                                }
                                else
                                {
                                    bookFoldPrinting = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                bookFoldPrinting = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        // Integer pattern: a missing or empty value attribute is ignored, leaving
                        // the field at -1 or at a value taken from an earlier element. Otherwise
                        // the text goes to Util.ParseInt and its result is stored as it is, with
                        // no range check.
                        if (reader.XmlReader.LocalName == jv.vtr(11712) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                bookFoldPrintingSheets = Util.ParseInt(value);
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11689) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    reverseBookFoldPrinting = ExtendedBoolean.True;
                                }
                                else
                                {
                                    reverseBookFoldPrinting = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                reverseBookFoldPrinting = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11709) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    bordersDoNotSurroundFooter = ExtendedBoolean.True;
                                }
                                else
                                {
                                    bordersDoNotSurroundFooter = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                bordersDoNotSurroundFooter = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11674) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);

                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    bordersDoNotSurroundHeader = ExtendedBoolean.True;
                                }
                                else
                                {
                                    bordersDoNotSurroundHeader = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                bordersDoNotSurroundHeader = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        // Enum pattern: an empty or missing value keeps the current member, None
                        // by default; otherwise EnumHelper.GetCharacterSpacing maps the text to a
                        // member.
                        if (reader.XmlReader.LocalName == jv.vtr(11623) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                characterSpacing = EnumHelper.GetCharacterSpacing(value);
                            }
                            continue;
                        }

                        // String pattern: the field is assigned even when GetAttribute returns
                        // null, so a later element that lacks the value attribute clears a value
                        // set by an earlier one.
                        if (reader.XmlReader.LocalName == jv.vtr(11599) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            clickAndTypeStyle = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        // This element carries a relationship id, in an attribute of a different
                        // namespace, rather than the template itself. The id is looked up in the
                        // reader's Relationship table and only the Target is kept, so the id
                        // itself is not preserved. An empty or missing id leaves attachedTemplate
                        // unchanged.
                        if (reader.XmlReader.LocalName == jv.vtr(11613) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string relationshipId = reader.XmlReader.GetAttribute(jv.vtr(31210), jv.vtr(24139));
                            if (relationshipId != null && relationshipId.Length > 0)
                            {
                              attachedTemplate = reader.Relationship.Items[relationshipId].Target;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11564) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                maxConsecutivelyHyphenatedLines = Util.ParseInt(value);
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11573) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            decimalSymbol = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11527) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            defaultTableStyle = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11541) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                defaultTab = Util.ParseInt(value);
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10982) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);

                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    displayBackgroundShape = ExtendedBoolean.True;
                                }
                                else
                                {
                                    displayBackgroundShape = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                displayBackgroundShape = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10959) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                distanceBetweenHorizontalGridlines = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10925) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                distanceBetweenVerticalGridlines = Util.ParseInt(value);
                            }
                            continue;
                        }

                        // Parsed through WordEnumUtil.ParseDocumentType. ToString writes it back
                        // with WordEnumUtil.FormatDocumentType.
                        if (reader.XmlReader.LocalName == jv.vtr(10893) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                documentType = WordEnumUtil.ParseDocumentType(value);
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10904) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotAutoCompressPictures = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotAutoCompressPictures = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotAutoCompressPictures = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10854) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotDemarcateInvalidXml = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotDemarcateInvalidXml = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotDemarcateInvalidXml = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10829) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotDisplayPageBoundaries = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotDisplayPageBoundaries = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotDisplayPageBoundaries = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10794) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotEmbedSmartTags = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotEmbedSmartTags = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotEmbedSmartTags = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10814) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotHyphenateCaps = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotHyphenateCaps = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotHyphenateCaps = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10755) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotIncludeSubdocumentsInStatistics = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotIncludeSubdocumentsInStatistics = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotIncludeSubdocumentsInStatistics = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11240) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotShadeFormData = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotShadeFormData = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotShadeFormData = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11261) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotTrackFormatting = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotTrackFormatting = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotTrackFormatting = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(11200) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotTrackMoves = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotTrackMoves = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotTrackMoves = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11216) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotUseMarginsForDrawingGridOrigin = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotUseMarginsForDrawingGridOrigin = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotUseMarginsForDrawingGridOrigin = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11188) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    doNotValidateAgainstSchema = ExtendedBoolean.True;
                                }
                                else
                                {
                                    doNotValidateAgainstSchema = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                doNotValidateAgainstSchema = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        // The four drawing-grid numbers are parsed independently of each other.
                        // Setting one does not imply the others, and ToString writes each one only
                        // when it is greater than -1.
                        if (reader.XmlReader.LocalName == jv.vtr(11153) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                drawingGridHorizontalOrigin = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11133) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                drawingGridHorizontalSpacing = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11096) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                drawingGridVerticalOrigin = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11046) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                drawingGridVerticalSpacing = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11011) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    gutterAtTop = ExtendedBoolean.True;
                                }
                                else
                                {
                                    gutterAtTop = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                gutterAtTop = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(11039) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    hideGrammaticalErrors = ExtendedBoolean.True;
                                }
                                else
                                {
                                    hideGrammaticalErrors = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                hideGrammaticalErrors = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10465) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    hideSpellingErrors = ExtendedBoolean.True;
                                }
                                else
                                {
                                    hideSpellingErrors = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                hideSpellingErrors = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10486) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                hyphenationZone = Util.ParseInt(value);
                            }
                            continue;
                        }
                        // Parsed next to hyphenationZone but written much later, after
                        // showEnvelope; the order of branches here has no bearing on the output
                        // order.
                        if (reader.XmlReader.LocalName == jv.vtr(10438) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                summaryLength = Util.ParseInt(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10448) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    ignoreMixedContent = ExtendedBoolean.True;
                                }
                                else
                                {
                                    ignoreMixedContent = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                ignoreMixedContent = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10405) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    linkStyles = ExtendedBoolean.True;
                                }
                                else
                                {
                                    linkStyles = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                linkStyles = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10418) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            listSeparator = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        // These two style-pane settings are kept as raw attribute text, not as
                        // numbers or enums, and are written back escaped but otherwise unchanged.
                        if (reader.XmlReader.LocalName == jv.vtr(10380) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            stylePaneSortMethod = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10384) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            stylePaneFormatFilter = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10362) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    mirrorMargins = ExtendedBoolean.True;
                                }
                                else
                                {
                                    mirrorMargins = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                mirrorMargins = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10356) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    noPunctuationKerning = ExtendedBoolean.True;
                                }
                                else
                                {
                                    noPunctuationKerning = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                noPunctuationKerning = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10335) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    printFormsData = ExtendedBoolean.True;
                                }
                                else
                                {
                                    printFormsData = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                printFormsData = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10280) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    printFractionalCharacterWidth = ExtendedBoolean.True;
                                }
                                else
                                {
                                    printFractionalCharacterWidth = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                printFractionalCharacterWidth = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10250) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    printPostScriptOverText = ExtendedBoolean.True;
                                }
                                else
                                {
                                    printPostScriptOverText = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                printPostScriptOverText = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10258) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    printTwoPagesPerSheet = ExtendedBoolean.True;
                                }
                                else
                                {
                                    printTwoPagesPerSheet = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                printTwoPagesPerSheet = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10732) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    removeDateAndTime = ExtendedBoolean.True;
                                }
                                else
                                {
                                    removeDateAndTime = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                removeDateAndTime = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10738) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    removePersonalInformation = ExtendedBoolean.True;
                                }
                                else
                                {
                                    removePersonalInformation = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                removePersonalInformation = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10712) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    saveFormsData = ExtendedBoolean.True;
                                }
                                else
                                {
                                    saveFormsData = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                saveFormsData = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10666) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    saveInvalidXml = ExtendedBoolean.True;
                                }
                                else
                                {
                                    saveInvalidXml = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                saveInvalidXml = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10683) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    savePreviewPicture = ExtendedBoolean.True;
                                }
                                else
                                {
                                    savePreviewPicture = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                savePreviewPicture = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10632) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    saveXmlDataOnly = ExtendedBoolean.True;
                                }
                                else
                                {
                                    saveXmlDataOnly = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                saveXmlDataOnly = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(10648) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    showEnvelope = ExtendedBoolean.True;
                                }
                                else
                                {
                                    showEnvelope = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                showEnvelope = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10603) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    showXmlTags = ExtendedBoolean.True;
                                }
                                else
                                {
                                    showXmlTags = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                showXmlTags = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10599) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    strictFirstAndLastChars = ExtendedBoolean.True;
                                }
                                else
                                {
                                    strictFirstAndLastChars = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                strictFirstAndLastChars = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10575) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    styleLockQFSet = ExtendedBoolean.True;
                                }
                                else
                                {
                                    styleLockQFSet = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                styleLockQFSet = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10584) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    styleLockTheme = ExtendedBoolean.True;
                                }
                                else
                                {
                                    styleLockTheme = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                styleLockTheme = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10537) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    trackRevisions = ExtendedBoolean.True;
                                }
                                else
                                {
                                    trackRevisions = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                trackRevisions = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10554) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    updateFields = ExtendedBoolean.True;
                                }
                                else
                                {
                                    updateFields = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                updateFields = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10549) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    uiCompat97To2003 = ExtendedBoolean.True;
                                }
                                else
                                {
                                    uiCompat97To2003 = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                uiCompat97To2003 = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(10500) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    useXsltWhenSaving = ExtendedBoolean.True;
                                }
                                else
                                {
                                    useXsltWhenSaving = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                useXsltWhenSaving = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        // Parsed with the global WordEnumConverter. An empty or missing value
                        // keeps DocumentView.None, which ToString omits.
                        if (reader.XmlReader.LocalName == jv.vtr(9962) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                view = global::WordEnumConverter.ParseDocumentView(value);
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(9965) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    embedTrueTypeFonts = ExtendedBoolean.True;
                                }
                                else
                                {
                                    embedTrueTypeFonts = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                embedTrueTypeFonts = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9970) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    embedSystemFonts = ExtendedBoolean.True;
                                }
                                else
                                {
                                    embedSystemFonts = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                embedSystemFonts = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9921) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    formsDesign = ExtendedBoolean.True;
                                }
                                else
                                {
                                    formsDesign = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                formsDesign = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9949) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    evenAndOddHeadersAndFooters = ExtendedBoolean.True;
                                }
                                else
                                {
                                    evenAndOddHeadersAndFooters = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                evenAndOddHeadersAndFooters = ExtendedBoolean.True;
                            }
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(9891) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute(jv.vtr(31360), Namespace.W);
                            if (value != null)
                            {
                                if (Util.ParseBoolean(value))
                                {
                                    saveSubsetFonts = ExtendedBoolean.True;
                                }
                                else
                                {
                                    saveSubsetFonts = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                saveSubsetFonts = ExtendedBoolean.True;
                            }
                            continue;
                        }

                        // Matched against a namespace string other than Namespace.W. The whole
                        // element is handed to MathProperties, and the result replaces the default
                        // object from the constructor.
                        if (reader.XmlReader.LocalName == jv.vtr(9907) && reader.XmlReader.NamespaceURI == jv.vtr(31679) && reader.XmlReader.IsStartElement())
                        {
                            mathProperties = new Word.Math.MathProperties(reader);
                            continue;
                        }

                        // Child-type pattern: the constructor receives the shared reader, and the
                        // loop's next Read continues from wherever that constructor leaves it. If
                        // a constructor stops early or reads too far, that changes which node this
                        // loop sees next.
                        if (reader.XmlReader.LocalName == jv.vtr(19339) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            documentRevisions = new DocumentRevisions(reader);
                            continue;
                        }

                        // Replaces the constructor's default object. A second element of this kind
                        // would replace this one in turn.
                        if (reader.XmlReader.LocalName == jv.vtr(9908) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            mailMergeSettings = new Word.MailMerge.MailMergeSettings(reader);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9858) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            footnoteProperties = new Word.FootnoteEndnote.FootnoteProperties(reader);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9887) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            endnoteProperties = new Word.FootnoteEndnote.EndnoteProperties(reader);
                            continue;
                        }
                        // List pattern: each matching element becomes a new WritingStyle appended
                        // at the end, so the order in the XML becomes the list order and then the
                        // output order.
                        if (reader.XmlReader.LocalName == jv.vtr(9877) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            WritingStyle style = new WritingStyle(reader);
                            writingStyles.Add(style);
                            continue;
                        }

                        // Appended in XML order. ToString writes these after the caption settings
                        // and before doNotEmbedSmartTags.
                        if (reader.XmlReader.LocalName == jv.vtr(9850) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            SmartTagType smartTagType = new SmartTagType(reader);
                            smartTagTypes.Add(smartTagType);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9845) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            themeFontLanguage = new ThemeFontLanguage(reader);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(9799) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            zoom = new Zoom(reader);
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(9818) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            writeProtection = new WriteProtection(reader);
                            continue;
                        }

                        if (reader.XmlReader.LocalName == jv.vtr(30356) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            captionSettings = new CaptionSettings(reader);
                            continue;
                        }
                        // Besides replacing the object, this records that the XML had the element,
                        // so ToString writes it back even when its rendered text counts as empty.
                        if (reader.XmlReader.LocalName == jv.vtr(30508) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            compatibilitySettings = new CompatibilitySettings(reader);
                            hasCompatibilitySettings = true;
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(9770) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            themeColorMapping = new ThemeColorMapping(reader);
                            continue;
                        }
                        // Replaces any earlier DocumentProtection. Until this element is seen the
                        // field stays null and nothing is written for it.
                        if (reader.XmlReader.LocalName == jv.vtr(19964) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            documentProtection = new DocumentProtection(reader);
                            continue;
                        }
                        if (reader.XmlReader.LocalName == jv.vtr(21097) && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                        {
                            proofState = new ProofState(reader);
                            continue;
                        }

                        // IsStartElement is evaluated first here, and it calls MoveToContent, so
                        // on a whitespace or comment node the reader moves on to the next content
                        // node before the name is compared.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(9785) && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            // Inner loop over the container's subtree. It starts on the container
                            // itself, which is a start element but not a variable, so nothing is
                            // added on the first pass.
                            while (true)
                            {
                                // Each variable child is built from the shared reader. The stop
                                // check below then runs on whatever node that constructor leaves
                                // the reader on.
                                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(19318) && reader.XmlReader.NamespaceURI == Namespace.W)
                                {
                                    DocumentVariable variable = new DocumentVariable(reader);
                                    documentVariables.Add(variable);
                                }

                                // Stops on the container's end tag, or at once when the container
                                // is an empty element, which has no end tag. The outer loop's Read
                                // then moves past it.
                                if (reader.XmlReader.LocalName == jv.vtr(9785) && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == System.Xml.XmlNodeType.Element)))
                                {
                                    break;
                                }

                                // Moves one node at a time until the stop condition above is met.
                                reader.XmlReader.Read();
                            }
                        }
                    }
                }
                finally
                {
                    // Runs whether the loop finished normally or an exception left it.
                    if (stream != null) ((System.IDisposable)stream).Dispose();
                }
            }

            /// <summary>
            /// Produces a separate copy. It starts from a fresh instance, so the lists begin empty
            /// and then receive clones of each item, and child objects are replaced by their own
            /// Clone results. Value-type fields and strings are assigned directly, and strings are
            /// immutable, so sharing them is enough. Every instance field is carried over,
            /// including hasCompatibilitySettings. The static opening tag is shared by all
            /// instances and is not part of the copy.
            /// </summary>
            public Settings Clone()
            {
                Settings b = new Settings();
                b.ignorable = ignorable;
                b.alignBordersAndEdges = alignBordersAndEdges;
                b.alwaysMergeEmptyNamespace = alwaysMergeEmptyNamespace;
                b.alwaysShowPlaceholderText = alwaysShowPlaceholderText;
                // Items are cloned one by one into the copy's own list. If the list or its items
                // were shared, edits made through one object would show up in the other.
                for (int x = 0; x < attachedCustomXmlSchemas.Count; x++)
                {
                    b.attachedCustomXmlSchemas.Add(attachedCustomXmlSchemas[x].Clone());
                }

                b.attachedTemplate = attachedTemplate;
                b.autoFormatOverride = autoFormatOverride;
                b.autoHyphenation = autoHyphenation;
                b.bookFoldPrinting = bookFoldPrinting;
                b.bookFoldPrintingSheets = bookFoldPrintingSheets;
                b.bordersDoNotSurroundFooter = bordersDoNotSurroundFooter;
                b.bordersDoNotSurroundHeader = bordersDoNotSurroundHeader;
                // Cloned without a null check because the constructor always creates these objects
                // and they have no setter.
                b.captionSettings = captionSettings.Clone();
                b.compatibilitySettings = compatibilitySettings.Clone();
                // Copied so that the copy writes its compatibility block under the same rule as
                // the original.
                b.hasCompatibilitySettings = hasCompatibilitySettings;
                b.characterSpacing = characterSpacing;
                b.clickAndTypeStyle = clickAndTypeStyle;
                b.decimalSymbol = decimalSymbol;
                b.defaultTab = defaultTab;
                b.defaultTableStyle = defaultTableStyle;
                b.displayBackgroundShape = displayBackgroundShape;
                b.distanceBetweenHorizontalGridlines = distanceBetweenHorizontalGridlines;
                b.distanceBetweenVerticalGridlines = distanceBetweenVerticalGridlines;
                // When the source value is null the copy keeps its own null, because the fresh
                // instance leaves these fields unset.
                if (documentProtection != null)
                {
                    b.documentProtection = documentProtection.Clone();
                }

                if (documentRevisions != null)
                {
                    b.documentRevisions = documentRevisions.Clone();
                }

                b.documentType = documentType;
                for (int x = 0; x < documentVariables.Count; x++)
                {
                    b.documentVariables.Add(documentVariables[x].Clone());
                }

                b.doNotAutoCompressPictures = doNotAutoCompressPictures;
                b.doNotDemarcateInvalidXml = doNotDemarcateInvalidXml;
                b.doNotDisplayPageBoundaries = doNotDisplayPageBoundaries;
                b.doNotEmbedSmartTags = doNotEmbedSmartTags;
                b.doNotHyphenateCaps = doNotHyphenateCaps;
                b.doNotIncludeSubdocumentsInStatistics = doNotIncludeSubdocumentsInStatistics;
                b.doNotShadeFormData = doNotShadeFormData;
                b.doNotTrackFormatting = doNotTrackFormatting;
                b.doNotTrackMoves = doNotTrackMoves;
                b.doNotUseMarginsForDrawingGridOrigin = doNotUseMarginsForDrawingGridOrigin;
                b.doNotValidateAgainstSchema = doNotValidateAgainstSchema;
                b.drawingGridHorizontalOrigin = drawingGridHorizontalOrigin;
                b.drawingGridHorizontalSpacing = drawingGridHorizontalSpacing;
                b.drawingGridVerticalOrigin = drawingGridVerticalOrigin;
                b.drawingGridVerticalSpacing = drawingGridVerticalSpacing;
                b.embedSystemFonts = embedSystemFonts;
                b.embedTrueTypeFonts = embedTrueTypeFonts;
                b.endnoteProperties = endnoteProperties.Clone();
                b.evenAndOddHeadersAndFooters = evenAndOddHeadersAndFooters;
                b.footnoteProperties = footnoteProperties.Clone();
                b.forceUpgrade = forceUpgrade;
                b.formsDesign = formsDesign;
                b.gutterAtTop = gutterAtTop;
                b.hideGrammaticalErrors = hideGrammaticalErrors;
                b.hideSpellingErrors = hideSpellingErrors;
                b.hyphenationZone = hyphenationZone;
                b.ignoreMixedContent = ignoreMixedContent;
                b.linkStyles = linkStyles;
                b.listSeparator = listSeparator;
                if (mailMergeSettings != null)
                {
                    b.mailMergeSettings = mailMergeSettings.Clone();
                }

                if (mathProperties != null)
                {
                    b.mathProperties = mathProperties.Clone();
                }

                b.maxConsecutivelyHyphenatedLines = maxConsecutivelyHyphenatedLines;
                b.mirrorMargins = mirrorMargins;
                b.noPunctuationKerning = noPunctuationKerning;
                b.printFormsData = printFormsData;
                b.printFractionalCharacterWidth = printFractionalCharacterWidth;
                b.printPostScriptOverText = printPostScriptOverText;
                b.printTwoPagesPerSheet = printTwoPagesPerSheet;
                if (proofState != null)
                {
                    b.proofState = proofState.Clone();
                }

                b.removeDateAndTime = removeDateAndTime;
                b.removePersonalInformation = removePersonalInformation;
                b.reverseBookFoldPrinting = reverseBookFoldPrinting;
                b.saveFormsData = saveFormsData;
                b.saveInvalidXml = saveInvalidXml;
                b.savePreviewPicture = savePreviewPicture;
                b.saveSubsetFonts = saveSubsetFonts;
                b.saveXmlDataOnly = saveXmlDataOnly;
                b.showEnvelope = showEnvelope;
                b.showXmlTags = showXmlTags;
                for (int x = 0; x < smartTagTypes.Count; x++)
                {
                    b.smartTagTypes.Add(smartTagTypes[x].Clone());
                }

                b.strictFirstAndLastChars = strictFirstAndLastChars;
                b.styleLockQFSet = styleLockQFSet;
                b.styleLockTheme = styleLockTheme;
                b.stylePaneFormatFilter = stylePaneFormatFilter;
                b.stylePaneSortMethod = stylePaneSortMethod;
                b.summaryLength = summaryLength;
                if (themeColorMapping != null)
                {
                    b.themeColorMapping = themeColorMapping.Clone();
                }

                if (themeFontLanguage != null)
                {
                    b.themeFontLanguage = themeFontLanguage.Clone();
                }

                b.trackRevisions = trackRevisions;
                b.uiCompat97To2003 = uiCompat97To2003;
                b.updateFields = updateFields;
                b.useXsltWhenSaving = useXsltWhenSaving;
                b.view = view;
                if (writeProtection != null)
                {
                    b.writeProtection = writeProtection.Clone();
                }

                for (int x = 0; x < writingStyles.Count; x++)
                {
                    b.writingStyles.Add(writingStyles[x].Clone());
                }

                if (zoom != null)
                {
                    b.zoom = zoom.Clone();
                }

                return b;
            }
            /// <summary>
            /// Builds the whole part as one string by appending fragments in a fixed order, so
            /// moving a block moves where that element appears in the output. It is not a pure
            /// getter: it overwrites lastOpeningTag and, when an attached template is set, stores a
            /// new relationship item on the object returned by SharedObjects.GetInstance. Child
            /// objects that have their own IsEmpty are rendered first and dropped when their text
            /// counts as empty.
            /// </summary>
            public override string ToString()
            {
                // The ignorable attribute is added only when it is set. Its value passes through
                // Util.RemoveXmlns and then Util.EncodeEscapeCharacters before it is placed inside the tag.
                string openingTag = jv.vtr(9777) + ((ignorable == null) ? "" : jv.vtr(32456) + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + jv.vtr(24950)) + jv.vtr(32431);
                // Stores the tag so IsEmpty can later recognise a settings part with no content. Any
                // ToString call on any instance overwrites it.
                lastOpeningTag = openingTag;
                // The opening tag is the base of the result. An object for which no block appends
                // anything returns the opening tag followed by the closing fragment, which is
                // exactly what IsEmpty looks for.
                string b = lastOpeningTag;
                // Nullable children such as this one are rendered by their own ToString and left
                // out while they are null.
                if (writeProtection != null)
                {
                    b += writeProtection.ToString();
                }

                // Written after write protection and before zoom. The text of the member comes
                // from WordEnumConverter and is not escaped.
                if (view != DocumentView.None)
                {
                    b += jv.vtr(8862) + global::WordEnumConverter.DocumentViewToString(view) + jv.vtr(26786);
                }

                if (zoom != null)
                {
                    b += zoom.ToString();
                }

                // Tri-state output, worked through: False appends nothing; True appends the second
                // fragment; Off, or any other value that is neither False nor True, appends the
                // first. The same shape repeats for every ExtendedBoolean below.
                if (removePersonalInformation != ExtendedBoolean.False)
                {
                    if (removePersonalInformation != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8814);
                    }
                    else
                    {
                        b += jv.vtr(8783);
                    }
                }

                if (removeDateAndTime != ExtendedBoolean.False)
                {
                    if (removeDateAndTime != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8742);
                    }
                    else
                    {
                        b += jv.vtr(8719);
                    }
                }

                if (doNotDisplayPageBoundaries != ExtendedBoolean.False)
                {
                    if (doNotDisplayPageBoundaries != ExtendedBoolean.True)
                    {
                        b += jv.vtr(9198);
                    }
                    else
                    {
                        b += jv.vtr(9166);
                    }
                }

                if (displayBackgroundShape != ExtendedBoolean.False)
                {
                    if (displayBackgroundShape != ExtendedBoolean.True)
                    {
                        b += jv.vtr(9124);
                    }
                    else
                    {
                        b += jv.vtr(9088);
                    }
                }

                if (printPostScriptOverText != ExtendedBoolean.False)
                {
                    if (printPostScriptOverText != ExtendedBoolean.True)
                    {
                        b += jv.vtr(9082);
                    }
                    else
                    {
                        b += jv.vtr(9029);
                    }
                }

                if (printFractionalCharacterWidth != ExtendedBoolean.False)
                {
                    if (printFractionalCharacterWidth != ExtendedBoolean.True)
                    {
                        b += jv.vtr(9022);
                    }
                    else
                    {
                        b += jv.vtr(8979);
                    }
                }

                if (printFormsData != ExtendedBoolean.False)
                {
                    if (printFormsData != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8398);
                    }
                    else
                    {
                        b += jv.vtr(8402);
                    }
                }

                // The two font-embedding flags and saveSubsetFonts are written together in this
                // order, after printFormsData and before saveFormsData.
                if (embedTrueTypeFonts != ExtendedBoolean.False)
                {
                    if (embedTrueTypeFonts != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8380);
                    }
                    else
                    {
                        b += jv.vtr(8324);
                    }
                }

                if (embedSystemFonts != ExtendedBoolean.False)
                {
                    if (embedSystemFonts != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8314);
                    }
                    else
                    {
                        b += jv.vtr(8268);
                    }
                }

                if (saveSubsetFonts != ExtendedBoolean.False)
                {
                    if (saveSubsetFonts != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8236);
                    }
                    else
                    {
                        b += jv.vtr(8247);
                    }
                }

                if (saveFormsData != ExtendedBoolean.False)
                {
                    if (saveFormsData != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8208);
                    }
                    else
                    {
                        b += jv.vtr(8677);
                    }
                }

                if (mirrorMargins != ExtendedBoolean.False)
                {
                    if (mirrorMargins != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8640);
                    }
                    else
                    {
                        b += jv.vtr(8661);
                    }
                }

                // The alignment flag and the two border flags follow mirrorMargins in this order,
                // header before footer, and come before gutterAtTop.
                if (alignBordersAndEdges != ExtendedBoolean.False)
                {
                    if (alignBordersAndEdges != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8624);
                    }
                    else
                    {
                        b += jv.vtr(8606);
                    }
                }

                if (bordersDoNotSurroundHeader != ExtendedBoolean.False)
                {
                    if (bordersDoNotSurroundHeader != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8562);
                    }
                    else
                    {
                        b += jv.vtr(8530);
                    }
                }

                if (bordersDoNotSurroundFooter != ExtendedBoolean.False)
                {
                    if (bordersDoNotSurroundFooter != ExtendedBoolean.True)
                    {
                        b += jv.vtr(8456);
                    }
                    else
                    {
                        b += jv.vtr(16104);
                    }
                }

                if (gutterAtTop != ExtendedBoolean.False)
                {

                    if (gutterAtTop != ExtendedBoolean.True)
                    {
                        b += jv.vtr(16070);
                    }
                    else
                    {
                        b += jv.vtr(16085);
                    }
                }

                if (hideSpellingErrors != ExtendedBoolean.False)
                {
                    if (hideSpellingErrors != ExtendedBoolean.True)
                    {
                        b += jv.vtr(16050);
                    }
                    else
                    {
                        b += jv.vtr(16026);
                    }
                }

                if (hideGrammaticalErrors != ExtendedBoolean.False)
                {
                    if (hideGrammaticalErrors != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15992);
                    }
                    else
                    {
                        b += jv.vtr(15941);
                    }
                }

                // No wrapper element: each style's own ToString text is appended in list order, so
                // an empty list adds nothing.
                for (int i = 0; i < writingStyles.Count; i++)
                {
                    b = b + writingStyles[i].ToString();
                }

                if (proofState != null)
                {
                    b += proofState.ToString();
                }

                if (formsDesign != ExtendedBoolean.False)
                {
                    if (formsDesign != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15928);
                    }
                    else
                    {
                        b += jv.vtr(15887);
                    }
                }

                // With attachedTemplate set, each call builds a new RelationshipItem for that
                // target, names it, stores it on the object from SharedObjects.GetInstance in
                // place of whatever item was there, and writes an element that refers to that
                // name. Because the name comes from the new item, two calls can produce two
                // different ids.
                if (attachedTemplate != null)
                {
                    SharedObjects package = SharedObjects.GetInstance();
                    RelationshipItem relationship = new RelationshipItem(jv.vtr(15892), attachedTemplate, jv.vtr(24535));
                    // The id is a fixed prefix followed by the decimal text of this new item's
                    // GetHashCode result. For example, a hash code of 48213 gives the prefix
                    // followed by 48213, and a negative hash code keeps its minus sign.
                    relationship.ID = jv.vtr(24891) + relationship.GetHashCode().ToString();
                    package.AttachedTemplateRelationshipItem = relationship;
                    // The element refers to the relationship only by this id, escaped like other
                    // attribute text; the template target itself is not written into this part.
                    b = b + jv.vtr(16319) + Util.EncodeEscapeCharacters(relationship.ID) + jv.vtr(26786);
                }

                if (linkStyles != ExtendedBoolean.False)
                {
                    if (linkStyles != ExtendedBoolean.True)
                    {
                        b += jv.vtr(16260);
                    }
                    else
                    {
                        b += jv.vtr(16276);
                    }
                }

                if (stylePaneFormatFilter != null)
                {
                    b = b + jv.vtr(16242) + Util.EncodeEscapeCharacters(stylePaneFormatFilter) + jv.vtr(26786);
                }

                if (stylePaneSortMethod != null)
                {
                    b = b + jv.vtr(16209) + Util.EncodeEscapeCharacters(stylePaneSortMethod) + jv.vtr(26786);
                }

                if (documentType != Independentsoft.Office.Word.DocumentType.None)
                {
                    b = b + jv.vtr(16178) + WordEnumUtil.FormatDocumentType(documentType) + jv.vtr(26786);
                }

                // Rendered first so that MailMergeSettings.IsEmpty can judge the text; the text is
                // appended only when that check returns false.
                string mailMerge = mailMergeSettings.ToString();
                if (!Independentsoft.Office.Word.MailMerge.MailMergeSettings.IsEmpty(mailMerge))
                {
                    b += mailMerge;
                }

                if (trackRevisions != ExtendedBoolean.False)
                {
                    if (trackRevisions != ExtendedBoolean.True)
                    {
                        b += jv.vtr(16154);
                    }
                    else
                    {
                        b += jv.vtr(15598);
                    }
                }

                if (doNotTrackMoves != ExtendedBoolean.False)
                {
                    if (doNotTrackMoves != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15560);
                    }
                    else
                    {
                        b += jv.vtr(15571);
                    }
                }

                if (doNotTrackFormatting != ExtendedBoolean.False)
                {
                    if (doNotTrackFormatting != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15548);
                    }
                    else
                    {
                        b += jv.vtr(15514);
                    }
                }

                if (documentProtection != null)
                {
                    b += documentProtection.ToString();
                }

                if (autoFormatOverride != ExtendedBoolean.False)
                {
                    if (autoFormatOverride != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15486);
                    }
                    else
                    {
                        b += jv.vtr(15430);
                    }
                }

                if (styleLockTheme != ExtendedBoolean.False)
                {
                    if (styleLockTheme != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15396);
                    }
                    else
                    {
                        b += jv.vtr(15368);
                    }
                }

                if (styleLockQFSet != ExtendedBoolean.False)
                {
                    if (styleLockQFSet != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15850);
                    }
                    else
                    {
                        b += jv.vtr(15870);
                    }
                }

                // Integer output, worked through: defaultTab of 720 appends the element's opening
                // fragment, the text 720 and the shared closing fragment; 0 is written as 0; -1 or
                // any other negative number appends nothing.
                if (defaultTab > -1)
                {
                    b = b + jv.vtr(15832) + defaultTab.ToString() + jv.vtr(26786);
                }

                if (autoHyphenation != ExtendedBoolean.False)
                {
                    if (autoHyphenation != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15782);
                    }
                    else
                    {
                        b += jv.vtr(15753);
                    }
                }

                if (maxConsecutivelyHyphenatedLines > -1)
                {
                    b = b + jv.vtr(15722) + maxConsecutivelyHyphenatedLines.ToString() + jv.vtr(26786);
                }

                if (hyphenationZone > -1)
                {
                    b = b + jv.vtr(15688) + hyphenationZone.ToString() + jv.vtr(26786);
                }

                if (doNotHyphenateCaps != ExtendedBoolean.False)
                {
                    if (doNotHyphenateCaps != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15701);
                    }
                    else
                    {
                        b += jv.vtr(15677);
                    }
                }

                if (showEnvelope != ExtendedBoolean.False)
                {
                    if (showEnvelope != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15635);
                    }
                    else
                    {
                        b += jv.vtr(15073);
                    }
                }

                if (summaryLength > -1)
                {
                    b = b + jv.vtr(15053) + summaryLength.ToString() + jv.vtr(26786);
                }

                if (clickAndTypeStyle != null)
                {
                    b = b + jv.vtr(15060) + Util.EncodeEscapeCharacters(clickAndTypeStyle) + jv.vtr(26786);
                }

                if (defaultTableStyle != null)
                {
                    b = b + jv.vtr(15031) + Util.EncodeEscapeCharacters(defaultTableStyle) + jv.vtr(26786);
                }

                if (evenAndOddHeadersAndFooters != ExtendedBoolean.False)
                {
                    if (evenAndOddHeadersAndFooters != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14994);
                    }
                    else
                    {
                        b += jv.vtr(14971);
                    }
                }

                if (reverseBookFoldPrinting != ExtendedBoolean.False)
                {
                    if (reverseBookFoldPrinting != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14938);
                    }
                    else
                    {
                        b += jv.vtr(14881);
                    }
                }

                if (bookFoldPrinting != ExtendedBoolean.False)
                {
                    if (bookFoldPrinting != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14854);
                    }
                    else
                    {
                        b += jv.vtr(15336);
                    }
                }

                // The sheet count is written after both book-fold flags but does not depend on
                // them: a count can appear while bookFoldPrinting is False.
                if (bookFoldPrintingSheets > -1)
                {
                    b = b + jv.vtr(15304) + bookFoldPrintingSheets.ToString() + jv.vtr(26786);
                }

                if (drawingGridHorizontalSpacing > -1)
                {
                    b = b + jv.vtr(15278) + drawingGridHorizontalSpacing.ToString() + jv.vtr(26786);
                }

                if (drawingGridVerticalSpacing > -1)
                {
                    b = b + jv.vtr(15238) + drawingGridVerticalSpacing.ToString() + jv.vtr(26786);
                }

                if (distanceBetweenHorizontalGridlines > -1)
                {
                    b = b + jv.vtr(15224) + distanceBetweenHorizontalGridlines.ToString() + jv.vtr(26786);
                }

                if (distanceBetweenVerticalGridlines > -1)
                {
                    b = b + jv.vtr(15147) + distanceBetweenVerticalGridlines.ToString() + jv.vtr(26786);
                }

                if (doNotUseMarginsForDrawingGridOrigin != ExtendedBoolean.False)
                {
                    if (doNotUseMarginsForDrawingGridOrigin != ExtendedBoolean.True)
                    {
                        b += jv.vtr(15104);
                    }
                    else
                    {
                        b += jv.vtr(14591);
                    }
                }

                // The two grid origins are written after doNotUseMarginsForDrawingGridOrigin,
                // separated from the two grid spacings, which come earlier.
                if (drawingGridHorizontalOrigin > -1)
                {
                    b = b + jv.vtr(14508) + drawingGridHorizontalOrigin.ToString() + jv.vtr(26786);
                }

                if (drawingGridVerticalOrigin > -1)
                {
                    b = b + jv.vtr(14469) + drawingGridVerticalOrigin.ToString() + jv.vtr(26786);
                }

                if (doNotShadeFormData != ExtendedBoolean.False)
                {
                    if (doNotShadeFormData != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14456);
                    }
                    else
                    {
                        b += jv.vtr(14400);
                    }
                }

                if (noPunctuationKerning != ExtendedBoolean.False)
                {
                    if (noPunctuationKerning != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14374);
                    }
                    else
                    {
                        b += jv.vtr(14348);
                    }
                }

                // Written only for members other than None, as the text EnumHelper.GetString
                // returns.
                if (characterSpacing != Independentsoft.Office.Word.CharacterSpacing.None)
                {
                    b = b + jv.vtr(14816) + EnumHelper.GetString(characterSpacing) + jv.vtr(26786);
                }

                if (printTwoPagesPerSheet != ExtendedBoolean.False)
                {
                    if (printTwoPagesPerSheet != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14789);
                    }
                    else
                    {
                        b += jv.vtr(14762);
                    }
                }

                if (strictFirstAndLastChars != ExtendedBoolean.False)
                {
                    if (strictFirstAndLastChars != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14773);
                    }
                    else
                    {
                        b += jv.vtr(14736);
                    }
                }

                if (savePreviewPicture != ExtendedBoolean.False)
                {
                    if (savePreviewPicture != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14665);
                    }
                    else
                    {
                        b += jv.vtr(14673);
                    }
                }

                if (doNotValidateAgainstSchema != ExtendedBoolean.False)
                {

                    if (doNotValidateAgainstSchema != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14647);
                    }
                    else
                    {
                        b += jv.vtr(14615);
                    }
                }

                if (saveInvalidXml != ExtendedBoolean.False)
                {
                    if (saveInvalidXml != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14029);
                    }
                    else
                    {
                        b += jv.vtr(14033);
                    }
                }

                if (ignoreMixedContent != ExtendedBoolean.False)
                {

                    if (ignoreMixedContent != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14003);
                    }
                    else
                    {
                        b += jv.vtr(13979);
                    }
                }

                if (alwaysShowPlaceholderText != ExtendedBoolean.False)
                {
                    if (alwaysShowPlaceholderText != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13945);
                    }
                    else
                    {
                        b += jv.vtr(13914);
                    }
                }

                if (doNotDemarcateInvalidXml != ExtendedBoolean.False)
                {
                    if (doNotDemarcateInvalidXml != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13873);
                    }
                    else
                    {
                        b += jv.vtr(13843);
                    }
                }

                if (saveXmlDataOnly != ExtendedBoolean.False)
                {
                    if (saveXmlDataOnly != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14283);
                    }
                    else
                    {
                        b += jv.vtr(14302);
                    }
                }

                if (useXsltWhenSaving != ExtendedBoolean.False)
                {
                    if (useXsltWhenSaving != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14271);
                    }
                    else
                    {
                        b += jv.vtr(14208);
                    }
                }

                if (showXmlTags != ExtendedBoolean.False)
                {
                    if (showXmlTags != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14183);
                    }
                    else
                    {
                        b += jv.vtr(14198);
                    }
                }

                if (alwaysMergeEmptyNamespace != ExtendedBoolean.False)
                {
                    if (alwaysMergeEmptyNamespace != ExtendedBoolean.True)
                    {
                        b += jv.vtr(14163);
                    }
                    else
                    {
                        b += jv.vtr(14140);
                    }
                }

                if (updateFields != ExtendedBoolean.False)
                {
                    if (updateFields != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13547);
                    }
                    else
                    {
                        b += jv.vtr(13561);
                    }
                }

                // Footnote and endnote properties are always present, so they are always rendered,
                // but each is appended only when its own IsEmpty check returns false.
                string footnotes = footnoteProperties.ToString();
                if (!Independentsoft.Office.Word.FootnoteEndnote.FootnoteProperties.IsEmpty(footnotes))
                {
                    b += footnotes;
                }

                string endnotes = endnoteProperties.ToString();
                if (!Independentsoft.Office.Word.FootnoteEndnote.EndnoteProperties.IsEmpty(endnotes))
                {
                    b += endnotes;
                }

                string compatibility = compatibilitySettings.ToString();
                // Written when Parse saw the element, or when CompatibilitySettings.IsEmpty says
                // the rendered text is not empty. A loaded part therefore keeps its compatibility
                // block even when that block has no content.
                if (hasCompatibilitySettings || !Independentsoft.Office.Word.CompatibilitySettings.IsEmpty(compatibility))
                {
                    b += compatibility;
                }

                // Example: two variables give the container's opening fragment, both variables in
                // list order, then the container's closing fragment. With no variables, not even
                // the container is written.
                if (documentVariables.Count > 0)
                {
                    b += jv.vtr(13509);
                    for (int i = 0; i < documentVariables.Count; i++)
                    {
                        b = b + documentVariables[i].ToString();
                    }

                    b += jv.vtr(13521);
                }

                if (documentRevisions != null)
                {
                    b += documentRevisions.ToString();
                }

                // Math properties always exist, so they are rendered every time, and appended only
                // when MathProperties.IsEmpty returns false.
                string math = mathProperties.ToString();
                if (!Independentsoft.Office.Word.Math.MathProperties.IsEmpty(math))
                {
                    b += math;
                }

                if (uiCompat97To2003 != ExtendedBoolean.False)
                {
                    if (uiCompat97To2003 != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13484);
                    }
                    else
                    {
                        b += jv.vtr(13494);
                    }
                }

                // Schemas are appended in list order with no container, after uiCompat97To2003 and
                // before the theme font language.
                for (int i = 0; i < attachedCustomXmlSchemas.Count; i++)
                {
                    b = b + attachedCustomXmlSchemas[i].ToString();
                }

                if (themeFontLanguage != null)
                {
                    b += themeFontLanguage.ToString();
                }

                if (themeColorMapping != null)
                {
                    b += themeColorMapping.ToString();
                }

                if (doNotIncludeSubdocumentsInStatistics != ExtendedBoolean.False)
                {
                    if (doNotIncludeSubdocumentsInStatistics != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13462);
                    }
                    else
                    {
                        b += jv.vtr(13430);
                    }
                }

                if (doNotAutoCompressPictures != ExtendedBoolean.False)
                {
                    if (doNotAutoCompressPictures != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13356);
                    }
                    else
                    {
                        b += jv.vtr(13325);
                    }
                }

                // Caption settings follow the same render-then-check rule, using
                // CaptionSettings.IsEmpty.
                string caption = captionSettings.ToString();
                if (!Independentsoft.Office.Word.CaptionSettings.IsEmpty(caption))
                {
                    b += caption;
                }

                for (int i = 0; i < smartTagTypes.Count; i++)
                {
                    b = b + smartTagTypes[i].ToString();
                }

                if (doNotEmbedSmartTags != ExtendedBoolean.False)
                {
                    if (doNotEmbedSmartTags != ExtendedBoolean.True)
                    {
                        b += jv.vtr(13796);
                    }
                    else
                    {
                        b += jv.vtr(13763);
                    }
                }

                // The two plain string settings close the part. Each is escaped and written only
                // when it is non-null.
                if (decimalSymbol != null)
                {
                    b = b + jv.vtr(13728) + Util.EncodeEscapeCharacters(decimalSymbol) + jv.vtr(26786);
                }

                if (listSeparator != null)
                {
                    b = b + jv.vtr(13711) + Util.EncodeEscapeCharacters(listSeparator) + jv.vtr(26786);
                }

                // Closing fragment. IsEmpty compares against lastOpeningTag followed by this same
                // fragment.
                b += jv.vtr(13718);
                return b;
            }
            /// <summary>
            /// Returns true only when xml equals exactly the opening tag stored by the latest
            /// ToString followed by the closing fragment. Call it right after ToString on the same
            /// instance: a ToString call on another instance in between, with a different ignorable
            /// value, changes the stored tag; before any ToString call the stored tag is empty, so
            /// only the bare closing fragment matches. Any extra whitespace or reordering makes the
            /// comparison fail.
            /// </summary>
            internal static bool IsEmpty(string xml)
            {
                if (xml == lastOpeningTag + jv.vtr(13718))
                {
                    return true;
                }

                return false;
            }
            /// <summary>
            /// Returns the live list, not a copy, so adding or removing entries here changes what
            /// ToString and Clone see. A null entry makes ToString and Clone throw
            /// NullReferenceException when they reach it.
            /// </summary>
            public System.Collections.Generic.IList<WritingStyle> WritingStyles
            {
                get
                {
                    return writingStyles;
                }
            }
            /// <summary>
            /// Stored raw. ToString runs it through Util.RemoveXmlns and
            /// Util.EncodeEscapeCharacters before placing it in the opening tag, so changing it
            /// also changes the tag that IsEmpty compares against after the next ToString.
            /// </summary>
            public string Ignorable
            {
                get
                {
                    return ignorable;
                }
                set
                {
                    ignorable = value;
                }
            }
            /// <summary>
            /// Set True for the element's true form, Off for its other form, and False to leave it
            /// out. It is written after mirrorMargins.
            /// </summary>
            public ExtendedBoolean AlignBordersAndEdges
            {
                get
                {
                    return alignBordersAndEdges;
                }
                set
                {
                    alignBordersAndEdges = value;
                }
            }
            /// <summary>
            /// Written near the end of the flags, after showXmlTags and before updateFields.
            /// </summary>
            public ExtendedBoolean AlwaysMergeEmptyNamespace
            {
                get
                {
                    return alwaysMergeEmptyNamespace;
                }
                set
                {
                    alwaysMergeEmptyNamespace = value;
                }
            }
            /// <summary>
            /// Written after ignoreMixedContent and before doNotDemarcateInvalidXml.
            /// </summary>
            public ExtendedBoolean AlwaysShowPlaceholderText
            {
                get
                {
                    return alwaysShowPlaceholderText;
                }
                set
                {
                    alwaysShowPlaceholderText = value;
                }
            }
            /// <summary>
            /// Live list with no setter. Entries are written after uiCompat97To2003 with no
            /// container, and Clone copies each entry through its own Clone.
            /// </summary>
            public System.Collections.Generic.IList<AttachedCustomXmlSchema> AttachedCustomXmlSchemas
            {
                get
                {
                    return attachedCustomXmlSchemas;
                }
            }
            /// <summary>
            /// Written just after the document protection element and before the two style-lock
            /// flags.
            /// </summary>
            public ExtendedBoolean AutoFormatOverride
            {
                get
                {
                    return autoFormatOverride;
                }
                set
                {
                    autoFormatOverride = value;
                }
            }
            /// <summary>
            /// Written after defaultTab and before the two hyphenation numbers.
            /// </summary>
            public ExtendedBoolean AutoHyphenation
            {
                get
                {
                    return autoHyphenation;
                }
                set
                {
                    autoHyphenation = value;
                }
            }
            /// <summary>
            /// Written after ReverseBookFoldPrinting, not before it. The two flags are stored and
            /// written independently of each other.
            /// </summary>
            public ExtendedBoolean BookFoldPrinting
            {
                get
                {
                    return bookFoldPrinting;
                }
                set
                {
                    bookFoldPrinting = value;
                }
            }
            /// <summary>
            /// Any negative value hides the element and 0 is written; no upper limit is checked
            /// here.
            /// </summary>
            public int BookFoldPrintingSheets
            {
                get
                {
                    return bookFoldPrintingSheets;
                }
                set
                {
                    bookFoldPrintingSheets = value;
                }
            }
            /// <summary>
            /// Written right after evenAndOddHeadersAndFooters, ahead of bookFoldPrinting.
            /// </summary>
            public ExtendedBoolean ReverseBookFoldPrinting
            {
                get
                {
                    return reverseBookFoldPrinting;
                }
                set
                {
                    reverseBookFoldPrinting = value;
                }
            }
            /// <summary>
            /// Written after the header flag, which itself follows alignBordersAndEdges.
            /// </summary>
            public ExtendedBoolean BordersDoNotSurroundFooter
            {
                get
                {
                    return bordersDoNotSurroundFooter;
                }
                set
                {
                    bordersDoNotSurroundFooter = value;
                }
            }
            public ExtendedBoolean BordersDoNotSurroundHeader
            {
                get
                {
                    return bordersDoNotSurroundHeader;
                }
                set
                {
                    bordersDoNotSurroundHeader = value;
                }
            }
            /// <summary>
            /// Get-only, so the instance can only be changed in place. It is written after
            /// doNotAutoCompressPictures, and only when CaptionSettings.IsEmpty returns false for
            /// its text.
            /// </summary>
            public CaptionSettings CaptionSettings
            {
                get
                {
                    return captionSettings;
                }
            }
            /// <summary>
            /// Get-only. After a part containing this element has been parsed it is always written;
            /// otherwise it is written only when its text is not empty by
            /// CompatibilitySettings.IsEmpty.
            /// </summary>
            public CompatibilitySettings CompatibilitySettings
            {
                get
                {
                    return compatibilitySettings;
                }
            }
            /// <summary>
            /// None hides the element. It is written after noPunctuationKerning and before
            /// printTwoPagesPerSheet.
            /// </summary>
            public CharacterSpacing CharacterSpacing
            {
                get
                {
                    return characterSpacing;
                }
                set
                {
                    characterSpacing = value;
                }
            }
            /// <summary>
            /// Null hides the element, while an empty string is still written with an empty value.
            /// It is written after summaryLength.
            /// </summary>
            public string ClickAndTypeStyle
            {
                get
                {
                    return clickAndTypeStyle;
                }
                set
                {
                    clickAndTypeStyle = value;
                }
            }
            /// <summary>
            /// Null hides the element. When set, it is written right after ThemeFontLanguage.
            /// </summary>
            public ThemeColorMapping ThemeColorMapping
            {
                get
                {
                    return themeColorMapping;
                }
                set
                {
                    themeColorMapping = value;
                }
            }
            /// <summary>
            /// Negative values hide the element. It is written between autoHyphenation and
            /// hyphenationZone.
            /// </summary>
            public int MaxConsecutivelyHyphenatedLines
            {
                get
                {
                    return maxConsecutivelyHyphenatedLines;
                }
                set
                {
                    maxConsecutivelyHyphenatedLines = value;
                }
            }
            /// <summary>
            /// Null hides the element. When set it is the second-to-last element, just before
            /// ListSeparator.
            /// </summary>
            public string DecimalSymbol
            {
                get
                {
                    return decimalSymbol;
                }
                set
                {
                    decimalSymbol = value;
                }
            }
            /// <summary>
            /// Null hides the element. It is written after ClickAndTypeStyle, escaped like the
            /// other strings.
            /// </summary>
            public string DefaultTableStyle
            {
                get
                {
                    return defaultTableStyle;
                }
                set
                {
                    defaultTableStyle = value;
                }
            }
            /// <summary>
            /// Negative values hide the element and 0 is written. It is written after the
            /// style-lock flags.
            /// </summary>
            public int DefaultTab
            {
                get
                {
                    return defaultTab;
                }
                set
                {
                    defaultTab = value;
                }
            }
            /// <summary>
            /// Written after doNotDisplayPageBoundaries and before printPostScriptOverText.
            /// </summary>
            public ExtendedBoolean DisplayBackgroundShape
            {
                get
                {
                    return displayBackgroundShape;
                }
                set
                {
                    displayBackgroundShape = value;
                }
            }
            /// <summary>
            /// Negative values hide the element. The horizontal and vertical gridline distances
            /// follow the two grid spacings.
            /// </summary>
            public int DistanceBetweenHorizontalGridlines
            {
                get
                {
                    return distanceBetweenHorizontalGridlines;
                }
                set
                {
                    distanceBetweenHorizontalGridlines = value;
                }
            }
            public int DistanceBetweenVerticalGridlines
            {
                get
                {
                    return distanceBetweenVerticalGridlines;
                }
                set
                {
                    distanceBetweenVerticalGridlines = value;
                }
            }
            /// <summary>
            /// Null removes the element from the output. The setter stores the given object itself,
            /// so later changes to that object appear in the next ToString.
            /// </summary>
            public DocumentProtection DocumentProtection
            {
                get
                {
                    return documentProtection;
                }
                set
                {
                    documentProtection = value;
                }
            }
            /// <summary>
            /// None hides the element. It is written after the two style-pane strings and before
            /// the mail-merge settings.
            /// </summary>
            public DocumentType DocumentType
            {
                get
                {
                    return documentType;
                }
                set
                {
                    documentType = value;
                }
            }
            /// <summary>
            /// Live list. The container element is written only when this list has at least one
            /// entry, and Clone copies each variable through its own Clone.
            /// </summary>
            public System.Collections.Generic.IList<DocumentVariable> DocumentVariables
            {
                get
                {
                    return documentVariables;
                }
            }
            /// <summary>
            /// Written after doNotIncludeSubdocumentsInStatistics and before the caption settings.
            /// </summary>
            public ExtendedBoolean DoNotAutoCompressPictures
            {
                get
                {
                    return doNotAutoCompressPictures;
                }
                set
                {
                    doNotAutoCompressPictures = value;
                }
            }
            /// <summary>
            /// Written after alwaysShowPlaceholderText and before saveXmlDataOnly.
            /// </summary>
            public ExtendedBoolean DoNotDemarcateInvalidXml
            {
                get
                {
                    return doNotDemarcateInvalidXml;
                }
                set
                {
                    doNotDemarcateInvalidXml = value;
                }
            }
            /// <summary>
            /// Written after the two remove flags and before displayBackgroundShape.
            /// </summary>
            public ExtendedBoolean DoNotDisplayPageBoundaries
            {
                get
                {
                    return doNotDisplayPageBoundaries;
                }
                set
                {
                    doNotDisplayPageBoundaries = value;
                }
            }
            /// <summary>
            /// Written after the smart tag types and before decimalSymbol.
            /// </summary>
            public ExtendedBoolean DoNotEmbedSmartTags
            {
                get
                {
                    return doNotEmbedSmartTags;
                }
                set
                {
                    doNotEmbedSmartTags = value;
                }
            }
            /// <summary>
            /// Written after hyphenationZone and before showEnvelope.
            /// </summary>
            public ExtendedBoolean DoNotHyphenateCaps
            {
                get
                {

                    return doNotHyphenateCaps;
                }
                set
                {
                    doNotHyphenateCaps = value;
                }
            }
            /// <summary>
            /// Written after ThemeColorMapping.
            /// </summary>
            public ExtendedBoolean DoNotIncludeSubdocumentsInStatistics
            {
                get
                {
                    return doNotIncludeSubdocumentsInStatistics;
                }
                set
                {
                    doNotIncludeSubdocumentsInStatistics = value;
                }
            }
            /// <summary>
            /// Written after the grid origins and before noPunctuationKerning.
            /// </summary>
            public ExtendedBoolean DoNotShadeFormData
            {
                get
                {
                    return doNotShadeFormData;
                }
                set
                {
                    doNotShadeFormData = value;
                }
            }
            /// <summary>
            /// Written right after doNotTrackMoves, which follows trackRevisions.
            /// </summary>
            public ExtendedBoolean DoNotTrackFormatting
            {
                get
                {
                    return doNotTrackFormatting;
                }
                set
                {
                    doNotTrackFormatting = value;
                }
            }
            public ExtendedBoolean DoNotTrackMoves
            {
                get
                {
                    return doNotTrackMoves;
                }
                set
                {
                    doNotTrackMoves = value;
                }
            }
            /// <summary>
            /// Written between the gridline distances and the grid origins.
            /// </summary>
            public ExtendedBoolean DoNotUseMarginsForDrawingGridOrigin
            {
                get
                {
                    return doNotUseMarginsForDrawingGridOrigin;
                }
                set
                {
                    doNotUseMarginsForDrawingGridOrigin = value;
                }
            }
            /// <summary>
            /// Written after savePreviewPicture and before saveInvalidXml.
            /// </summary>
            public ExtendedBoolean DoNotValidateAgainstSchema
            {
                get
                {
                    return doNotValidateAgainstSchema;
                }
                set
                {
                    doNotValidateAgainstSchema = value;
                }
            }
            /// <summary>
            /// Negative values hide the element; 0 is written. This origin is written before the
            /// vertical origin.
            /// </summary>
            public int DrawingGridHorizontalOrigin
            {
                get
                {
                    return drawingGridHorizontalOrigin;
                }
                set
                {
                    drawingGridHorizontalOrigin = value;
                }
            }
            /// <summary>
            /// Negative values hide the element. The horizontal spacing is written first, right
            /// after bookFoldPrintingSheets.
            /// </summary>
            public int DrawingGridHorizontalSpacing
            {
                get
                {
                    return drawingGridHorizontalSpacing;
                }
                set
                {
                    drawingGridHorizontalSpacing = value;
                }
            }
            public int DrawingGridVerticalOrigin
            {
                get
                {
                    return drawingGridVerticalOrigin;
                }
                set
                {
                    drawingGridVerticalOrigin = value;
                }
            }
            public int DrawingGridVerticalSpacing
            {
                get
                {
                    return drawingGridVerticalSpacing;
                }
                set
                {
                    drawingGridVerticalSpacing = value;
                }
            }
            /// <summary>
            /// Written after EmbedTrueTypeFonts and before SaveSubsetFonts.
            /// </summary>
            public ExtendedBoolean EmbedSystemFonts
            {
                get
                {
                    return embedSystemFonts;
                }
                set
                {
                    embedSystemFonts = value;
                }
            }
            public ExtendedBoolean EmbedTrueTypeFonts
            {
                get
                {
                    return embedTrueTypeFonts;
                }
                set
                {
                    embedTrueTypeFonts = value;
                }
            }
            /// <summary>
            /// Get-only. It is written after the footnote properties, and only when
            /// EndnoteProperties.IsEmpty returns false.
            /// </summary>
            public Word.FootnoteEndnote.EndnoteProperties EndnoteProperties
            {
                get
                {
                    return endnoteProperties;
                }
            }
            /// <summary>
            /// Written after DefaultTableStyle and before the book-fold flags.
            /// </summary>
            public ExtendedBoolean EvenAndOddHeadersAndFooters
            {
                get
                {
                    return evenAndOddHeadersAndFooters;
                }
                set
                {
                    evenAndOddHeadersAndFooters = value;
                }
            }
            /// <summary>
            /// Get-only. It is written after updateFields, and only when FootnoteProperties.IsEmpty
            /// returns false.
            /// </summary>
            public Word.FootnoteEndnote.FootnoteProperties FootnoteProperties
            {
                get
                {
                    return footnoteProperties;
                }
            }
            public bool ForceUpgrade
            {
                get
                {
                    return forceUpgrade;
                }
                set
                {
                    forceUpgrade = value;
                }
            }
            /// <summary>
            /// Written after ProofState and before the attached template reference.
            /// </summary>
            public ExtendedBoolean FormsDesign
            {
                get
                {
                    return formsDesign;
                }
                set
                {
                    formsDesign = value;
                }
            }
            /// <summary>
            /// Written after the footer border flag and before hideSpellingErrors.
            /// </summary>
            public ExtendedBoolean GutterAtTop
            {
                get
                {
                    return gutterAtTop;
                }
                set
                {
                    gutterAtTop = value;
                }
            }
            /// <summary>
            /// Written right after HideSpellingErrors and before the writing styles.
            /// </summary>
            public ExtendedBoolean HideGrammaticalErrors
            {
                get
                {
                    return hideGrammaticalErrors;
                }
                set
                {
                    hideGrammaticalErrors = value;
                }
            }
            public ExtendedBoolean HideSpellingErrors
            {
                get
                {
                    return hideSpellingErrors;
                }
                set
                {
                    hideSpellingErrors = value;
                }
            }
            /// <summary>
            /// Negative values hide the element; 0 is written. It is written after
            /// MaxConsecutivelyHyphenatedLines.
            /// </summary>
            public int HyphenationZone
            {
                get
                {
                    return hyphenationZone;
                }
                set
                {
                    hyphenationZone = value;
                }
            }
            public ExtendedBoolean IgnoreMixedContent
            {
                get
                {
                    return ignoreMixedContent;
                }
                set
                {
                    ignoreMixedContent = value;
                }
            }
            /// <summary>
            /// Written right after the attached template reference.
            /// </summary>
            public ExtendedBoolean LinkStyles
            {
                get
                {
                    return linkStyles;
                }
                set
                {
                    linkStyles = value;
                }
            }
            /// <summary>
            /// Null hides the element. When set it is the last element before the closing fragment.
            /// </summary>
            public string ListSeparator
            {
                get
                {
                    return listSeparator;
                }
                set
                {
                    listSeparator = value;
                }
            }
            /// <summary>
            /// Get-only. It is written after DocumentType, and only when MailMergeSettings.IsEmpty
            /// returns false.
            /// </summary>
            public Word.MailMerge.MailMergeSettings MailMergeSettings
            {
                get
                {
                    return mailMergeSettings;
                }
            }
            /// <summary>
            /// Get-only. It is written after DocumentRevisions, and only when
            /// MathProperties.IsEmpty returns false.
            /// </summary>
            public Word.Math.MathProperties MathProperties
            {
                get
                {
                    return mathProperties;
                }
            }
            /// <summary>
            /// Written after SaveFormsData and before AlignBordersAndEdges.
            /// </summary>
            public ExtendedBoolean MirrorMargins
            {
                get
                {
                    return mirrorMargins;
                }
                set
                {
                    mirrorMargins = value;
                }
            }
            public ExtendedBoolean NoPunctuationKerning
            {
                get
                {
                    return noPunctuationKerning;
                }
                set
                {
                    noPunctuationKerning = value;
                }
            }
            /// <summary>
            /// Written after PrintFractionalCharacterWidth and before the font-embedding flags.
            /// </summary>
            public ExtendedBoolean PrintFormsData
            {
                get
                {
                    return printFormsData;
                }
                set
                {
                    printFormsData = value;
                }
            }
            public ExtendedBoolean PrintFractionalCharacterWidth
            {
                get
                {
                    return printFractionalCharacterWidth;
                }
                set
                {
                    printFractionalCharacterWidth = value;
                }
            }
            public ExtendedBoolean PrintPostScriptOverText
            {
                get
                {
                    return printPostScriptOverText;
                }
                set
                {
                    printPostScriptOverText = value;
                }
            }
            public ExtendedBoolean PrintTwoPagesPerSheet
            {
                get
                {
                    return printTwoPagesPerSheet;
                }
                set
                {
                    printTwoPagesPerSheet = value;
                }
            }
            /// <summary>
            /// Written right after RemovePersonalInformation, which is the first flag after zoom.
            /// </summary>
            public ExtendedBoolean RemoveDateAndTime
            {
                get
                {
                    return removeDateAndTime;
                }
                set
                {
                    removeDateAndTime = value;
                }
            }
            public ExtendedBoolean RemovePersonalInformation
            {
                get
                {
                    return removePersonalInformation;
                }
                set
                {
                    removePersonalInformation = value;
                }
            }
            /// <summary>
            /// Null removes the element. When set, it is written after the document variables and
            /// before the math properties.
            /// </summary>
            public DocumentRevisions DocumentRevisions
            {
                get
                {
                    return documentRevisions;
                }
                set
                {
                    documentRevisions = value;
                }
            }
            public ExtendedBoolean SaveFormsData
            {
                get
                {
                    return saveFormsData;
                }
                set
                {
                    saveFormsData = value;
                }
            }
            public ExtendedBoolean SaveInvalidXml
            {
                get
                {
                    return saveInvalidXml;
                }
                set
                {
                    saveInvalidXml = value;
                }
            }
            public ExtendedBoolean SavePreviewPicture
            {
                get
                {
                    return savePreviewPicture;
                }
                set
                {
                    savePreviewPicture = value;
                }
            }
            /// <summary>
            /// Written after EmbedSystemFonts and before SaveFormsData.
            /// </summary>
            public ExtendedBoolean SaveSubsetFonts
            {
                get
                {
                    return saveSubsetFonts;
                }
                set
                {
                    saveSubsetFonts = value;
                }
            }
            /// <summary>
            /// Written after DoNotDemarcateInvalidXml and before UseXsltWhenSaving.
            /// </summary>
            public ExtendedBoolean SaveXmlDataOnly
            {
                get
                {
                    return saveXmlDataOnly;
                }
                set
                {
                    saveXmlDataOnly = value;
                }
            }
            /// <summary>
            /// Written after DoNotHyphenateCaps and before SummaryLength.
            /// </summary>
            public ExtendedBoolean ShowEnvelope
            {
                get
                {
                    return showEnvelope;
                }
                set
                {
                    showEnvelope = value;
                }
            }
            public ExtendedBoolean ShowXmlTags
            {
                get
                {
                    return showXmlTags;
                }
                set
                {
                    showXmlTags = value;
                }
            }
            /// <summary>
            /// Live list. Entries are written in order after the caption settings with no
            /// container, and a null entry makes ToString throw when it is reached.
            /// </summary>
            public System.Collections.Generic.IList<SmartTagType> SmartTagTypes
            {
                get
                {
                    return smartTagTypes;
                }
            }
            public ExtendedBoolean StrictFirstAndLastChars
            {
                get
                {
                    return strictFirstAndLastChars;
                }
                set
                {
                    strictFirstAndLastChars = value;
                }
            }
            /// <summary>
            /// Written right after StyleLockTheme and before DefaultTab.
            /// </summary>
            public ExtendedBoolean StyleLockQFSet
            {
                get
                {
                    return styleLockQFSet;
                }
                set
                {
                    styleLockQFSet = value;
                }
            }
            public ExtendedBoolean StyleLockTheme
            {
                get
                {
                    return styleLockTheme;
                }
                set
                {
                    styleLockTheme = value;
                }
            }
            /// <summary>
            /// Null hides the element. It is written after LinkStyles and before
            /// StylePaneSortMethod.
            /// </summary>
            public string StylePaneFormatFilter
            {
                get
                {
                    return stylePaneFormatFilter;
                }
                set
                {
                    stylePaneFormatFilter = value;
                }
            }
            public string StylePaneSortMethod
            {
                get
                {
                    return stylePaneSortMethod;
                }
                set
                {
                    stylePaneSortMethod = value;
                }
            }
            /// <summary>
            /// Negative values hide the element; 0 is written. It is written after ShowEnvelope.
            /// </summary>
            public int SummaryLength
            {
                get
                {
                    return summaryLength;
                }
                set
                {
                    summaryLength = value;
                }
            }
            /// <summary>
            /// Null hides the element. It is written after the attached custom schemas and before
            /// ThemeColorMapping.
            /// </summary>
            public ThemeFontLanguage ThemeFontLanguage
            {
                get
                {
                    return themeFontLanguage;
                }
                set
                {
                    themeFontLanguage = value;
                }
            }
            /// <summary>
            /// Written right after the mail-merge settings and before doNotTrackMoves.
            /// </summary>
            public ExtendedBoolean TrackRevisions
            {
                get
                {
                    return trackRevisions;
                }
                set
                {
                    trackRevisions = value;
                }
            }
            /// <summary>
            /// Written after the math properties and before the attached custom schemas.
            /// </summary>
            public ExtendedBoolean UICompat97To2003
            {
                get
                {
                    return uiCompat97To2003;
                }
                set
                {
                    uiCompat97To2003 = value;
                }
            }
            /// <summary>
            /// Written after AlwaysMergeEmptyNamespace and before the footnote properties.
            /// </summary>
            public ExtendedBoolean UpdateFields
            {
                get
                {
                    return updateFields;
                }
                set
                {
                    updateFields = value;
                }
            }
            public ExtendedBoolean UseXsltWhenSaving
            {
                get
                {
                    return useXsltWhenSaving;
                }
                set
                {
                    useXsltWhenSaving = value;
                }
            }
            /// <summary>
            /// DocumentView.None hides the element. Otherwise it is the second element, right after
            /// write protection.
            /// </summary>
            public DocumentView View
            {
                get
                {
                    return view;
                }
                set
                {
                    view = value;
                }
            }
            /// <summary>
            /// Null hides the element. When set, it is the first element after the opening tag.
            /// </summary>
            public WriteProtection WriteProtection
            {
                get
                {
                    return writeProtection;
                }
                set
                {
                    writeProtection = value;
                }
            }
            /// <summary>
            /// Null hides the element. When set, it is written after View.
            /// </summary>
            public Zoom Zoom
            {
                get
                {
                    return zoom;
                }
                set
                {
                    zoom = value;
                }
            }
            /// <summary>
            /// Null hides the element. It is written after the writing styles and before
            /// FormsDesign.
            /// </summary>
            public ProofState ProofState
            {
                get
                {
                    return proofState;
                }
                set
                {
                    proofState = value;
                }
            }
            /// <summary>
            /// Holds a relationship target, not an id. A non-null value makes every ToString call
            /// build a new relationship item for it and store that item on the shared object; null
            /// leaves both the element and the relationship out.
            /// </summary>
            public string AttachedTemplate
            {
                get
                {
                    return attachedTemplate;
                }
                set
                {
                    attachedTemplate = value;
                }
            }
        }
    }
