/*
 * Loads a Word Open XML package into an in-memory model and writes its body out as an HTML file.
 * Opening reads the package parts into an input table and picks the main document part by trying
 * four content types in turn, then a fixed part name. It then reads the main document's
 * relationships and, for each related part it finds, loads headers, footers, styles, theme bytes,
 * numbering, fonts, settings, web settings, footnotes, endnotes, comments and a glossary document.
 * Parts the glossary document refers to are resolved against the glossary part's own folder and
 * stored on that glossary object. SaveAsHtml walks the body's block elements in order, opening and
 * closing one HTML list at a time as numbered paragraphs begin, change numbering or stop. It uses
 * the numbering definitions loaded by Open to choose each list's tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Independentsoft.Office.Word.Styles;
using Independentsoft.Office.Themes;
using Independentsoft.Office.Word.Fonts;
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;
using System.Threading;
using System.Globalization;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Represents a Word Open XML document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        Body body = new Body();
        /// <summary>
        /// Comments, fonts, settings, web settings, footnotes and endnotes start as empty objects.
        /// Init replaces each one only when the main document's relationships name its part, so a
        /// package without that part keeps the empty default rather than null.
        /// </summary>
        DocumentComments comments = new DocumentComments();

        /// <summary>
        /// SaveAsHtml resets this on every call to a path built from the output file's directory,
        /// its base name and the suffix StringTable.Get(16568).
        /// </summary>
        string htmlFilesPath = "";

        FontTable fonts = new FontTable();
        Settings settings = new Settings();
        WebSettings webSettings = new WebSettings();

        DocumentFootnotes footnotes = new DocumentFootnotes();
        DocumentEndnotes endnotes = new DocumentEndnotes();

        string fileName;

        /// <summary>
        /// Init sets these flags from the content type that matched: the second type sets only the
        /// HTML flag, the third sets only the webextensions flag, and the fourth sets both. The
        /// first type and the fixed-name fallback set neither.
        /// </summary>
        bool isHtmlPackage;
        bool isWebextensionsPackage;

        Background background;
        /// <summary>
        /// Unlike the objects above, style and numbering definitions have no default and stay null
        /// when the package has no such part. GetHtmlListTag tests numberingDefinitions for that
        /// null.
        /// </summary>
        private Styles.StyleDefinitions styleDefinitions;
        private NumberingDefinitions numberingDefinitions;

        /// <summary>
        /// Keyed by the relationship ID that the main document's relationships give each header or
        /// footer part. When two parts resolve to the same ID, the first one loaded is kept.
        /// </summary>
        internal IDictionary<string, Footer> footers = new Dictionary<string, Footer>();
        internal IDictionary<string, Header> headers = new Dictionary<string, Header>();

        /// <summary>
        /// SaveAsHtml sets both counters back to zero at the start of every export.
        /// </summary>
        int bookmarkCounter;
        int footerCounter;
        List<string> citationTags;
        List<string> fixedCitationTags;

        /// <summary>
        /// Stays null unless the main document has a relationship of the glossary type.
        /// </summary>
        GlossaryDocument glossaryDocument;

        private static readonly int[] helveticaWidths;
        private static readonly int[] helveticaBoldWidths;
        private static readonly int[] timesRomanWidths;
        private static readonly int[] timesBoldWidths;
        private static readonly int[] timesItalicWidths;
        private static readonly int[] timesBoldItalicWidths;

        private bt conversionState;

        /// <summary>
        /// Initializes a new instance of the WordDocument class.
        /// </summary>
        public WordDocument()
        {
            // The filename and stream constructors chain here through this(), so
            // LicenseManager.Validate runs before they open anything.
            LicenseManager.Validate();
        }

        /// <summary>
        /// Initializes a new instance of the WordDocument class from a specified file.
        /// </summary>
        /// <param name="filename">The file to be opened.</param>
        public WordDocument(string filename) : this()
        {
            // Any exception thrown by Open, such as a FileFormatException for an unrecognised
            // package, propagates out of the constructor.
            Open(filename);
        }

        /// <summary>
        /// Initializes a new instance of the WordDocument class from a specified stream.
        /// </summary>
        /// <param name="stream">The stream containing the data to be read.</param>
        public WordDocument(Stream stream) : this()
        {
            Open(stream);               
        }

        /// <summary>
        /// Opens a document.
        /// </summary>
        /// <param name="filename">The file to be opened for reading.</param>
        public override void Open(string filename)
        {
            // The file is opened read-only and closed when Open(stream) returns or throws, so
            // everything Init needs must be read from it within that call.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                Open(stream);
            }
        }

        /// <summary>
        /// Opens a document.
        /// </summary>
        /// <param name="stream">The stream containing the data to be read.</param>
        public override void Open(Stream stream)
        {
            // Both references obtained from SharedOfficeDocument.GetInstance are pointed at this
            // document before parsing. This makes the document being opened reachable through
            // SharedOfficeDocument while Init runs.
            SharedOfficeDocument r = SharedOfficeDocument.GetInstance();
            SharedOfficeDocument w = SharedOfficeDocument.GetInstance();

            r.OfficeDocument = this;
            w.OfficeDocument = this;

            // Concurrent Open calls on the same instance are serialised on this lock. The shared
            // references are cleared inside it once Init completes.
            lock (this)
            {
                Init(stream);

                r.OfficeDocument = null;
                w.OfficeDocument = null;
            }
        }

        /// <summary>
        /// Reads every part of the package, then loads the model in a fixed order: main document
        /// relationships, footers, headers, main document body, then the remaining related parts,
        /// with the glossary last. Each part is optional except the main document; its absence is
        /// the only case that ends in a FileFormatException raised here.
        /// </summary>
        private void Init(Stream stream)
        {
            try
            {
                this.ReadParts(stream);
            }
            catch (InvalidDataException)
            {
                // Only InvalidDataException from ReadParts is turned into a FileFormatException.
                // Any other exception passes through unchanged.
                throw new FileFormatException(StringTable.Get(2631));  
            }

            // Each content type is looked up separately, and the first non-null result in the
            // order 1 to 4 decides the main part name and the package flags.
            string documentPartName1 = this.contentTypeTable.GetPartName(StringTable.Get(2604));
            string documentPartName2 = this.contentTypeTable.GetPartName(StringTable.Get(3059));
            string documentPartName3 = this.contentTypeTable.GetPartName(StringTable.Get(2946));
            string documentPartName4 = this.contentTypeTable.GetPartName(StringTable.Get(2891));

            string newRelativePath = null;

            if (documentPartName1 != null)
            {
                newRelativePath = documentPartName1;
            }
            else if (documentPartName2 != null)
            {
                isHtmlPackage = true;
                newRelativePath = documentPartName2;
            }
            else if (documentPartName3 != null)
            {
                isWebextensionsPackage = true;
                newRelativePath = documentPartName3;
            }
            else if (documentPartName4 != null)
            {
                isHtmlPackage = true;
                isWebextensionsPackage = true;
                newRelativePath = documentPartName4;
            }
            else if (this.inputFileTable[StringTable.Get(2868)] != null)
            {
                newRelativePath = StringTable.Get(2868);
            }
            else
            {                    
                throw new FileFormatException(StringTable.Get(2842));
            }

            // Splits the main part path at the first occurrence of the separator
            // StringTable.Get(27454). For a path F + S + N where F does not contain S,
            // mainDocumentFolderName becomes F and extraValue2 becomes N. When the separator is
            // absent, both fields keep their earlier values.
            int newIndex = newRelativePath.IndexOf(StringTable.Get(27454));

            if (newIndex > -1)
            {
                this.mainDocumentFolderName = newRelativePath.Substring(0, newIndex);
                this.extraValue2 = newRelativePath.Substring(newIndex + 1);
            }            

            // Builds the path of the main document's relationships part from the folder, the file
            // name and fixed pieces. An empty folder uses a different prefix in place of folder +
            // StringTable.Get(32402).
            string germanFileName = this.mainDocumentFolderName + StringTable.Get(32402) + this.extraValue2 + StringTable.Get(32362);

            if (this.mainDocumentFolderName.Length == 0)
            {
                germanFileName = StringTable.Get(32364) + this.extraValue2 + StringTable.Get(32362);
            }

            byte[] xmlData = this.inputFileTable[germanFileName];
            
            // customRelationships is the main document's relationship table. Every later lookup in
            // Init, apart from the glossary's own parts, goes through it.
            customRelationships = new Relationship(xmlData);            

            string[] footerArray = customRelationships.GetPartNames(StringTable.Get(2278));

            string[] headerArray = customRelationships.GetPartNames(StringTable.Get(2227));

            // Each footer target is turned into a full part path, loaded with its own
            // relationships if it has any, and then filed under the relationship ID that points at
            // it.
            for (int i = 0; i < footerArray.Length; i++)
            {
                string type = footerArray[i];

                // Targets not already starting with folder + separator are treated as relative to
                // the main document folder. For a target N under folder F, the path becomes F + S
                // + N.
                if (!type.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    type = this.mainDocumentFolderName + StringTable.Get(27454) + type;
                }

                byte[] xmlData1 = this.inputFileTable[type];

                // When the footer has no relationships part, r1 stays null and the Footer is built
                // without one.
                string relationshipPart = Util.GetRelationshipFilePath(type);

                byte[] relationshipxmlData = this.inputFileTable[relationshipPart];

                Relationship r1 = null;
                if (relationshipxmlData != null)
                {
                    r1 = new Relationship(relationshipxmlData);
                }

                Footer footer = new Footer(xmlData1, r1);

                // key is the path after the first separator, which is the target relative to the
                // main folder. A relationship matches if its Target equals key or equals separator
                // + full path, so both relative and absolute target forms are found. The first
                // match wins.
                int index = type.IndexOf(StringTable.Get(27454));
                string key = type.Substring(index + 1);

                string footerId = null;
                foreach (RelationshipItem relationship in customRelationships.Items)
                {
                    if (relationship.Target == key || relationship.Target == StringTable.Get(27454) + type)
                    {
                        footerId = relationship.ID;
                        break;
                    }
                }

                // A footer whose path matches no relationship is dropped. A later footer with an
                // ID already present is ignored.
                if (footerId != null)
                {
                    if (!footers.ContainsKey(footerId))
                    {
                        footers.Add(footerId, footer);
                    }
                }
            }

            // Headers go through exactly the same path resolution, relationship loading and ID
            // matching as footers, and are stored in headers.
            for (int i = 0; i < headerArray.Length; i++)
            {
                string type = headerArray[i];

                if (!type.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    type = this.mainDocumentFolderName + StringTable.Get(27454) + type;
                }

                byte[] xmlData1 = this.inputFileTable[type];

                string relationshipPart = Util.GetRelationshipFilePath(type);
                byte[] relationshipxmlData = this.inputFileTable[relationshipPart];

                Relationship r1 = null;
                if (relationshipxmlData != null)
                {
                    r1 = new Relationship(relationshipxmlData);
                }

                Header header = new Header(xmlData1, r1);

                int index = type.IndexOf(StringTable.Get(27454));
                string key = type.Substring(index + 1);

                string headerId = null;
                foreach (RelationshipItem relationship in customRelationships.Items)
                {
                    if (relationship.Target == key || relationship.Target == StringTable.Get(27454) + type)
                    {
                        headerId = relationship.ID;
                        break;
                    }
                }

                if (headerId != null)
                {
                    if (!headers.ContainsKey(headerId))
                    {
                        headers.Add(headerId, header);
                    }
                }
            }

            // The main part itself is parsed only after all headers and footers are already in
            // their dictionaries. newRelativePath here is the full part name found earlier, so it
            // is not prefixed again.
            byte[] bytes = this.inputFileTable[newRelativePath];
            ParseDocument(bytes);

            // Each remaining part follows one pattern: find its name by relationship type, prefix
            // the main folder if the name is relative, read its bytes, load its own relationships
            // part when present, and construct the model object. A missing relationship leaves the
            // field at its default.
            string stylePartName = customRelationships.GetPartName(StringTable.Get(2120));
            if (stylePartName != null)
            {
                if (!stylePartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    stylePartName = this.mainDocumentFolderName + StringTable.Get(27454) + stylePartName;
                }

                byte[] xmlData2 = this.inputFileTable[stylePartName];                

                styleDefinitions = new Styles.StyleDefinitions(xmlData2);
            }
            
            // The part found under this relationship type is kept as raw bytes in vba and is not
            // parsed.
            string coreThemesPartName = customRelationships.GetPartName(StringTable.Get(2053));
            if (coreThemesPartName != null)
            {
                if (!coreThemesPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    coreThemesPartName = this.mainDocumentFolderName + StringTable.Get(27454) + coreThemesPartName;
                }

                vba = this.inputFileTable[coreThemesPartName];
            }

            string numberingDefinitionsPartName = customRelationships.GetPartName(StringTable.Get(2523));
            if (numberingDefinitionsPartName != null)
            {
                if (!numberingDefinitionsPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    numberingDefinitionsPartName = this.mainDocumentFolderName + StringTable.Get(27454) + numberingDefinitionsPartName;
                }

                byte[] xmlData2 = this.inputFileTable[numberingDefinitionsPartName];

                string relationshipPart1 = Util.GetRelationshipFilePath(numberingDefinitionsPartName);

                byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                Relationship r2 = null;
                if (relationshipxmlData1 != null)
                {
                    r2 = new Relationship(relationshipxmlData1);
                }

                numberingDefinitions = new NumberingDefinitions(xmlData2, r2);
            }

            // Fonts and settings load their own relationships part, if present, and replace the
            // empty defaults set at field initialisation.
            string fontsPartName = customRelationships.GetPartName(StringTable.Get(2453));
            if (fontsPartName != null)
            {
                if (!fontsPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    fontsPartName = this.mainDocumentFolderName + StringTable.Get(27454) + fontsPartName;
                }

                byte[] xmlData2 = this.inputFileTable[fontsPartName];

                string relationshipPart1 = Util.GetRelationshipFilePath(fontsPartName);

                byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                Relationship r2 = null;
                if (relationshipxmlData1 != null)
                {
                    r2 = new Relationship(relationshipxmlData1);
                }
                
                fonts = new FontTable(xmlData2, r2);
            }

            string settingsPartName = customRelationships.GetPartName(StringTable.Get(2343));
            if (settingsPartName != null)
            {
                if (!settingsPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    settingsPartName = this.mainDocumentFolderName + StringTable.Get(27454) + settingsPartName;
                }

                byte[] xmlData2 = this.inputFileTable[settingsPartName];

                string relationshipPart1 = Util.GetRelationshipFilePath(settingsPartName);

                byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                Relationship r2 = null;
                if (relationshipxmlData1 != null)
                {
                    r2 = new Relationship(relationshipxmlData1);
                }
                
                settings = new Settings(xmlData2, r2);
            }

            // Web settings, footnotes and endnotes are built from bytes alone, with no
            // relationships part.
            string webSettingsPartName = customRelationships.GetPartName(StringTable.Get(1778));
            if (webSettingsPartName != null)
            {
                if (!webSettingsPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    webSettingsPartName = this.mainDocumentFolderName + StringTable.Get(27454) + webSettingsPartName;
                }

                byte[] xmlData2 = this.inputFileTable[webSettingsPartName];

                webSettings = new WebSettings(xmlData2);
            }

            string footnotesPartName = customRelationships.GetPartName(StringTable.Get(1666));
            if (footnotesPartName != null)
            {
                if (!footnotesPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    footnotesPartName = this.mainDocumentFolderName + StringTable.Get(27454) + footnotesPartName;
                }

                byte[] xmlData2 = this.inputFileTable[footnotesPartName];

                footnotes = new DocumentFootnotes(xmlData2);
            }

            string endnotesPartName = customRelationships.GetPartName(StringTable.Get(1628));
            if (endnotesPartName != null)
            {
                if (!endnotesPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    endnotesPartName = this.mainDocumentFolderName + StringTable.Get(27454) + endnotesPartName;
                }

                byte[] xmlData2 = this.inputFileTable[endnotesPartName];

                endnotes = new DocumentEndnotes(xmlData2);
            }

            // Although the variable is named documentPartName, the part found here is loaded into
            // comments together with its own relationships.
            string documentPartName = customRelationships.GetPartName(StringTable.Get(2031));            
            if(documentPartName != null)
            {
                if (!documentPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    documentPartName = this.mainDocumentFolderName + StringTable.Get(27454) + documentPartName;
                }

                byte[] xmlData2 = this.inputFileTable[documentPartName];

                string relationshipPart1 = Util.GetRelationshipFilePath(documentPartName);

                byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                Relationship r2 = null;
                if (relationshipxmlData1 != null)
                {
                    r2 = new Relationship(relationshipxmlData1);
                }

                comments = new DocumentComments(xmlData2, r2);
            }
            
            // The theme's relationships are read before its bytes, and the result is stored in the
            // inherited theme field.
            string themePartName = customRelationships.GetPartName(StringTable.Get(1978));
            if (themePartName != null)
            {
                if (!themePartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    themePartName = this.mainDocumentFolderName + StringTable.Get(27454) + themePartName;
                }

                string relationshipPart = Util.GetRelationshipFilePath(themePartName);

                byte[] relationshipxmlData = this.inputFileTable[relationshipPart];

                Relationship r = null;
                if (relationshipxmlData != null)
                {
                    r = new Relationship(relationshipxmlData);
                }

                byte[] xmlData1 = this.inputFileTable[themePartName];

                theme = new Theme(xmlData1, r);
            }           

            // The glossary document is built first, with its relationships if any. Its sub-parts
            // are loaded only when those relationships exist.
            string glossaryPartName = customRelationships.GetPartName(StringTable.Get(1904));
            if (glossaryPartName != null)
            {
                if (!glossaryPartName.StartsWith(this.mainDocumentFolderName + StringTable.Get(27454)))
                {
                    glossaryPartName = this.mainDocumentFolderName + StringTable.Get(27454) + glossaryPartName;
                }

                string relationshipPart = Util.GetRelationshipFilePath(glossaryPartName);

                byte[] relationshipxmlData = this.inputFileTable[relationshipPart];

                Relationship r1 = null;
                if (relationshipxmlData != null)
                {
                    r1 = new Relationship(relationshipxmlData);
                }

                byte[] xmlData2 = this.inputFileTable[glossaryPartName];
                
                glossaryDocument = new GlossaryDocument(xmlData2, r1);

                if (r1 != null)
                {
                    // Unlike the main folder, which is split at the first separator,
                    // glossaryFolder is everything before the last separator. For F + S + G + S +
                    // N it is F + S + G.
                    string glossaryFolder = glossaryPartName.Substring(0, glossaryPartName.LastIndexOf(StringTable.Get(27454)));

                    string[] glossaryFooterArray = r1.GetPartNames(StringTable.Get(2278));

                    string[] glossaryHeaderArray = r1.GetPartNames(StringTable.Get(2227));

                    for (int i = 0; i < glossaryFooterArray.Length; i++)
                    {
                        string type = glossaryFooterArray[i];

                        // Glossary targets are always joined to glossaryFolder. The StartsWith
                        // check used for main-document parts is not applied here.
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + type];

                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + type);
                        byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }

                        Footer footer = new Footer(xmlData3, r2);

                        // If the target contains no separator, IndexOf returns -1 and Substring(0)
                        // yields the whole target. Matching here compares only this key with each
                        // Target, with no absolute-path form.
                        int index = type.IndexOf(StringTable.Get(27454));
                        string key = type.Substring(index + 1);

                        string footerId = null;
                        foreach (RelationshipItem relationship in r1.Items)
                        {
                            if (relationship.Target == key)
                            {
                                footerId = relationship.ID;
                                break;
                            }
                        }

                        if (footerId != null)
                        {
                            // Glossary footers and headers are stored in the glossary document's
                            // own tables, not in this document's footers and headers dictionaries.
                            glossaryDocument.footerPartTable.Add(footerId, footer);
                        }
                    }

                    for (int i = 0; i < glossaryHeaderArray.Length; i++)
                    {
                        string type = glossaryHeaderArray[i];

                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + type];
                        
                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + type);
                        byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }

                        Header header = new Header(xmlData3, r2);

                        int index = type.IndexOf(StringTable.Get(27454));
                        string key = type.Substring(index + 1);

                        string headerId = null;
                        foreach (RelationshipItem relationship in r1.Items)
                        {
                            if (relationship.Target == key)
                            {
                                headerId = relationship.ID;
                                break;
                            }
                        }

                        if (headerId != null)
                        {
                            glossaryDocument.headerPartTable.Add(headerId, header);
                        }
                    }

                    // The glossary's styles, numbering, fonts, settings, web settings, footnotes,
                    // endnotes and comments mirror the main-document loading, but they are stored
                    // on glossaryDocument.
                    string styleDefinitionsPartName = r1.GetPartName(StringTable.Get(2120));
                    if (styleDefinitionsPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + styleDefinitionsPartName];
                        
                        glossaryDocument.StyleDefinitions = new Styles.StyleDefinitions(xmlData3);
                    }

                    string glossaryNumberingPartName = r1.GetPartName(StringTable.Get(2523));
                    if (glossaryNumberingPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + glossaryNumberingPartName];

                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + glossaryNumberingPartName);

                        byte[] relationshipxmlData1= this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }
                        
                        glossaryDocument.NumberingDefinitions = new NumberingDefinitions(xmlData3, r2);
                    }

                    string glossaryFontsPartName = r1.GetPartName(StringTable.Get(2453));
                    if(glossaryFontsPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + glossaryFontsPartName];

                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + glossaryFontsPartName);
                        byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }
                        
                        glossaryDocument.fonts = new FontTable(xmlData3, r2);
                    }

                    string glossarySettingsPartName = r1.GetPartName(StringTable.Get(2343));
                    if (glossarySettingsPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + glossarySettingsPartName];
                                                
                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + glossarySettingsPartName);
                        byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }
                        
                        glossaryDocument.settings = new Settings(xmlData3, r2);
                    }

                    string glossaryWebSettingsPartName = r1.GetPartName(StringTable.Get(1778));
                    if(glossaryWebSettingsPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + glossaryWebSettingsPartName];

                        glossaryDocument.webSettings = new WebSettings(xmlData3);
                    }

                    string documentFootnotesPartName = r1.GetPartName(StringTable.Get(1666));
                    if(documentFootnotesPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + documentFootnotesPartName];

                        glossaryDocument.documentFootnotes = new DocumentFootnotes(xmlData3);
                    }

                    string documentEndnotesPartName = r1.GetPartName(StringTable.Get(1628));
                    if (documentEndnotesPartName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + documentEndnotesPartName];

                        glossaryDocument.documentEndnotes = new DocumentEndnotes(xmlData3);
                    }
                    
                    string partName = r1.GetPartName(StringTable.Get(2031));
                    if(partName != null)
                    {
                        byte[] xmlData3 = this.inputFileTable[glossaryFolder + StringTable.Get(27454) + partName];

                        string relationshipPart1 = Util.GetRelationshipFilePath(glossaryFolder + StringTable.Get(27454) + partName);

                        byte[] relationshipxmlData1 = this.inputFileTable[relationshipPart1];

                        Relationship r2 = null;
                        if (relationshipxmlData1 != null)
                        {
                            r2 = new Relationship(relationshipxmlData1);
                        }
                        
                        glossaryDocument.comments = new DocumentComments(xmlData3, r2);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the document as an HTML document
        /// </summary>
        /// <param name="filename">The file to be saved</param>
        public void SaveAsHtml(string filename)
        {
            // The thread culture is switched to invariant for the whole export and restored in
            // finally, even if writing fails. Culture-sensitive formatting during the export
            // therefore does not depend on the caller's settings.
            CultureInfo currentCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            
            try
            {
                StringBuilder content = new StringBuilder();
                // If filename has no directory part, GetDirectoryName returns an empty string and
                // Combine yields just the base name plus suffix.
                string directory = System.IO.Path.GetDirectoryName(filename);
                string fileWithourExtension = System.IO.Path.GetFileNameWithoutExtension(filename);
                string htmlFilename = System.IO.Path.Combine(directory, fileWithourExtension + StringTable.Get(16568));

                // The counters are reset so that each export starts counting from zero, even when
                // the same instance is exported several times.
                bookmarkCounter = 0;
                htmlFilesPath = htmlFilename;
                footerCounter = 0;

                // The fixed opening lines of the HTML output are written before any body content.
                content.AppendLine(StringTable.Get(1819));
                content.AppendLine(StringTable.Get(1259));
                content.AppendLine(StringTable.Get(1260));
                content.AppendLine(StringTable.Get(1253));
                content.AppendLine(StringTable.Get(1230));
                content.AppendLine(StringTable.Get(1159));
                content.AppendLine(StringTable.Get(1135));
                content.AppendLine(StringTable.Get(1127));
                content.AppendLine(StringTable.Get(1048));
                content.AppendLine(StringTable.Get(1510));
                content.AppendLine(StringTable.Get(1493));
                content.AppendLine(StringTable.Get(1432));
                content.AppendLine(StringTable.Get(1362));
                content.AppendLine(StringTable.Get(1291));
                content.AppendLine(StringTable.Get(741));
                content.AppendLine(StringTable.Get(723));
                content.AppendLine(StringTable.Get(602));
                content.AppendLine(StringTable.Get(565));
                content.AppendLine(StringTable.Get(987));
                content.AppendLine(StringTable.Get(978));
                content.AppendLine(StringTable.Get(16455));

                // These three values track the single HTML list that may be open. Lists are never
                // nested, so a paragraph's level affects only the style chosen when a list is
                // opened.
                int currentNumberingID = -1;
                bool isListOpen = false;
                string currentHtmlListTag = null;

                if (body != null)
                {
                    if (body.Content != null)
                    {
                        // Only Paragraph and Table elements produce output in this loop. Any other
                        // block element is skipped and leaves an open list untouched.
                        foreach (IBlockElement element in GetBlockElements(body.Content))
                        {
                            if (element is Paragraph)
                            {
                                Paragraph paragraph = element as Paragraph;
                                // A paragraph counts as a list item only when it has a numbering
                                // reference with a non-negative NumberingID.
                                if (paragraph.NumberingReference != null && paragraph.NumberingReference.NumberingID > -1)
                                {
                                    int numberingID = paragraph.NumberingReference.NumberingID;
                                    int numberingLevelID = paragraph.NumberingReference.NumberingLevelID;

                                    // A negative level is treated as level 0, so GetLevelLabel
                                    // always receives a level of zero or more.
                                    if (numberingLevelID < 0)
                                    {
                                        numberingLevelID = 0;
                                    }

                                    string htmlListTag = GetHtmlListTag(numberingID);

                                    // A new list is started when none is open or when the
                                    // numbering ID or tag differs from the open one; any open list
                                    // is closed first. For paragraphs with IDs 1, 1, 2, the first
                                    // two share one list and the third opens another. Paragraphs
                                    // with the same ID at different levels stay in one list.
                                    if (isListOpen == false || numberingID != currentNumberingID || htmlListTag != currentHtmlListTag)
                                    {
                                        if (isListOpen == true)
                                        {
                                            content.AppendLine(StringTable.Get(938) + currentHtmlListTag + StringTable.Get(32431));
                                        }

                                        // The style comes from the level of the paragraph that
                                        // opens the list. Later paragraphs in the same list at
                                        // other levels do not change it.
                                        string style = GetLevelLabel(numberingID, numberingLevelID);
                                        if (!string.IsNullOrEmpty(style))
                                        {
                                            // With a label, the opening tag carries it between
                                            // StringTable.Get(943) and StringTable.Get(949).
                                            // Without one, the plain opening tag is written.
                                            content.AppendLine(StringTable.Get(32470) + htmlListTag + StringTable.Get(943) + style + StringTable.Get(949));
                                        }
                                        else
                                        {
                                            content.AppendLine(StringTable.Get(32470) + htmlListTag + StringTable.Get(32431));
                                        }

                                        currentNumberingID = numberingID;
                                        currentHtmlListTag = htmlListTag;
                                        isListOpen = true;
                                    }                                    

                                    // List items are written with the flag set to true, and
                                    // ordinary paragraphs below with false.
                                    AppendParagraph(content, paragraph, true);                                    
                                }
                                else
                                {
                                    // A plain paragraph closes the open list and clears the state.
                                    // A later paragraph with the same numbering ID therefore
                                    // starts a fresh list.
                                    if (isListOpen == true)
                                    {
                                        content.AppendLine(StringTable.Get(938) + currentHtmlListTag + StringTable.Get(32431));
                                        isListOpen = false;
                                        currentNumberingID = -1;
                                        currentHtmlListTag = null;
                                    }

                                    AppendParagraph(content, paragraph, false);
                                }
                            }
                            else if (element is Table)
                            {
                                // A table likewise ends any open list before it is written.
                                if (isListOpen == true)
                                {
                                    content.AppendLine(StringTable.Get(938) + currentHtmlListTag + StringTable.Get(32431));
                                    isListOpen = false;
                                    currentNumberingID = -1;
                                    currentHtmlListTag = null;
                                }
                                Write(content, element as Table);
                            }
                        }

                        // A list still open at the end of the body is closed here, so every
                        // opening tag written above gets its closing tag.
                        if (isListOpen == true)
                        {
                            content.AppendLine(StringTable.Get(938) + currentHtmlListTag + StringTable.Get(32431));
                        }
                    }
                }

                // Footnotes and then endnotes follow the body and come before the fixed closing
                // lines.
                WriteFootnotes(content);
                WriteEndnotes(content);

                content.AppendLine(StringTable.Get(905));
                content.AppendLine(StringTable.Get(897));   

                // File.WriteAllText replaces any existing file and, in this overload, writes UTF-8
                // without a byte-order mark.
                System.IO.File.WriteAllText(filename, content.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCI;
            }
        }

        /// <summary>
        /// Chooses the list tag from level 0 of the abstract numbering behind the instance with the
        /// given ID. A Bullet format returns StringTable.Get(921), and any format other than None
        /// returns StringTable.Get(926). Every other case falls through to StringTable.Get(921): no
        /// numbering definitions, no matching instance or abstract numbering, no levels, or a
        /// level-0 format of None.
        /// </summary>
        private string GetHtmlListTag(int numberingID)
        {
            if (numberingDefinitions == null)
            {
                return StringTable.Get(921);
            }
            
            foreach (NumberingDefinitionInstance instance in numberingDefinitions.Numberings)
            {
                if (instance.ID == numberingID)
                {
                    int abstractNumberingID = instance.AbstractNumberingID;

                    foreach (AbstractNumbering abstractNumbering in numberingDefinitions.AbstractNumberings)
                    {
                        if (abstractNumbering.ID == abstractNumberingID)
                        {
                            if (abstractNumbering.Levels.Count > 0)
                            {
                                // Only level 0 decides the tag, so one list mixing bullet and
                                // numbered levels gets a single tag based on its first level.
                                NumberingFormat format = abstractNumbering.Levels[0].Format;
                                if (format == NumberingFormat.Bullet)
                                {
                                    return StringTable.Get(921);
                                }
                                else if (format != NumberingFormat.None)
                                {
                                    return StringTable.Get(926);
                                }
                            }
                        }
                    }
                }
            }

            return StringTable.Get(921);
        }
    }
}
