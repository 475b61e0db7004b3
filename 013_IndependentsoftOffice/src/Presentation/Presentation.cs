/*
 * Loads a presentation package into an in-memory object model and writes that model back out as a
 * new package. Open reads every part into the base class's inputFileTable. ReadParts then picks
 * the main part by content type, and ReadMainDocument parses that part's slide ID list and
 * settings. The rest of ReadParts builds layouts, notes slides, slides, masters and themes, and
 * links them through resolved part paths. Write rebuilds the content-type table and every
 * relationship set from scratch and emits each object through its ToString; the IDs it writes into
 * the main part come from object hash codes, so they match the relationship IDs it creates
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Office.Diagrams;
using Independentsoft.Office.Themes;
using System.Xml;
using Independentsoft.Office.Charts;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a presentation.
    /// </summary>
    public class Presentation : OfficeDocument
    {
        /// <summary>
        /// Runs the license check before any state is touched; both other constructors chain here,
        /// so the check always runs before Open.
        /// </summary>
        public Presentation()
        {
            LicenseManager.Validate();     
        }
        /// <summary>
        /// Chains to the parameterless constructor, then loads the file through Open(String).
        /// </summary>
        public Presentation(String file)
            : this()
        {
            this.Open(file);
        }
        /// <summary>
        /// Chains to the parameterless constructor, then loads the package from the stream through
        /// Open(Stream).
        /// </summary>
        public Presentation(System.IO.Stream stream)
            : this()
        {
            this.Open(stream);
        }

        /// <summary>
        /// Opens the file read-only and closes it once Open(Stream) returns. Every part is read
        /// into inputFileTable as a byte array during ReadParts, so nothing afterwards needs the
        /// file to stay open. A missing file surfaces as the FileStream exception.
        /// </summary>
        public override void Open(String file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                this.Open(stream);
            }
        }

        /// <summary>
        /// Both shared contexts are pointed at this instance for the whole parse. Afterwards only
        /// modelContext is reset to null; context keeps referring to this document. Write, by
        /// contrast, clears both.
        /// </summary>
        public override void Open(System.IO.Stream stream)
        {
            SharedOfficeDocument context = SharedOfficeDocument.GetInstance();
            SharedOfficeDocument modelContext = SharedOfficeDocument.GetInstance();
            context.OfficeDocument = this;
            modelContext.OfficeDocument = this;

            // Write takes the same lock, so an Open and a Write on one instance cannot interleave
            // while they replace the same fields.
            lock (this)
            {
                ReadParts(stream);

                modelContext.OfficeDocument = null;
            }
        }

        /// <summary>
        /// Reads the package through the base class, then resolves everything from the main part
        /// outward, in this order: relationships, settings and slide IDs, properties parts,
        /// thumbnail, layouts, notes slides, slides, masters with their themes, handout and notes
        /// masters, and the main theme. The slide loop needs the layout and notes maps and the ID
        /// lists from ReadMainDocument already built, so these steps cannot be reordered freely.
        /// </summary>
        private void ReadParts(Stream stream)
        {
            try
            {
                base.ReadParts(stream);
            }
            catch (InvalidDataException)
            {
                // An archive the base reader cannot decode raises InvalidDataException, which is
                // rethrown as FileFormatException with a table message. Any other exception passes
                // through unchanged.
                throw new FileFormatException(StringTable.Get(2631));
            }

            // Each lookup returns the part registered under one content type, or null. The chain
            // below takes the first match in the order of these four variables and sets isTemplate
            // and isMacroEnabled to match. Write later maps the two flags back to the same four
            // content types, so a document keeps its kind across a round trip.
            String presentationPartName = this.contentTypeTable.GetPartName(StringTable.Get(103988));
            String templatePartName = this.contentTypeTable.GetPartName(StringTable.Get(104409));
            String macroEnabledPartName = this.contentTypeTable.GetPartName(StringTable.Get(104298));
            String macroEnabledTemplatePartName = this.contentTypeTable.GetPartName(StringTable.Get(104233));
            String mainDocumentContentType = null;

            if (presentationPartName != null)
            {
                mainDocumentContentType = presentationPartName;
            }
            else if (templatePartName != null)
            {
                isTemplate = true;
                mainDocumentContentType = templatePartName;
            }
            else if (macroEnabledPartName != null)
            {
                isMacroEnabled = true;
                mainDocumentContentType = macroEnabledPartName;
            }
            else if (macroEnabledTemplatePartName != null)
            {
                isTemplate = true;
                isMacroEnabled = true;
                mainDocumentContentType = macroEnabledTemplatePartName;
            }
            else
            {
                // A package holding none of the four content types is rejected here, before this
                // method has assigned any of its own fields.
                throw new FileFormatException(StringTable.Get(2842));
            }

            // Splits the main part name at its first slash. For a/b.xml the folder is a and the
            // name b.xml; for a/b/c.xml the folder is a and the name b/c.xml. Without a slash,
            // both fields keep whatever values they already had.
            int index = mainDocumentContentType.IndexOf("/");

            if (index > -1)
            {
                this.mainDocumentFolderName = mainDocumentContentType.Substring(0, index);
                this.mainDocumentName = mainDocumentContentType.Substring(index + 1);
            }

            // Builds folder/_rels/name.rels; for example a/_rels/b.xml.rels. An empty folder would
            // leave a leading slash, so the next branch rebuilds the path without the folder.
            String mainReleationshipsPartName = this.mainDocumentFolderName + "/_rels/" + this.mainDocumentName + ".rels";

            if (this.mainDocumentFolderName.Length == 0)
            {
                mainReleationshipsPartName = "_rels/" + this.mainDocumentName + ".rels";
            }

            // The main relationships are parsed before the main document because
            // ReadMainDocument's reader receives them, and every lookup below resolves targets
            // through them.
            Byte[] xmlRelationship = this.inputFileTable[mainReleationshipsPartName];
            this.presentationRelationships = new Relationship(xmlRelationship);

            Byte[] xmlMainDocument = this.inputFileTable[mainDocumentContentType];

            // Fills the settings fields and the three parallel lists slideRelationshipIds,
            // slideIds and slideContents. The slide loop further down iterates those lists.
            ReadMainDocument(xmlMainDocument);

            //Presentation properties
            String presentationPropertiesPartName = this.presentationRelationships.GetPartName(StringTable.Get(104212));

            // Relationship targets are relative to the main part's folder, so the folder and a
            // slash are prefixed to form the inputFileTable key. Without this relationship, the
            // default PresentationPropertiesPart from the field initializer stays in place.
            if (presentationPropertiesPartName != null)
            {
                Byte[] xmlPresentationProperties = this.inputFileTable[this.mainDocumentFolderName + "/" + presentationPropertiesPartName];
                presentationProperties = new PresentationPropertiesPart(xmlPresentationProperties);
            }

            //View properties
            String viewPropertiesPartName = this.presentationRelationships.GetPartName(StringTable.Get(103590));

            // Resolved the same way as the properties part. Without the relationship, the default
            // ViewProperties from the field initializer stays.
            if (viewPropertiesPartName != null)
            {
                Byte[] xmlViewProperties = this.inputFileTable[this.mainDocumentFolderName + "/" + viewPropertiesPartName];
                viewProperties = new ViewProperties(xmlViewProperties);
            }

            // The two extra parts are kept as raw byte arrays. Write emits them again unchanged
            // under fixed names, with the same relationship types used to find them here.
            String firstExtraPartName = this.presentationRelationships.GetPartName(StringTable.Get(103536));

            if (firstExtraPartName != null)
            {
                firstExtraPart = this.inputFileTable[this.mainDocumentFolderName + "/" + firstExtraPartName];
            }

            String secondExtraPartName = this.presentationRelationships.GetPartName(StringTable.Get(103424));

            if (secondExtraPartName != null)
            {
                secondExtraPart = this.inputFileTable[this.mainDocumentFolderName + "/" + secondExtraPartName];
            }

            // Every input path that begins with the prefix string is copied into extraContent
            // under its full package path. Write re-emits these entries byte for byte at the same
            // paths.
            foreach (String path in this.inputFileTable.Keys)
            {
                if (path.StartsWith(StringTable.Get(71814)))
                {
                    extraContent[path] = this.inputFileTable[path];
                }
            }

            // Main relationships of one particular type are remembered so Write can append them
            // again. Write only re-adds them when extraContent is not empty.
            foreach (RelationshipItem item in this.presentationRelationships.Items)
            {
                if (item.Type == StringTable.Get(71827))
                {
                    extraRelationships.Add(item);
                }
            }

            //Thumbnail
            if (this.documentRelationships != null)
            {
                // The thumbnail is found through the package-level relationships read by the base
                // class. Its target is used directly as the inputFileTable key, without the main
                // folder. Path and bytes are kept only when both resolve.
                String thumbnailPartName = this.documentRelationships.GetPartName(StringTable.Get(103893));

                if (thumbnailPartName != null)
                {
                    Byte[] xmlThumbnail = this.inputFileTable[thumbnailPartName];

                    if (xmlThumbnail != null)
                    {
                        thumbnailPath = thumbnailPartName;
                        thumbnail = xmlThumbnail;
                    }
                }
            }

            //Slide layouts
            String[] layoutPartNames = this.contentTypeTable.GetPartNames(StringTable.Get(103781));
            // Maps each layout's part name to one parsed SlideLayout. Slides and masters below
            // fetch layouts from this map using the same name format, so both end up holding the
            // same object; Write relies on that shared reference to link slides to layouts.
            IDictionary<String, SlideLayout> slideLayoutsByName = new Dictionary<String, SlideLayout>();

            if (layoutPartNames != null && layoutPartNames.Length > 0)
            {
                for (int layoutIndex = 0; layoutIndex < layoutPartNames.Length; layoutIndex++)
                {
                    // A layout's relationships part is optional. Without one, the layout is built
                    // with a null Relationship.
                    String layoutRelationshipsPartName = Util.GetRelationshipFilePath(layoutPartNames[layoutIndex]);
                    Byte[] xmlLayoutRelationship = this.inputFileTable[layoutRelationshipsPartName];
                    Relationship layoutRelationships = null;

                    if (xmlLayoutRelationship != null)
                    {
                        layoutRelationships = new Relationship(xmlLayoutRelationship);
                    }

                    SlideLayout layout = new SlideLayout(this.inputFileTable[layoutPartNames[layoutIndex]], layoutRelationships);
                    // Dictionary.Add throws on a repeated key, so each layout part name must
                    // appear only once in the content-type table's list.
                    slideLayoutsByName.Add(layoutPartNames[layoutIndex], layout);
                }
            }

            //Notes slides
            String[] notesSlidePartNames = this.contentTypeTable.GetPartNames(StringTable.Get(103728));
            // Built like the layout map. A notes part referenced by several slides therefore
            // resolves to one shared NotesSlide, which Write later writes only once.
            IDictionary<String, NotesSlide> notesSlidesByName = new Dictionary<String, NotesSlide>();

            if (notesSlidePartNames != null && notesSlidePartNames.Length > 0)
            {
                for (int notesIndex = 0; notesIndex < notesSlidePartNames.Length; notesIndex++)
                {
                    String notesRelationshipsPartName = Util.GetRelationshipFilePath(notesSlidePartNames[notesIndex]);
                    Byte[] xmlNotesRelationship = this.inputFileTable[notesRelationshipsPartName];
                    Relationship notesRelationships = null;

                    if (xmlNotesRelationship != null)
                    {
                        notesRelationships = new Relationship(xmlNotesRelationship);
                    }

                    NotesSlide notesSlide = new NotesSlide(this.inputFileTable[notesSlidePartNames[notesIndex]], notesRelationships);
                    notesSlidesByName.Add(notesSlidePartNames[notesIndex], notesSlide);
                }
            }

            //Slides
            for (int slideIndex = 0; slideIndex < slideRelationshipIds.Count; slideIndex++)
            {
                // Slides are read in the order of the main part's slide ID list, not in
                // content-type order. Each stored relationship ID indexes
                // presentationRelationships, and the target gets the main folder prepended; target
                // s/1.xml under folder a becomes a/s/1.xml.
                String slidePartName = this.presentationRelationships.Items[slideRelationshipIds[slideIndex]].Target;
                slidePartName = this.mainDocumentFolderName + "/" + slidePartName;

                // The slide's relationships path is derived from the slide path. A slide without a
                // relationships part gets no layout or notes link below.
                String slideRelationshipsPartName = Util.GetRelationshipFilePath(slidePartName);
                Byte[] xmlSlideRelationship = this.inputFileTable[slideRelationshipsPartName];
                Relationship slideRelationships = null;

                if (xmlSlideRelationship != null)
                {
                    slideRelationships = new Relationship(xmlSlideRelationship);
                }

                // The slide parses its own part first. Its SlideId and InnerXml are then
                // overwritten with the values kept from the main part's list.
                Slide slide = new Slide(this.inputFileTable[slidePartName], slideRelationships);

                // slideIds and slideContents are appended together with slideRelationshipIds in
                // ReadMainDocument. Entry i of each therefore belongs to the slide being built
                // here, and ToString writes the ID and any kept child XML back out.
                if (slideIndex < slideIds.Count)
                {
                    slide.SlideId = slideIds[slideIndex];
                    slide.InnerXml = slideContents[slideIndex];
                }

                slides.Add(slide);

                if (slideRelationships != null)
                {
                    // Layout targets are relative, such as ../l/2.xml. Trimming leading dots gives
                    // /l/2.xml, and prefixing folder a gives a/l/2.xml, the key format of
                    // slideLayoutsByName. This lines up when a target climbs exactly one level
                    // into the main folder.
                    String layoutPartName = slideRelationships.GetPartName(StringTable.Get(103116));

                    if (layoutPartName != null)
                    {
                        layoutPartName = layoutPartName.TrimStart(new char[] { '.' });
                        layoutPartName = this.mainDocumentFolderName + layoutPartName;
                        SlideLayout layout = slideLayoutsByName[layoutPartName];

                        if (layout != null)
                        {
                            slide.Layout = layout;
                        }
                    }
                }

                if (slideRelationships != null)
                {
                    // Notes targets are resolved exactly like layout targets and looked up in
                    // notesSlidesByName. Slides that share a notes part therefore get the same
                    // NotesSlide object.
                    String notesSlidePartName = slideRelationships.GetPartName(StringTable.Get(103068));

                    if (notesSlidePartName != null)
                    {
                        notesSlidePartName = notesSlidePartName.TrimStart(new char[] { '.' });
                        notesSlidePartName = this.mainDocumentFolderName + notesSlidePartName;
                        NotesSlide notesSlide = notesSlidesByName[notesSlidePartName];

                        if (notesSlide != null)
                        {
                            slide.NotesSlide = notesSlide;
                        }
                    }
                }
            }

            //Slide masters
            String[] masterPartNames = this.contentTypeTable.GetPartNames(StringTable.Get(102957));

            // Masters are read in content-type table order. That order becomes slideMasters'
            // order, which Write uses to number master parts and ToString uses to assign master
            // IDs.
            if (masterPartNames != null && masterPartNames.Length > 0)
            {
                for (int masterIndex = 0; masterIndex < masterPartNames.Length; masterIndex++)
                {
                    String masterRelationshipsPartName = Util.GetRelationshipFilePath(masterPartNames[masterIndex]);
                    Byte[] xmlMasterRelationship = this.inputFileTable[masterRelationshipsPartName];
                    Relationship masterRelationships = null;

                    if (xmlMasterRelationship != null)
                    {
                        masterRelationships = new Relationship(xmlMasterRelationship);
                    }

                    SlideMaster master = new SlideMaster(this.inputFileTable[masterPartNames[masterIndex]], masterRelationships);
                    slideMasters.Add(master);

                    if (masterRelationships != null)
                    {
                        // The master's own layout ID list decides which layouts attach to it, and
                        // in which order. Each ID is looked up in the master's relationships and
                        // resolved like a slide's layout target, so a layout object is shared
                        // between its master and every slide that uses it.
                        for (int layoutIndex = 0; layoutIndex < master.LayoutRelationshipIds.Count; layoutIndex++)
                        {
                            String layoutRelationshipId = master.LayoutRelationshipIds[layoutIndex];
                            RelationshipItem layoutRelationship = masterRelationships.Items[layoutRelationshipId];

                            if (layoutRelationship != null)
                            {
                                String layoutPartName = layoutRelationship.Target;
                                layoutPartName = layoutPartName.TrimStart(new char[] { '.' });
                                layoutPartName = this.mainDocumentFolderName + layoutPartName;
                                SlideLayout layout = slideLayoutsByName[layoutPartName];

                                if (layout != null)
                                {
                                    master.Layouts.Add(layout);
                                }
                            }
                        }

                        // The theme target is trimmed of dots and slashes at both ends, so
                        // ../t/1.xml becomes t/1.xml, then prefixed with the folder and a slash.
                        // Only masters with a relationships part get a theme here, and the theme's
                        // own relationships are optional.
                        String masterThemePartName = masterRelationships.GetPartName(StringTable.Get(1978));

                        if (masterThemePartName != null)
                        {
                            masterThemePartName = masterThemePartName.Trim(new char[] { '.', '/' });
                            masterThemePartName = this.mainDocumentFolderName + "/" + masterThemePartName;

                            Byte[] xmlThemeType = this.inputFileTable[masterThemePartName];
                            String masterThemeRelationshipsPartName = Util.GetRelationshipFilePath(masterThemePartName);
                            Byte[] xmlThemeRelationship = this.inputFileTable[masterThemeRelationshipsPartName];
                            Relationship masterThemeRelationship = null;

                            if (xmlThemeRelationship != null)
                            {
                                masterThemeRelationship = new Relationship(xmlThemeRelationship);
                            }

                            master.Theme = new Theme(xmlThemeType, masterThemeRelationship);
                        }
                    }
                }
            }

            //handout master slide
            String handoutMasterPartName = this.contentTypeTable.GetPartName(StringTable.Get(103416));

            // The handout master is optional. Its relationships and theme are resolved the same
            // way as a slide master's.
            if (handoutMasterPartName != null)
            {
                String handoutMasterRelationshipsPartName = Util.GetRelationshipFilePath(handoutMasterPartName);
                Byte[] xmlRelationshipHandoutMaster = this.inputFileTable[handoutMasterRelationshipsPartName];
                Relationship handoutMasterRelationship = null;

                if (xmlRelationshipHandoutMaster != null)
                {
                    handoutMasterRelationship = new Relationship(xmlRelationshipHandoutMaster);
                }

                Byte[] xmlHandoutMaster = this.inputFileTable[handoutMasterPartName];
                handoutMaster = new HandoutMaster(xmlHandoutMaster, handoutMasterRelationship);

                if (handoutMasterRelationship != null)
                {
                    // After the trim and prefix below, this variable holds the theme part's own
                    // path. The theme's relationships path is derived from it two lines later.
                    String handoutMasterThemeRelationshipsPartName = handoutMasterRelationship.GetPartName(StringTable.Get(1978));

                    if (handoutMasterThemeRelationshipsPartName != null)
                    {
                        handoutMasterThemeRelationshipsPartName = handoutMasterThemeRelationshipsPartName.Trim(new char[] { '.', '/' });
                        handoutMasterThemeRelationshipsPartName = this.mainDocumentFolderName + "/" + handoutMasterThemeRelationshipsPartName;

                        Byte[] xmlThemeType = this.inputFileTable[handoutMasterThemeRelationshipsPartName];
                        String handoutMasterThemeTypePartName = Util.GetRelationshipFilePath(handoutMasterThemeRelationshipsPartName);
                        Byte[] xmlThemeRelationship = this.inputFileTable[handoutMasterThemeTypePartName];
                        Relationship handoutMasterThemeRelationship = null;
                        if (xmlThemeRelationship != null)
                        {
                            handoutMasterThemeRelationship = new Relationship(xmlThemeRelationship);
                        }
                     
                        handoutMaster.Theme = new Theme(xmlThemeType, handoutMasterThemeRelationship);
                    }
                }
            }

            //Notes master slide
            String notesMasterPartName = this.contentTypeTable.GetPartName(StringTable.Get(103305));

            // Follows the handout master pattern. Here the theme step is guarded by the raw
            // relationship bytes; the parsed Relationship exists exactly when those bytes do.
            if (notesMasterPartName != null)
            {
                String notesMasterRelationshipsPartName = Util.GetRelationshipFilePath(notesMasterPartName);
                Byte[] xmlRelationshipNotesMaster = this.inputFileTable[notesMasterRelationshipsPartName];
                Relationship notesMasterRelationship = null;

                if (xmlRelationshipNotesMaster != null)
                {
                    notesMasterRelationship = new Relationship(xmlRelationshipNotesMaster);
                }

                Byte[] xmlNotesMaster = this.inputFileTable[notesMasterPartName];
                notesMaster = new NotesMaster(xmlNotesMaster, notesMasterRelationship);

                if (xmlRelationshipNotesMaster != null)
                {
                    String notesMasterThemeRelationshipsPartName = notesMasterRelationship.GetPartName(StringTable.Get(1978));

                    if (notesMasterThemeRelationshipsPartName != null)
                    {
                        notesMasterThemeRelationshipsPartName = notesMasterThemeRelationshipsPartName.Trim(new char[] { '.', '/' });
                        notesMasterThemeRelationshipsPartName = this.mainDocumentFolderName + "/" + notesMasterThemeRelationshipsPartName;

                        Byte[] xmltype = this.inputFileTable[notesMasterThemeRelationshipsPartName];
                        String notesMasterThemeTypePartName = Util.GetRelationshipFilePath(notesMasterThemeRelationshipsPartName);
                        Byte[] xmlThemeRelationship = this.inputFileTable[notesMasterThemeTypePartName];
                        Relationship notesMasterThemeRelationship = null;

                        if (xmlThemeRelationship != null)
                        {
                            notesMasterThemeRelationship = new Relationship(xmlThemeRelationship);
                        }

                        notesMaster.Theme = new Theme(xmltype, notesMasterThemeRelationship);
                    }
                }
            }

            //Main theme

            String mainThemeRelationshipsPartName = this.presentationRelationships.GetPartName(StringTable.Get(1978));
            // The main theme target is relative to the main folder. The folder is prefixed before
            // deriving the theme's relationships path and before reading its bytes. This theme is
            // the presentation-level one that Write emits after all other themes.
            if (mainThemeRelationshipsPartName != null)
            {
                String mainThemeTypePartName = Util.GetRelationshipFilePath(this.mainDocumentFolderName + "/" + mainThemeRelationshipsPartName);
                Byte[] xmlMainThemeRelationship = this.inputFileTable[mainThemeTypePartName];
                Relationship mainThemeRelationship = null;
                if (xmlMainThemeRelationship != null)
                {
                    mainThemeRelationship = new Relationship(xmlMainThemeRelationship);
                }
                Byte[] xmlMainThemeType = this.inputFileTable[this.mainDocumentFolderName + "/" + mainThemeRelationshipsPartName];
                theme = new Theme(xmlMainThemeType, mainThemeRelationship);
            }
        }

        /// <summary>
        /// Does not overwrite, so saving onto an existing file raises the IOException that
        /// FileMode.CreateNew produces.
        /// </summary>
        public override void Save(String file)
        {
            this.Save(file, false);
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, while FileMode.CreateNew fails when the file
        /// already exists. Either way the file is closed when Write returns.
        /// </summary>
        public override void Save(String file, bool overwrite)
        {
            if (overwrite)
            {
                using (FileStream buffer = new FileStream(file, System.IO.FileMode.Create, FileAccess.Write))
                {
                    Write(buffer);
                }
            }
            else
            {
                using (FileStream buffer = new FileStream(file, System.IO.FileMode.CreateNew, FileAccess.Write))
                {
                    Write(buffer);
                }
            }
        }

        /// <summary>
        /// Writes the package into the caller's stream and discards the returned writer.
        /// </summary>
        public override void Save(System.IO.Stream stream)
        {
            this.Write(stream);
        }

        /// <summary>
        /// Writes into a new MemoryStream and returns the ZipWriter that Write created over it,
        /// typed as the Stream result.
        /// </summary>
        public override System.IO.Stream GetStream()
        {
            MemoryStream stream = new MemoryStream();
            return Write(stream);
        }

        /// <summary>
        /// After Write, output.Position marks where writing ended, so that many bytes are copied
        /// from the stream's contents into the result array.
        /// </summary>
        public override byte[] GetBytes()
        {
            byte[] bytes = null;

            using (MemoryStream output = new MemoryStream())
            {
                ZipWriter zip = Write(output);

                bytes = new byte[output.Position];

                System.Array.Copy(output.ToArray(), 0, bytes, 0, bytes.Length);
            } 

            return bytes;
        }

        /// <summary>
        /// Serializes the model into a new zip archive on the stream. The main part is written
        /// first, followed by masters with their layouts and themes, then slides with their tags,
        /// diagrams, charts and embedded objects. After those come the handout and notes masters,
        /// notes slides, properties parts, preserved extra content, thumbnail, document properties,
        /// main theme and images. The relationship and content-type parts go last because every
        /// earlier step adds entries to them.
        /// </summary>
        private ZipWriter Write(Stream stream)
        {
            SharedOfficeDocument context = SharedOfficeDocument.GetInstance();
            SharedOfficeDocument modelContext = SharedOfficeDocument.GetInstance();
            context.OfficeDocument = this;
            modelContext.OfficeDocument = this;

            lock (this)
            {
                // Each call starts a new archive and empties the set of written content types, so
                // the same document can be written more than once.
                writer = new ZipWriter(stream);
                writtenContentTypeSet.Clear();
                writer.SetLevel(5);

                // The content-type table and package relationships read by Open are replaced here.
                // Only what this method adds again reaches the output.
                contentTypeTable = new ContentTypeTable();
                documentRelationships = new Relationship();

                // Ten default extension mappings are registered up front. Image and thumbnail
                // extensions not already present are added near the end.
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(7031), StringTable.Get(57715));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(6977), StringTable.Get(57701));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(6953), StringTable.Get(57637));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(6997), StringTable.Get(57641));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(61203), StringTable.Get(25096));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(61356), StringTable.Get(61344));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(61284), StringTable.Get(61311));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(103236), StringTable.Get(103256));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(60529), StringTable.Get(60533));
                contentTypeTable.DefaultContentTypes.Add(StringTable.Get(60476), StringTable.Get(60464));

                // presentationRelationships is also rebuilt from nothing. The package-level
                // relationship targets the same path that the main part is written to on the
                // following lines.
                presentationRelationships = new Relationship();
                RelationshipItem presentationRelationship = new RelationshipItem(StringTable.Get(60920), StringTable.Get(103254));
                documentRelationships.Items.Add(presentationRelationship);

                SharedObjects attachedFileStream = SharedObjects.GetInstance();
                // The main part's text is produced before any presentation relationship exists.
                // This works because ToString derives each relationship ID from an object's hash
                // code, the same rule used below when the matching relationship items are created.
                WritePart(StringTable.Get(103254), ToString());

                String presentationContentType = StringTable.Get(103988);

                // Reverses the lookup chain in ReadParts. With neither flag set the default stays;
                // each of the three other flag combinations selects one of the other content
                // types.
                if (isTemplate && !isMacroEnabled)
                {
                    presentationContentType = StringTable.Get(104409);
                }
                else if (!isTemplate && isMacroEnabled)
                {
                    presentationContentType = StringTable.Get(104298);
                }
                else if (isTemplate && isMacroEnabled)
                {
                    presentationContentType = StringTable.Get(104233);
                }

                contentTypeTable.OverrideContentTypes.Add(StringTable.Get(103225), presentationContentType);
                // allNotesSlides collects distinct notes slides in first-use order so each is
                // written once, after all slides. slideLayoutNames maps each layout object to its
                // written file name so slides can point at it.
                IList<NotesSlide> allNotesSlides = new List<NotesSlide>();
                IDictionary<SlideLayout, String> slideLayoutNames = new Dictionary<SlideLayout, String>();

                // Part numbering counters that persist across the whole write. themeIndex counts
                // every theme written: two slide masters, a handout theme, a notes theme and the
                // main theme get 1, 2, 3, 4 and 5. layoutIndex starts at 0 because it is
                // pre-incremented.
                int themeIndex = 1;
                int diagramIndex = 1;
                int chartIndex = 1;
                int layoutIndex = 0;

                //Slide masters

                for (int masterIndex = 0; masterIndex < slideMasters.Count; masterIndex++)
                {
                    // Master parts are numbered from 1 in list order. The relationship ID uses the
                    // master's hash code, matching the ID already written into the main part's
                    // master list.
                    String masterName = StringTable.Get(103171) + (masterIndex + 1) + ".xml";
                    String masterDirectory = StringTable.Get(103199) + masterName;

                    WritePart(masterDirectory, slideMasters[masterIndex].ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + masterDirectory, StringTable.Get(102957));

                    RelationshipItem masterRelationship = new RelationshipItem(StringTable.Get(102637), StringTable.Get(102589) + masterName);
                    masterRelationship.ID = StringTable.Get(24891) + slideMasters[masterIndex].GetHashCode().ToString();

                    presentationRelationships.Items.Add(masterRelationship);

                    //layouts
                    for (int layoutsIndex = 0; layoutsIndex < slideMasters[masterIndex].Layouts.Count; layoutsIndex++)
                    {
                        // Layout numbers run across all masters. Two layouts under the first
                        // master and one under the second get 1, 2 and 3.
                        SlideLayout layout = slideMasters[masterIndex].Layouts[layoutsIndex];

                        String layoutName = StringTable.Get(102543) + (++layoutIndex) + ".xml";
                        String layoutDirectory = StringTable.Get(102555) + layoutName;

                        // Dictionary.Add throws if the same layout object sits under two masters,
                        // so each layout instance must belong to exactly one master.
                        slideLayoutNames.Add(layout, layoutName);

                        WritePart(layoutDirectory, layout.ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + layoutDirectory, StringTable.Get(103781));

                        // The relationship back to the master is added to the layout's own
                        // Relationships collection before that collection is written.
                        RelationshipItem layoutMasterRelationship = new RelationshipItem(StringTable.Get(102637), StringTable.Get(102505) + masterName);
                        layout.Relationships.Items.Add(layoutMasterRelationship);

                        //images
                        foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                        {
                            // Every image in the shared image table so far is linked from this
                            // part. Each link is a clone whose target gets the prefix, so the
                            // shared key keeps its original target for the final image pass.
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            layout.Relationships.Items.Add(relationship);
                        }

                        if (layout.Relationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(102520) + layoutName + ".rels", layout.Relationships.ToString());
                        }

                        // The master gets a relationship to this layout, with an ID taken from the
                        // layout's hash code.
                        RelationshipItem layoutRelationship = new RelationshipItem(StringTable.Get(103116), StringTable.Get(102464) + layoutName);
                        layoutRelationship.ID = StringTable.Get(24891) + layout.GetHashCode().ToString();
                        slideMasters[masterIndex].Relationships.Items.Add(layoutRelationship);

                    }//end layouts

                    //Theme

                    if (slideMasters[masterIndex].Theme != null)
                    {
                        // A master with a theme writes it as the next numbered theme part, plus a
                        // relationships part when any images are known. A master without one takes
                        // the else branch, which writes GetDefaultTheme's text under the same
                        // numbering and adds no theme relationships part.
                        String themeName = StringTable.Get(76050) + (themeIndex++) + ".xml";
                        String themeDirectory = StringTable.Get(102487) + themeName;

                        RelationshipItem themeRelationship = new RelationshipItem(StringTable.Get(1978), StringTable.Get(58388) + themeName);
                        slideMasters[masterIndex].Relationships.Items.Add(themeRelationship);
                        WritePart(themeDirectory, slideMasters[masterIndex].Theme.ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + themeDirectory, StringTable.Get(58927));

                        Relationship themeRelationships = new Relationship();   
                        foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                        {
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            themeRelationships.Items.Add(relationship);
                        }

                        if (themeRelationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(102444) + themeName + ".rels", themeRelationships.ToString());
                        }
                    }
                    else
                    {
                        String themeName = StringTable.Get(76050) + (themeIndex++) + ".xml";
                        String themeDirectory = StringTable.Get(102487) + themeName;

                        RelationshipItem themeRelationship = new RelationshipItem(StringTable.Get(1978), StringTable.Get(58388) + themeName);
                        slideMasters[masterIndex].Relationships.Items.Add(themeRelationship);
                        WritePart(themeDirectory, GetDefaultTheme());
                        contentTypeTable.OverrideContentTypes.Add("/" + themeDirectory, StringTable.Get(58927));
                    } //end theme

                    //images
                    foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                    {
                        // The master links every image known so far. Its relationships part, now
                        // holding layout, theme and image entries, is written only when it has at
                        // least one entry.
                        RelationshipItem relationship = item.Clone();
                        relationship.Target = StringTable.Get(58903) + item.Target;
                        slideMasters[masterIndex].Relationships.Items.Add(relationship);
                    }

                    if (slideMasters[masterIndex].Relationships.Items.Count > 0)
                    {
                        WritePart(StringTable.Get(102451) + masterName + ".rels", slideMasters[masterIndex].Relationships.ToString());
                    }

                } //end slide masters

                //Slides

                if (slides.Count > 0)
                {
                    for (int slideIndex = 0; slideIndex < slides.Count; slideIndex++)
                    {
                        // Slide parts are numbered from 1 in list order. The relationship ID uses
                        // the slide's hash code, the same value ToString placed in the slide list.
                        String slideName = StringTable.Get(102427) + (slideIndex + 1) + ".xml";
                        String slideDirectory = StringTable.Get(102429) + slideName;

                        WritePart(slideDirectory, slides[slideIndex].ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + slideDirectory, StringTable.Get(102889));

                        RelationshipItem slideRelationship = new RelationshipItem(StringTable.Get(102818), StringTable.Get(102776) + slideName);
                        slideRelationship.ID = StringTable.Get(24891) + slides[slideIndex].GetHashCode().ToString();

                        presentationRelationships.Items.Add(slideRelationship);

                        for (int masterIndex = 0; masterIndex < slideMasters.Count; masterIndex++)
                        {
                            for (int layoutsIndex = 0; layoutsIndex < slideMasters[masterIndex].Layouts.Count; layoutsIndex++)
                            {
                                // A slide's layout is matched by reference against every master's
                                // layouts. A slide whose layout is under no master, or that has no
                                // layout, gets no layout relationship.
                                if (slides[slideIndex].Layout != null && (Object)slides[slideIndex].Layout == (Object)slideMasters[masterIndex].Layouts[layoutsIndex])
                                {
                                    String layoutName = slideLayoutNames[slideMasters[masterIndex].Layouts[layoutsIndex]];
                                    RelationshipItem slideLayoutRelationship = new RelationshipItem(StringTable.Get(103116), StringTable.Get(102464) + layoutName);
                                    slides[slideIndex].Relationships.Items.Add(slideLayoutRelationship);
                                }
                            }
                        }

                        if (slides[slideIndex].NotesSlide != null)
                        {
                            // A notes slide shared by several slides gets a single number. If
                            // slides 1 and 3 share notes A and slide 2 uses notes B, A becomes 1
                            // and B becomes 2. Both slides 1 and 3 then point to the part numbered
                            // 1.
                            int notesSlideIndex = -1;

                            if (!allNotesSlides.Contains(slides[slideIndex].NotesSlide))
                            {
                                allNotesSlides.Add(slides[slideIndex].NotesSlide);
                                notesSlideIndex = allNotesSlides.Count - 1; 
                            }
                            else
                            {
                                notesSlideIndex = allNotesSlides.IndexOf(slides[slideIndex].NotesSlide);
                            }

                            String notesSlideName = StringTable.Get(102768) + (notesSlideIndex + 1) + ".xml";

                            RelationshipItem notesSlideRelationship = new RelationshipItem(StringTable.Get(103068), StringTable.Get(102733) + notesSlideName);
                            slides[slideIndex].Relationships.Items.Add(notesSlideRelationship);
                        }

                        //tags
                        if (slides[slideIndex].Tags.Tags.Count > 0)
                        {
                            // The tag part name embeds the Tags object's hash code between two
                            // table strings, so each slide's tag collection gets its own part.
                            // Only non-empty collections are written.
                            String tag = StringTable.Get(69978) + slides[slideIndex].Tags.GetHashCode().ToString() + StringTable.Get(69975);
                            RelationshipItem tagRelationship = new RelationshipItem(StringTable.Get(69930), StringTable.Get(58706) + tag);
                            slides[slideIndex].Relationships.Items.Add(tagRelationship);

                            WritePart(StringTable.Get(102749) + tag, slides[slideIndex].Tags.ToString());

                            Relationship tagRelationships = new Relationship();

                            foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                            {
                                RelationshipItem relationship = item.Clone();
                                relationship.Target = StringTable.Get(58903) + item.Target;
                                tagRelationships.Items.Add(relationship);
                            }

                            if (tagRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(102703) + tag + ".rels", tagRelationships.ToString());
                            }
                        }

                        //images
                        foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                        {
                            // The shared image table is not cleared between slides. Each slide
                            // therefore links every image known so far, including images recorded
                            // for earlier slides.
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            slides[slideIndex].Relationships.Items.Add(relationship);
                        }

                        //diagram

                        foreach (RelationshipItem diagramKey in attachedFileStream.Diagrams.Keys)
                        {
                            // Each diagram yields four parts that share one number; with
                            // diagramIndex 1, every name is its own prefix followed by 1.xml. The
                            // counter runs across all slides.
                            String diagramName = StringTable.Get(58058) + diagramIndex.ToString() + ".xml";
                            String layoutName = StringTable.Get(58061) + diagramIndex.ToString() + ".xml";
                            String styleName = StringTable.Get(58054) + diagramIndex.ToString() + ".xml";
                            String colorsName = StringTable.Get(58067) + diagramIndex.ToString() + ".xml";
                            diagramIndex++;

                            String diagramPart = StringTable.Get(58068) + diagramName;
                            String layoutPart = StringTable.Get(58068) + layoutName;
                            String stylePart = StringTable.Get(58068) + styleName;
                            String colorsPart = StringTable.Get(58068) + colorsName;

                            Diagram diagram = (Diagram)attachedFileStream.Diagrams[diagramKey];

                            RelationshipItem diagramRelationship = new RelationshipItem(StringTable.Get(58018), StringTable.Get(58903) + diagramPart);
                            // The four relationship IDs come from the hash codes of the data
                            // model, layout, style and color transform objects respectively.
                            diagramRelationship.ID = StringTable.Get(24891) + diagram.DataModel.GetHashCode().ToString();
                            RelationshipItem layoutRelationship = new RelationshipItem(StringTable.Get(57970), StringTable.Get(58903) + layoutPart);
                            layoutRelationship.ID = StringTable.Get(24891) + diagram.Layout.GetHashCode().ToString();
                            RelationshipItem styleRelationship = new RelationshipItem(StringTable.Get(57856), StringTable.Get(58903) + stylePart);
                            styleRelationship.ID = StringTable.Get(24891) + diagram.Style.GetHashCode().ToString();
                            RelationshipItem colorsRelationship = new RelationshipItem(StringTable.Get(58282), StringTable.Get(58903) + colorsPart);
                            colorsRelationship.ID = StringTable.Get(24891) + diagram.ColorTransform.GetHashCode().ToString();

                            slides[slideIndex].Relationships.Items.Add(diagramRelationship);
                            slides[slideIndex].Relationships.Items.Add(layoutRelationship);
                            slides[slideIndex].Relationships.Items.Add(styleRelationship);
                            slides[slideIndex].Relationships.Items.Add(colorsRelationship);

                            // While this flag is set, the header-footer image table is cleared
                            // before each of the four parts and read right after that part's text
                            // is produced. Each of the four relationships parts therefore lists
                            // only the entries present after its own part.
                            attachedFileStream.IsHeaderFooterImage = true;
                            attachedFileStream.HeaderFooterImages.Clear();

                            Relationship diagramRelationships = new Relationship();
                            WritePart(StringTable.Get(102707) + diagramPart, diagram.DataModel.ToXml());

                            foreach (RelationshipItem item in attachedFileStream.HeaderFooterImages.Keys)
                            {
                                RelationshipItem relationship = item.Clone();
                                relationship.Target = StringTable.Get(58903) + item.Target;
                                diagramRelationships.Items.Add(relationship);
                            }

                            if (diagramRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(102710) + diagramName + ".rels", diagramRelationships.ToString());
                            }

                            attachedFileStream.HeaderFooterImages.Clear();

                            Relationship layoutRelationships = new Relationship();
                            WritePart(StringTable.Get(102707) + layoutPart, diagram.Layout.ToString());

                            foreach (RelationshipItem item in attachedFileStream.HeaderFooterImages.Keys)
                            {
                                RelationshipItem relationship = item.Clone();
                                relationship.Target = StringTable.Get(58903) + item.Target;
                                layoutRelationships.Items.Add(relationship);
                            }

                            if (layoutRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(102710) + layoutName + ".rels", layoutRelationships.ToString());
                            }

                            attachedFileStream.HeaderFooterImages.Clear();

                            Relationship styleRelationships = new Relationship();
                            WritePart(StringTable.Get(102707) + stylePart, diagram.Style.ToString());

                            foreach (RelationshipItem item in attachedFileStream.HeaderFooterImages.Keys)
                            {
                                RelationshipItem relationship = item.Clone();
                                relationship.Target = StringTable.Get(58903) + item.Target;
                                styleRelationships.Items.Add(relationship);
                            }

                            if (styleRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(102710) + styleName + ".rels", styleRelationships.ToString());
                            }

                            attachedFileStream.HeaderFooterImages.Clear();

                            Relationship colorsRelationships = new Relationship();
                            WritePart(StringTable.Get(102707) + colorsPart, diagram.ColorTransform.ToString());

                            foreach (RelationshipItem item in attachedFileStream.HeaderFooterImages.Keys)
                            {
                                RelationshipItem relationship = item.Clone();
                                relationship.Target = StringTable.Get(58903) + item.Target;
                                colorsRelationships.Items.Add(relationship);
                            }

                            if (colorsRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(102710) + colorsName + ".rels", colorsRelationships.ToString());
                            }

                            attachedFileStream.IsHeaderFooterImage = false;
                            attachedFileStream.HeaderFooterImages.Clear();

                            contentTypeTable.OverrideContentTypes.Add(StringTable.Get(102682) + diagramPart, StringTable.Get(58180));
                            contentTypeTable.OverrideContentTypes.Add(StringTable.Get(102682) + layoutPart, StringTable.Get(58140));
                            contentTypeTable.OverrideContentTypes.Add(StringTable.Get(102682) + stylePart, StringTable.Get(57514));
                            contentTypeTable.OverrideContentTypes.Add(StringTable.Get(102682) + colorsPart, StringTable.Get(57441));
                        }

                        // Diagrams are cleared after each slide so they do not reappear in the
                        // next slide's relationships.
                        attachedFileStream.Diagrams.Clear();

                        //chart

                        foreach (RelationshipItem chartRelationship in attachedFileStream.Charts.Keys)
                        {
                            // Chart parts are numbered across the whole document. The relationship
                            // key itself receives the new target and is added to the slide; image
                            // relationships, by contrast, are cloned.
                            String chartName = StringTable.Get(58589) + (chartIndex++) + ".xml";
                            String chartDirectoy = StringTable.Get(102684) + chartName;

                            chartRelationship.Target = StringTable.Get(70036) + chartName;
                            slides[slideIndex].Relationships.Items.Add(chartRelationship);

                            // Embedded chart objects are cleared before this chart's text is
                            // produced, so the loop below sees only entries present afterwards.
                            // Each entry is added to the chart's relationships and written at its
                            // target with leading dots dropped and a prefix added; ../e/1.bin
                            // becomes the prefix plus /e/1.bin.
                            attachedFileStream.EmbeddedChartObjects.Clear();

                            WritePart(chartDirectoy, attachedFileStream.Charts[chartRelationship].ToString());
                            contentTypeTable.OverrideContentTypes.Add("/" + chartDirectoy, StringTable.Get(58554));

                            Relationship chartRelationships = new Relationship();

                            foreach (RelationshipItem item in attachedFileStream.EmbeddedChartObjects.Keys)
                            {
                                chartRelationships.Items.Add(item);
                                String embeddingPath = item.Target;
                                embeddingPath = embeddingPath.TrimStart(new char[] { '.' });
                                embeddingPath = StringTable.Get(61245) + embeddingPath;
                                WritePart(embeddingPath, attachedFileStream.EmbeddedChartObjects[item]);
                            }

                            // The stored chart must be a ChartSpace, or the cast throws
                            // InvalidCastException. Its optional user shapes, style, color style
                            // and theme override each become a separate part with a relationship
                            // and content-type override.
                            ChartSpace chart = (ChartSpace)attachedFileStream.Charts[chartRelationship];

                            if (chart.UserShapes != null)
                            {
                                String chartUserShapesName = StringTable.Get(58786) + chartIndex.ToString() + ".xml";
                                String chartUserShapesDirectoy = StringTable.Get(102749) + chartUserShapesName;
                                WritePart(chartUserShapesDirectoy, chart.UserShapes.ToString());

                                RelationshipItem chartUserShapesRelationship = new RelationshipItem(StringTable.Get(58766), StringTable.Get(58706) + chartUserShapesName);
                                chartUserShapesRelationship.ID = StringTable.Get(24891) + chart.UserShapes.GetHashCode().ToString();
                                chartRelationships.Items.Add(chartUserShapesRelationship);

                                contentTypeTable.OverrideContentTypes.Add("/" + chartUserShapesDirectoy, StringTable.Get(58669));
                            }

                            if (chart.ChartStyleBuffer != null)
                            {
                                String chartStyleName = StringTable.Get(17316) + chartIndex.ToString() + ".xml";
                                String chartStyleDirectoy = StringTable.Get(102684) + chartStyleName;
                                WritePart(chartStyleDirectoy, chart.ChartStyleBuffer);

                                RelationshipItem chartStyleRelationship = new RelationshipItem(StringTable.Get(71514), chartStyleName);
                                chartStyleRelationship.ID = StringTable.Get(159464) + chartIndex.ToString();
                                chartRelationships.Items.Add(chartStyleRelationship);

                                contentTypeTable.OverrideContentTypes.Add("/" + chartStyleDirectoy, StringTable.Get(71523));
                            }

                            if (chart.ChartColorStyleBuffer != null)
                            {
                                String chartColorMappingName = StringTable.Get(58067) + chartIndex.ToString() + ".xml";
                                String chartColorMappingDirectoy = StringTable.Get(102684) + chartColorMappingName;
                                WritePart(chartColorMappingDirectoy, chart.ChartColorStyleBuffer);

                                RelationshipItem chartColorMappingRelationship = new RelationshipItem(StringTable.Get(70858), chartColorMappingName);
                                chartColorMappingRelationship.ID = StringTable.Get(159482) + chartIndex.ToString();
                                chartRelationships.Items.Add(chartColorMappingRelationship);

                                contentTypeTable.OverrideContentTypes.Add("/" + chartColorMappingDirectoy, StringTable.Get(71448));
                            }

                            if (chart.ThemeOverrideBuffer != null)
                            {
                                String themeOverrideName = StringTable.Get(58488) + chartIndex.ToString() + ".xml";
                                String themeOverrideDirectoy = StringTable.Get(102487) + themeOverrideName;
                                WritePart(themeOverrideDirectoy, chart.ThemeOverrideBuffer);

                                RelationshipItem themeOverrideRelationship = new RelationshipItem(StringTable.Get(58438), StringTable.Get(58388) + themeOverrideName);
                                themeOverrideRelationship.ID = StringTable.Get(159435) + chartIndex.ToString();
                                chartRelationships.Items.Add(themeOverrideRelationship);

                                contentTypeTable.OverrideContentTypes.Add("/" + themeOverrideDirectoy, StringTable.Get(58850));
                            }

                            // The chart's relationships part is written only when at least one of
                            // the entries above exists.
                            if (chartRelationships.Items.Count > 0)
                            {
                                WritePart(StringTable.Get(159453) + chartName + ".rels", chartRelationships.ToString());
                            }
                        }

                        // Charts are cleared per slide, like diagrams, so each recorded chart is
                        // written once, under the slide that was being processed.
                        attachedFileStream.Charts.Clear();

                        //embedded objects
                        foreach (RelationshipItem item in attachedFileStream.EmbeddedOleObjects.Keys)
                        {
                            // Embedded objects are linked through clones with prefixed targets.
                            // Their bytes are written only when present, at the original target
                            // under a fixed folder prefix, and the table is cleared once the slide
                            // is done.
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            slides[slideIndex].Relationships.Items.Add(relationship);

                            if (attachedFileStream.EmbeddedOleObjects[item] != null)
                            {
                                WritePart(StringTable.Get(102707) + item.Target, (byte[])attachedFileStream.EmbeddedOleObjects[item]);
                            }
                        }

                        attachedFileStream.EmbeddedOleObjects.Clear();

                        // The slide's relationships part collects layout, notes, tag, image,
                        // diagram, chart and embedded entries. It is written only when it has at
                        // least one entry.
                        if (slides[slideIndex].Relationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(159395) + slideName + ".rels", slides[slideIndex].Relationships.ToString());
                        }
                    }
                }

                //Handout master slide
                if (handoutMaster != null)
                {
                    // The handout master is written under a fixed name and linked from the main
                    // relationships with an ID from its hash code, matching the ID ToString wrote.
                    String handoutMasterName = StringTable.Get(159409);
                    String handoutMasterDirectory = StringTable.Get(159366) + handoutMasterName;
                    RelationshipItem handoutMasterRelationship = new RelationshipItem(StringTable.Get(159338), StringTable.Get(159288) + handoutMasterName);
                    handoutMasterRelationship.ID = StringTable.Get(24891) + handoutMaster.GetHashCode().ToString();
                    presentationRelationships.Items.Add(handoutMasterRelationship);
                    WritePart(handoutMasterDirectory, handoutMaster.ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + handoutMasterDirectory, StringTable.Get(103416));

                    //Theme
                    if (handoutMaster.Theme != null)
                    {
                        // The handout theme takes the next theme number after the slide masters'
                        // themes. The handout's own relationships part is written inside this
                        // branch.
                        String themeName = StringTable.Get(76050) + (themeIndex++) + ".xml";
                        String themeDirectory = StringTable.Get(102487) + themeName;
                        RelationshipItem themeRelationship = new RelationshipItem(StringTable.Get(1978), StringTable.Get(58388) + themeName);
                        handoutMaster.Relationships.Items.Add(themeRelationship);
                        WritePart(themeDirectory, handoutMaster.Theme.ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + themeDirectory, StringTable.Get(58927));

                        Relationship themeRelationships = new Relationship();
                        foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                        {
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            themeRelationships.Items.Add(relationship);
                        }

                        if (themeRelationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(102444) + themeName + ".rels", themeRelationships.ToString());
                        }

                        if (handoutMaster.Relationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(159240) + handoutMasterName + ".rels", handoutMaster.Relationships.ToString());
                        }
                    }//end theme
                }

                //Notes master slide
                if (notesMaster != null)
                {
                    // Mirrors the handout master: a fixed name, a hash-code ID that matches
                    // ToString, the next theme number, and the relationships part written inside
                    // the theme branch.
                    String notesMasterName = StringTable.Get(159254);
                    String notesMasterDirectory = StringTable.Get(159717) + notesMasterName;
                    RelationshipItem notesMasterRelationship = new RelationshipItem(StringTable.Get(159691), StringTable.Get(159643) + notesMasterName);
                    notesMasterRelationship.ID = StringTable.Get(24891) + notesMaster.GetHashCode().ToString();
                    presentationRelationships.Items.Add(notesMasterRelationship);
                    WritePart(notesMasterDirectory, notesMaster.ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + notesMasterDirectory, StringTable.Get(103305));

                    //Theme
                    if (notesMaster.Theme != null)
                    {
                        String themeName = StringTable.Get(76050) + (themeIndex++) + ".xml";
                        String themeDirectory = StringTable.Get(102487) + themeName;
                        RelationshipItem themeRelationship = new RelationshipItem(StringTable.Get(1978), StringTable.Get(58388) + themeName);
                        notesMaster.Relationships.Items.Add(themeRelationship);
                        WritePart(themeDirectory, notesMaster.Theme.ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + themeDirectory, StringTable.Get(58927));

                        Relationship themeRelationships = new Relationship();
                        foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                        {
                            RelationshipItem relationship = item.Clone();
                            relationship.Target = StringTable.Get(58903) + item.Target;
                            themeRelationships.Items.Add(relationship);
                        }

                        if (themeRelationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(102444) + themeName + ".rels", themeRelationships.ToString());
                        }

                        if (notesMaster.Relationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(159637) + notesMasterName + ".rels", notesMaster.Relationships.ToString());
                        }

                    }//end theme
                }

                //notesSlide
                if (allNotesSlides.Count > 0)
                {
                    // Distinct notes slides are written after all slides, numbered in first-use
                    // order, so each name matches what the slides' relationships already point to.
                    // Each notes slide also links to the notes master when one exists.
                    for (int index = 0; index < allNotesSlides.Count; index++)
                    {
                        String notesSlideName = StringTable.Get(102768) + (index + 1) + ".xml";
                        String notesSlideDirectory = StringTable.Get(159613) + notesSlideName;
                        WritePart(notesSlideDirectory, allNotesSlides[index].ToString());
                        contentTypeTable.OverrideContentTypes.Add("/" + notesSlideDirectory, StringTable.Get(103728));

                        if (notesMaster != null)
                        {
                            RelationshipItem notesMasterRelationship = new RelationshipItem(StringTable.Get(159691), StringTable.Get(159564));
                            allNotesSlides[index].Relationships.Items.Add(notesMasterRelationship);
                        }

                        if (allNotesSlides[index].Relationships.Items.Count > 0)
                        {
                            WritePart(StringTable.Get(159523) + notesSlideName + ".rels", allNotesSlides[index].Relationships.ToString());
                        }
                    }
                }

                // The properties parts live under a fixed folder prefix and are linked by bare
                // name, which resolves relative to the main part. presentationProperties and
                // viewProperties start as default objects, so these parts are written even for a
                // new document.
                if (presentationProperties != null)
                {
                    String presentationPropertiesName = StringTable.Get(159540);
                    String presentationPropertiesDirectory = StringTable.Get(102707) + presentationPropertiesName;
                    RelationshipItem presentationPropertiesRelationship = new RelationshipItem(StringTable.Get(104212), presentationPropertiesName);
                    presentationRelationships.Items.Add(presentationPropertiesRelationship);
                    WritePart(presentationPropertiesDirectory, presentationProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + presentationPropertiesDirectory, StringTable.Get(159494));
                }

                if (viewProperties != null)
                {
                    String viewPropertiesName = StringTable.Get(158931);
                    String viewPropertiesDirectory = StringTable.Get(102707) + viewPropertiesName;
                    RelationshipItem viewPropertiesRelationship = new RelationshipItem(StringTable.Get(103590), viewPropertiesName);
                    presentationRelationships.Items.Add(viewPropertiesRelationship);
                    WritePart(viewPropertiesDirectory, viewProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + viewPropertiesDirectory, StringTable.Get(158893));
                }

                // Both extra parts are written back byte for byte. Each gets a fixed name, its own
                // content-type override, and a main relationship of the type ReadParts used to
                // find it.
                if (firstExtraPart != null)
                {
                    String firstExtraPartName = StringTable.Get(158842);
                    String firstExtraPartDirectory = StringTable.Get(102707) + firstExtraPartName;
                    RelationshipItem firstExtraPartRelationship = new RelationshipItem(StringTable.Get(103536), firstExtraPartName);
                    presentationRelationships.Items.Add(firstExtraPartRelationship);
                    WritePart(firstExtraPartDirectory, firstExtraPart);
                    contentTypeTable.OverrideContentTypes.Add("/" + firstExtraPartDirectory, StringTable.Get(158794));
                }

                if (secondExtraPart != null)
                {
                    String secondExtraPartName = StringTable.Get(158725);
                    String secondExtraPartDirectory = StringTable.Get(102707) + secondExtraPartName;
                    RelationshipItem secondExtraPartRelationship = new RelationshipItem(StringTable.Get(103424), secondExtraPartName);
                    presentationRelationships.Items.Add(secondExtraPartRelationship);
                    WritePart(secondExtraPartDirectory, secondExtraPart);
                    contentTypeTable.OverrideContentTypes.Add("/" + secondExtraPartDirectory, StringTable.Get(159210));
                }

                // Preserved entries are written at their original package paths; those whose path
                // contains the marker string also get a content-type override. The remembered
                // relationships are re-added only inside this branch.
                if (extraContent.Count > 0)
                {
                    foreach (KeyValuePair<String, Byte[]> item in extraContent)
                    {
                        WritePart(item.Key, item.Value);

                        if (item.Key.IndexOf(StringTable.Get(125885)) > -1)
                        {
                            contentTypeTable.OverrideContentTypes.Add("/" + item.Key, StringTable.Get(125835));
                        }
                    }

                    foreach (RelationshipItem item in extraRelationships)
                    {
                        presentationRelationships.Items.Add(item);
                    }
                }

                // The thumbnail keeps its original path and gets a package-level relationship. Its
                // lowercased extension gets a default content type, a fixed prefix plus the
                // extension, unless that extension is already registered.
                if (thumbnail != null && thumbnailPath != null)
                {
                    WritePart(thumbnailPath, thumbnail);
                    RelationshipItem thumbnailRelationship = new RelationshipItem(StringTable.Get(103893), thumbnailPath);
                    documentRelationships.Items.Add(thumbnailRelationship);

                    int thumbnailExtensionIndex = thumbnailPath.LastIndexOf(StringTable.Get(32357));
                    if (thumbnailExtensionIndex > -1)
                    {
                        String thumbnailExtension = thumbnailPath.Substring(thumbnailExtensionIndex + 1).ToLower();

                        if (!contentTypeTable.DefaultContentTypes.ContainsKey(thumbnailExtension))
                        {
                            contentTypeTable.DefaultContentTypes.Add(thumbnailExtension, StringTable.Get(57407) + thumbnailExtension);
                        }
                    }
                }

                // Core and extended properties are written whenever present; custom properties
                // only when they hold at least one entry. Each one gets a package-level
                // relationship.
                if (coreProperties != null)
                {
                    WritePart(StringTable.Get(59680), coreProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringTable.Get(59702), StringTable.Get(25546));
                    RelationshipItem corePropertiesRelationship = new RelationshipItem(StringTable.Get(25527), StringTable.Get(59680));
                    documentRelationships.Items.Add(corePropertiesRelationship);
                }

                if (extendedProperties != null)
                {
                    WritePart(StringTable.Get(59675), extendedProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringTable.Get(59114), StringTable.Get(25433));
                    RelationshipItem extendedPropertiesRelationship = new RelationshipItem(StringTable.Get(25363), StringTable.Get(59675));
                    documentRelationships.Items.Add(extendedPropertiesRelationship);
                }

                if (customProperties != null && customProperties.CustomPropertyCollection.Count > 0)
                {
                    WritePart(StringTable.Get(59128), customProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringTable.Get(59084), StringTable.Get(24763));
                    RelationshipItem customPropertiesRelationship = new RelationshipItem(StringTable.Get(59095), StringTable.Get(59128));
                    documentRelationships.Items.Add(customPropertiesRelationship);
                }

                //Main theme
                if (theme != null)
                {
                    // The main theme is numbered after every other theme; with four themes before
                    // it, it becomes 5. With the flag set, its relationships list the
                    // header-footer image entries present after its text is produced, plus every
                    // image in the shared table.
                    String themeName = StringTable.Get(76050) + (themeIndex++) + ".xml";
                    String themeDirectory = StringTable.Get(102487) + themeName;
                    RelationshipItem themeRelationship = new RelationshipItem(StringTable.Get(1978), StringTable.Get(159162) + themeName);
                    presentationRelationships.Items.Add(themeRelationship);

                    attachedFileStream.IsHeaderFooterImage = true;
                    WritePart(themeDirectory, theme.ToString());
                    contentTypeTable.OverrideContentTypes.Add("/" + themeDirectory, StringTable.Get(58927));

                    Relationship themeRelationships = new Relationship();

                    foreach (RelationshipItem item in attachedFileStream.HeaderFooterImages.Keys)
                    {
                        RelationshipItem relationship = item.Clone();
                        relationship.Target = StringTable.Get(58903) + item.Target;
                        themeRelationships.Items.Add(relationship);
                    }

                    foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                    {
                        RelationshipItem relationship = item.Clone();
                        relationship.Target = StringTable.Get(58903) + item.Target;
                        themeRelationships.Items.Add(relationship);
                    }

                    if (themeRelationships.Items.Count > 0)
                    {
                        WritePart(StringTable.Get(102444) + themeName + ".rels", themeRelationships.ToString());
                    }

                    attachedFileStream.IsHeaderFooterImage = false;
                    attachedFileStream.HeaderFooterImages.Clear();
                }

                //images
                foreach (RelationshipItem item in attachedFileStream.Images.Keys)
                {
                    // Each image in the shared table is written once, here at the end, under a
                    // fixed prefix plus its target; the earlier relationships already point at
                    // these paths. Each extension seen for the first time gets a default content
                    // type.
                    String imagePath = StringTable.Get(102707) + item.Target;
                    WritePart(imagePath, attachedFileStream.Images[item]);

                    int imageExtensionIndex = imagePath.LastIndexOf(StringTable.Get(32357));
                    if (imageExtensionIndex > -1)
                    {
                        String imageExtension = imagePath.Substring(imageExtensionIndex + 1);
                        imageExtension = imageExtension.ToLower();

                        if (!contentTypeTable.DefaultContentTypes.ContainsKey(imageExtension))
                        {
                            contentTypeTable.DefaultContentTypes.Add(imageExtension, StringTable.Get(57407) + imageExtension);
                        }
                    }
                }

                // These three parts are written last because every step above adds entries to
                // them.
                WritePart(StringTable.Get(159155), presentationRelationships.ToString());
                WritePart(StringTable.Get(57768), documentRelationships.ToString());
                WritePart(StringTable.Get(25124), contentTypeTable.ToString());

                // Both shared contexts are cleared before the archive is finished.
                // SharedObjects.Dispose runs after Finish, once every shared table has been read.
                context.OfficeDocument = null;
                modelContext.OfficeDocument = null;

                writer.Finish();

                SharedObjects.Dispose();

                return writer;
            } 
        }

        /// <summary>
        /// Parses the main part. Settings are read from attributes on the node the reader starts
        /// on, then the remaining nodes are scanned for the slide ID list and the other known
        /// elements. A setting is stored only when its attribute is present and non-empty, so
        /// missing attributes keep the -1 or false defaults.
        /// </summary>
        private void ReadMainDocument(Byte[] content)
        {
            MemoryStream input = new MemoryStream(content);

            try
            {
                InternalXmlReader reader = new InternalXmlReader(input, this.presentationRelationships);

                String autoCompressPictures = reader.XmlReader.GetAttribute(StringTable.Get(123875));
                String bookmarkIdSeed = reader.XmlReader.GetAttribute("bookmarkIdSeed");
                String compatLnSpc = reader.XmlReader.GetAttribute("compatLnSpc");
                String embedTrueTypeFonts = reader.XmlReader.GetAttribute("embedTrueTypeFonts");
                String firstSlideNum = reader.XmlReader.GetAttribute("firstSlideNum");
                String removePersonalInfoOnClose = reader.XmlReader.GetAttribute("removePersonalInfoOnClose");
                String rtl = reader.XmlReader.GetAttribute("rtl");
                String saveSubsetFonts = reader.XmlReader.GetAttribute("saveSubsetFonts");
                String serverZoom = reader.XmlReader.GetAttribute("serverZoom");
                String showSpecialPlsOnTitleSld = reader.XmlReader.GetAttribute("showSpecialPlsOnTitleSld");
                String strictFirstAndLastChars = reader.XmlReader.GetAttribute("strictFirstAndLastChars");

                if (autoCompressPictures != null && autoCompressPictures.Length > 0)
                {
                    this.autoCompressPictures = Independentsoft.Office.Util.ParseBoolean(autoCompressPictures);
                }

                if (bookmarkIdSeed != null && bookmarkIdSeed.Length > 0)
                {
                    // Int32.Parse throws FormatException on non-numeric text, which is not caught
                    // here. The finally block still disposes the buffer.
                    this.bookmarkIdSeed = Int32.Parse(bookmarkIdSeed);
                }

                if (compatLnSpc != null && compatLnSpc.Length > 0)
                {
                    this.compatibilityMode = Independentsoft.Office.Util.ParseBoolean(compatLnSpc);
                }

                if (embedTrueTypeFonts != null && embedTrueTypeFonts.Length > 0)
                {
                    this.embedTrueTypeFonts = Independentsoft.Office.Util.ParseBoolean(embedTrueTypeFonts);
                }

                if (firstSlideNum != null && firstSlideNum.Length > 0)
                {
                    this.firstSlideNumber = Int32.Parse(firstSlideNum);
                }

                if (removePersonalInfoOnClose != null && removePersonalInfoOnClose.Length > 0)
                {
                    this.removePersonalInformationOnSave = Independentsoft.Office.Util.ParseBoolean(removePersonalInfoOnClose);
                }

                if (rtl != null && rtl.Length > 0)
                {
                    this.rightToLeftViews = Independentsoft.Office.Util.ParseBoolean(rtl);
                }

                if (saveSubsetFonts != null && saveSubsetFonts.Length > 0)
                {
                    this.saveSubsetFonts = Independentsoft.Office.Util.ParseBoolean(saveSubsetFonts);
                }

                if (serverZoom != null && serverZoom.Length > 0)
                {
                    // Divides the attribute by 1000, so 50000 becomes 50.0. ToString multiplies by
                    // 1000 to write it back as 50000.
                    this.serverZoom = Double.Parse(serverZoom) / 1000.0d;
                }

                if (showSpecialPlsOnTitleSld != null && showSpecialPlsOnTitleSld.Length > 0)
                {
                    this.showHeaderAndFooterPlaceholdersOnTitles = Independentsoft.Office.Util.ParseBoolean(showSpecialPlsOnTitleSld);
                }

                if (strictFirstAndLastChars != null && strictFirstAndLastChars.Length > 0)
                {
                    this.strictFirstAndLastCharacters = Independentsoft.Office.Util.ParseBoolean(strictFirstAndLastChars);
                }

                // Each region checks local name, namespace and start-element state. A region that
                // has consumed its element uses continue, which skips the remaining checks and
                // goes to the outer loop's next Read.
                while (reader.XmlReader.Read())
                {
                    #region sldIdLst

                    if (reader.XmlReader.LocalName == "sldIdLst")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                // Walks the list's children until its end tag. For each sldId, the
                                // relationship ID from the namespaced id attribute and the plain
                                // id go into the parallel lists. An empty entry records null
                                // content and steps past with Read. An entry with children stores
                                // its inner XML; ReadInnerXml already advances the reader, so the
                                // loop continues without reading again.
                                while (true)
                                {
                                    if (reader.XmlReader.LocalName == "sldId")
                                    {
                                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                                        {
                                            if (reader.XmlReader.IsStartElement())
                                            {
                                                String idRef = reader.XmlReader.GetAttribute("id", StringTable.Get(24139));
                                                String id = reader.XmlReader.GetAttribute("id");

                                                slideRelationshipIds.Add(idRef);
                                                slideIds.Add(id);

                                                if (reader.XmlReader.IsEmptyElement)
                                                {
                                                    slideContents.Add(null);
                                                    reader.XmlReader.Read();
                                                }
                                                else
                                                {
                                                    slideContents.Add(reader.XmlReader.ReadInnerXml());
                                                }
                                                continue;
                                            }
                                        }
                                    }

                                    if (reader.XmlReader.LocalName == "sldIdLst")
                                    {
                                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                                        {
                                            // An empty list element ends the scan immediately.
                                            // Otherwise the loop stops on the list's end tag.
                                            if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    reader.XmlReader.Read();
                                }

                                continue;
                            }
                        }
                    }

                    #endregion

                    #region defaultTextStyle

                    if (reader.XmlReader.LocalName == "defaultTextStyle")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                // The style, size and album types each parse their element from
                                // the shared reader. continue then goes straight to the outer
                                // loop's next Read.
                                this.defaultTextStyle = new DefaultTextStyle(reader);

                                continue;
                            }
                        }
                    }

                    #endregion

                    #region notesSldSz

                    if (reader.XmlReader.LocalName == "notesSldSz")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                this.notesSlideSize = new NotesSlideSize(reader);

                                continue;
                            }
                        }
                    }

                    #endregion

                    #region sldSz

                    if (reader.XmlReader.LocalName == "sldSz")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                this.slideSize = new SlideSize(reader);

                                continue;
                            }
                        }
                    }

                    #endregion

                    #region photoAlbum

                    if (reader.XmlReader.LocalName == "photoAlbum")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                this.photoAlbum = new PhotoAlbum(reader);

                                continue;
                            }
                        }
                    }

                    #endregion

                    #region custShowLst

                    if (reader.XmlReader.LocalName == "custShowLst")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.P)
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                // The custom show list is kept as raw inner XML, which ToString
                                // writes back inside its element tags. An empty element leaves the
                                // field null.
                                if (!reader.XmlReader.IsEmptyElement)
                                {
                                    customShowList = reader.XmlReader.ReadInnerXml();
                                }
                            }
                        }
                    }

                    #endregion

                } //while

            } //try
            finally
            {
                // The buffer over the part's bytes is disposed even when parsing throws.
                if (input != null)
                {
                    input.Dispose();
                }
            }
        }

        /// <summary>
        /// The content elements of the slides' shape trees (the graphic objects of their frames,
        /// also inside groups), each followed by its own content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Slides are scanned in list order. A slide without common data or a shape tree adds
            // nothing, so a presentation without slides yields an empty list.
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (Slide slide in slides)
            {
                if (slide.CommonSlideData != null && slide.CommonSlideData.ShapeTree != null)
                {
                    AddContentElements(slide.CommonSlideData.ShapeTree, elements);
                }
            }

            return elements;
        }

        /// <summary>
        /// Recurses depth first through nested groups in element order. Groups themselves are not
        /// added, and graphic frames without a graphic object are skipped. Each graphic object is
        /// followed by whatever its own GetContentElements returns.
        /// </summary>
        private static void AddContentElements(Drawing.GroupShape group, IList<IContentElement> elements)
        {
            foreach (Drawing.IGroupElement element in group.Elements)
            {
                if (element is Drawing.GroupShape)
                {
                    AddContentElements((Drawing.GroupShape)element, elements);
                }
                else if (element is Drawing.GraphicFrame && ((Drawing.GraphicFrame)element).GraphicObject != null)
                {
                    IContentElement content = ((Drawing.GraphicFrame)element).GraphicObject;
                    elements.Add(content);

                    foreach (IContentElement child in content.GetContentElements())
                    {
                        elements.Add(child);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new Presentation, so the license check runs again. Settings are copied; the
        /// style, masters, sizes, album, slides and slide masters are cloned through their Clone
        /// methods. Byte arrays, the custom show XML, the extra content values and the extra
        /// relationship items are assigned by reference and shared with the original.
        /// </summary>
        public Presentation Clone()
        {
            Presentation clone = new Presentation();

            clone.IsTemplate = this.IsTemplate;
            clone.IsMacroEnabled = this.IsMacroEnabled;
            clone.AutoCompressPictures = this.AutoCompressPictures;
            clone.BookmarkIdSeed = this.BookmarkIdSeed;
            clone.CompatibilityMode = this.CompatibilityMode;
            clone.EmbedTrueTypeFonts = this.EmbedTrueTypeFonts;
            clone.FirstSlideNumber = this.FirstSlideNumber;
            clone.RemovePersonalInformationOnSave = this.RemovePersonalInformationOnSave;
            clone.RightToLeftViews = this.RightToLeftViews;
            clone.SaveSubsetFonts = this.SaveSubsetFonts;
            clone.ServerZoom = this.ServerZoom;
            clone.ShowHeaderAndFooterPlaceholdersOnTitles = this.ShowHeaderAndFooterPlaceholdersOnTitles;
            clone.StrictFirstAndLastCharacters = this.StrictFirstAndLastCharacters;

            if (this.defaultTextStyle != null)
            {
                clone.defaultTextStyle = this.defaultTextStyle.Clone();
            }
            
            if (this.handoutMaster != null)
            {
                clone.handoutMaster = this.handoutMaster.Clone();
            }
            
            if (this.notesMaster != null)
            {
                clone.notesMaster = this.notesMaster.Clone();
            }
            
            if (this.slideSize != null)
            {
                clone.slideSize = this.slideSize.Clone();
            }
            
            if (this.notesSlideSize != null)
            {
                clone.notesSlideSize = this.notesSlideSize.Clone();
            }
            
            if (this.photoAlbum != null)
            {
                clone.photoAlbum = this.photoAlbum.Clone();
            }

            foreach (Slide item in this.slides)
            {
                clone.slides.Add(item.Clone());
            }

            foreach (SlideMaster item in this.slideMasters)
            {
                clone.slideMasters.Add(item.Clone());
            }

            // A cloned slide points at the matching layout of the cloned masters, the one the
            // writer links it to.
            for (int slideIndex = 0; slideIndex < this.slides.Count; slideIndex++)
            {
                for (int masterIndex = 0; masterIndex < this.slideMasters.Count; masterIndex++)
                {
                    // Suppose a slide uses the third layout of the second master: at masterIndex
                    // 1, IndexOf returns 2, so the cloned slide takes the third layout of the
                    // cloned second master. A slide whose layout is under no master keeps the
                    // layout Slide.Clone gave it.
                    int layoutIndex = this.slideMasters[masterIndex].Layouts.IndexOf(this.slides[slideIndex].Layout);

                    if (layoutIndex >= 0)
                    {
                        clone.slides[slideIndex].Layout = clone.slideMasters[masterIndex].Layouts[layoutIndex];
                    }
                }
            }

            // View and presentation properties are cloned. The two extra parts, the thumbnail and
            // the custom show list are shared references.
            clone.viewProperties = this.viewProperties.Clone();
            clone.presentationProperties = this.presentationProperties.Clone();
            clone.firstExtraPart = this.firstExtraPart;
            clone.customShowList = this.customShowList;
            clone.thumbnail = this.thumbnail;
            clone.thumbnailPath = this.thumbnailPath;
            clone.secondExtraPart = this.secondExtraPart;

            foreach (KeyValuePair<string, byte[]> item in this.extraContent)
            {
                clone.extraContent[item.Key] = item.Value;
            }

            foreach (RelationshipItem item in this.extraRelationships)
            {
                clone.extraRelationships.Add(item);
            }
         
            return clone;
        }
        
        /// <summary>
        /// Builds the main part's XML as a string. Numeric settings are written only above their -1
        /// sentinel (serverZoom at 0 or more), and flags only when true. Child elements follow in a
        /// fixed order: masters, notes master, handout master, slides, slide size, notes size,
        /// photo album, default text style and custom shows.
        /// </summary>
        public override string ToString()
        {
            String value = "";

            if (serverZoom >= 0)
            {
                // A serverZoom of 0.5 becomes 500. The cast to int drops any fraction of the
                // product.
                int zoom = (int)(serverZoom * 1000d);
                value = value + StringTable.Get(159001) + zoom.ToString() + StringTable.Get(24950);
            }

            if (firstSlideNumber > -1)
            {
                value = value + StringTable.Get(158443) + firstSlideNumber.ToString() + StringTable.Get(24950);
            }

            if (showHeaderAndFooterPlaceholdersOnTitles)
            {
                value += StringTable.Get(158458);
            }

            if (rightToLeftViews)
            {
                value += StringTable.Get(158404);
            }

            if (removePersonalInformationOnSave)
            {
                value += StringTable.Get(158419);
            }

            if (compatibilityMode)
            {
                value += StringTable.Get(158397);
            }

            if (strictFirstAndLastCharacters)
            {
                value += StringTable.Get(158349);
            }

            if (embedTrueTypeFonts)
            {
                value += StringTable.Get(158312);
            }

            if (saveSubsetFonts)
            {
                value += StringTable.Get(158320);
            }

            if (autoCompressPictures)
            {
                value += StringTable.Get(123337);
            }

            if (bookmarkIdSeed > -1)
            {
                value = value + StringTable.Get(158299) + bookmarkIdSeed.ToString() + StringTable.Get(24950);
            }

            // The output starts with a header string, followed by the root element's opening tag
            // carrying the attribute text built above.
            String content = StringTable.Get(27692);
            content = content + StringTable.Get(158249) + value + StringTable.Get(32431);

            if (slideMasters.Count > 0)
            {
                content += StringTable.Get(158464);

                for (int index = 0; index < slideMasters.Count; index++)
                {
                    String relId = StringTable.Get(24891) + slideMasters[index].GetHashCode().ToString();

                    // Master IDs start at 2147483648; the long literal keeps the sum from
                    // overflowing int. The first master gets 2147483648 and the second 2147483649.
                    // The relationship ID uses the master's hash code, matching the ID Write gives
                    // its relationship.
                    content = content + StringTable.Get(158485) + (2147483648L + index).ToString() + StringTable.Get(123498) + relId + StringTable.Get(46344);
                }

                content += StringTable.Get(157945);
            }

            if (notesMaster != null)
            {
                content += StringTable.Get(157901);
                String notesMasterId = StringTable.Get(24891) + notesMaster.GetHashCode().ToString();
                content = content + StringTable.Get(157904) + notesMasterId + StringTable.Get(46344);
                content += StringTable.Get(157880);
            }

            if (handoutMaster != null)
            {
                content += StringTable.Get(157826);
                String handoutMasterId = StringTable.Get(24891) + handoutMaster.GetHashCode().ToString();
                content = content + StringTable.Get(157803) + handoutMasterId + StringTable.Get(46344);
                content += StringTable.Get(157809);
            }

            if (slides.Count > 0)
            {
                content += StringTable.Get(157785);

                for (int index = 0; index < slides.Count; index++)
                {
                    String relId = StringTable.Get(24891) + slides[index].GetHashCode().ToString();
                    String slideId = slides[index].SlideId;

                    // A slide without a kept ID is numbered by position starting at 256; the third
                    // slide, at index 2, gets 258.
                    if (slideId == null || slideId.Length == 0)
                    {
                        slideId = (256 + index).ToString();
                    }

                    // Child XML kept from the original sldId entry is placed back inside the
                    // element. Otherwise the entry is written as a closed empty element.
                    if (slides[index].InnerXml != null)
                    {
                        content = content + StringTable.Get(157780) + slideId + StringTable.Get(123498) + relId + StringTable.Get(25688) + slides[index].InnerXml + StringTable.Get(157734);
                    }
                    else
                    {
                        content = content + StringTable.Get(157780) + slideId + StringTable.Get(123498) + relId + StringTable.Get(46344);
                    }
                }

                content += StringTable.Get(157747);
            }

            if (slideSize != null)
            {
                content = content + slideSize.ToString();
            }

            if (notesSlideSize != null)
            {
                content = content + notesSlideSize.ToString();
            }

            if (photoAlbum != null)
            {
                content = content + photoAlbum.ToString();
            }

            if (defaultTextStyle != null)
            {
                content = content + defaultTextStyle.ToString();
            }

            if (customShowList != null)
            {
                content = content + StringTable.Get(100035) + customShowList + StringTable.Get(100056);
            }

            content += StringTable.Get(157709);

            return content;
        }
     
        /// <summary>
        /// Concatenates five table strings into one theme document. Write uses it for any slide
        /// master that has no Theme.
        /// </summary>
        private String GetDefaultTheme()
        {
            String first = StringTable.Get(157715);
            String second = StringTable.Get(156720);
            String third = StringTable.Get(163839);
            String fourth = StringTable.Get(161986);
            String fifth = StringTable.Get(160392);

            return first + second + third + fourth + fifth;
        }     

        /// <summary>
        /// After Open, holds the main part's relationships used to resolve every target. Write
        /// replaces it with a new set on each call.
        /// </summary>
        private Relationship presentationRelationships;
        private string mainDocumentName;
        private bool isTemplate;
        private bool isMacroEnabled;
        private bool autoCompressPictures;
        /// <summary>
        /// bookmarkIdSeed, firstSlideNumber and serverZoom use -1 to mean unset. ToString writes
        /// each attribute only when its value is past that sentinel.
        /// </summary>
        private int bookmarkIdSeed = -1;
        private bool compatibilityMode;
        private bool embedTrueTypeFonts;
        private int firstSlideNumber = -1;
        private bool removePersonalInformationOnSave;
        private bool rightToLeftViews;
        private bool saveSubsetFonts;
        private double serverZoom = -1;
        private bool showHeaderAndFooterPlaceholdersOnTitles;
        private bool strictFirstAndLastCharacters;
        private DefaultTextStyle defaultTextStyle;
        private HandoutMaster handoutMaster;
        private NotesMaster notesMaster;
        private SlideSize slideSize;
        private NotesSlideSize notesSlideSize;
        private byte[] firstExtraPart;
        private string customShowList;
        private byte[] thumbnail;
        private string thumbnailPath;
        private byte[] secondExtraPart;
        /// <summary>
        /// Package path to raw bytes for parts carried through unchanged. ReadParts fills it, Write
        /// emits it verbatim, and Clone copies its entries.
        /// </summary>
        private IDictionary<String, Byte[]> extraContent = new Dictionary<String, Byte[]>();
        private IList<RelationshipItem> extraRelationships = new List<RelationshipItem>();
        private PhotoAlbum photoAlbum;
        private IList<Slide> slides = new List<Slide>();
        private IList<SlideMaster> slideMasters = new List<SlideMaster>();
        /// <summary>
        /// Both start as default objects, so a new document still writes these parts and the
        /// properties getters below have an object to read from.
        /// </summary>
        private ViewProperties viewProperties = new ViewProperties();
        private PresentationPropertiesPart presentationProperties = new PresentationPropertiesPart();
        /// <summary>
        /// Three parallel lists filled from the slide ID list in ReadMainDocument: entry i of each
        /// belongs to the i-th slide. Only ReadParts reads them.
        /// </summary>
        private IList<String> slideRelationshipIds = new List<String>();
        private IList<String> slideIds = new List<String>();
        private IList<String> slideContents = new List<String>();

        /// <summary>
        /// Gets or sets the value that determines whether this presentation will be treated as a template.
        /// </summary>
        public bool IsTemplate
        {
            get { return isTemplate; }
            set { isTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the value that determines whether the presentation contains macros.
        /// </summary>
        public bool IsMacroEnabled
        {
            get { return isMacroEnabled; }
            set { isMacroEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the value that determines whether pictures will be compressed by default when inserted into this presentation.
        /// </summary>
        public bool AutoCompressPictures
        {
            get { return autoCompressPictures; }
            set { autoCompressPictures = value; }
        }

        /// <summary>
        /// Gets or sets the The next available bookmark identifier which is used for comments, move operations, etc.
        /// </summary>
        public int BookmarkIdSeed
        {
            // The default of -1 leaves this attribute out of the written main part.
            get { return bookmarkIdSeed; }
            set { bookmarkIdSeed = value; }
        }

        /// <summary>
        /// Gets or sets the value tha determines whether the document is going to be opened in compatibility mode. Whenever a document is opened in compatibility mode, certain table cell and paragraph spacing differences are replicated as in previous versions of PowerPoint.
        /// </summary>
        public bool CompatibilityMode
        {
            get { return compatibilityMode; }
            set { compatibilityMode = value; }
        }

        /// <summary>
        /// Gets or sets the value that determines whether fonts are embedded in this presentation.
        /// </summary>
        public bool EmbedTrueTypeFonts
        {
            get { return embedTrueTypeFonts; }
            set { embedTrueTypeFonts = value; }
        }

        /// <summary>
        /// Gets or sets the value that specifies the number used for the first slide in the presentation. If this element is not included, PowerPoint 2007 uses the same default value as PowerPoint 2003, 1.
        /// </summary>
        public int FirstSlideNumber
        {
            get { return firstSlideNumber; }
            set { firstSlideNumber = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether data intended to reveal personal information about users is removed from the presentation when it is saved.
        /// </summary>
        /// <remarks>
        /// If this element is omitted, PowerPoint 2007 uses the same default value as PowerPoint 2003, false. Data removed by this setting is listed in [Note: the DocProps part, §7.1.11 explains this part of the DrawingML Package Format. end note].
        /// </remarks>
        public bool RemovePersonalInformationOnSave
        {
            get { return removePersonalInformationOnSave; }
            set { removePersonalInformationOnSave = value; }
        }

        /// <summary>
        /// Gets or sets the value that specifies whether the presentation will have slides and contents oriented from right to left by default; that is, whether the presentation views from the right edge of the screen leftward, instead of from the left edge of the screen rightward.
        /// </summary>
        /// <remarks>
        /// If this element is omitted, PowerPoint 2007 uses the same default value as PowerPoint 2003, false.
        /// </remarks>
        public bool RightToLeftViews
        {
            get { return rightToLeftViews; }
            set { rightToLeftViews = value; }
        }

        /// <summary>
        /// Gets or sets the value that determines whether font subsets will be embedded when saving this presentation.
        /// </summary>
        /// <remarks>
        /// If embedTrueTypeFonts is omitted or its value is false, then this attribute does not have any effect. If embedTrueTypeFonts is true and saveSubsetFonts is omitted, then PowerPoint 2007 uses the same default value as PowerPoint 2003, false.
        /// </remarks>
        public bool SaveSubsetFonts
        {
            get { return saveSubsetFonts; }
            set { saveSubsetFonts = value; }
        }

        /// <summary>
        /// Gets or sets the value that specifies the display zoom percentage that will be used when this presentation is opened.
        /// </summary>
        /// <remarks>
        /// If this element is omitted, PowerPoint 2007 uses the same default value as PowerPoint 2003, 2/3.
        /// </remarks>
        public double ServerZoom
        {
            // Holds the parsed attribute divided by 1000. -1 means unset; any value of 0 or more
            // is written back multiplied by 1000 and truncated.
            get { return serverZoom; }
            set { serverZoom = value; }
        }

        /// <summary>
        /// Specifies whether header and footer placeholders that are present inside the title slide will be displayed.
        /// </summary>
        public bool ShowHeaderAndFooterPlaceholdersOnTitles
        {
            get { return showHeaderAndFooterPlaceholdersOnTitles; }
            set { showHeaderAndFooterPlaceholdersOnTitles = value; }
        }

        /// <summary>
        /// Gets or sets the value that determines whether when editing East Asian text, latin text and Complex script text, East Asian first and last characters are considered, along with followinf and leading East Asian word wrapping rules.
        /// </summary>
        public bool StrictFirstAndLastCharacters
        {
            get { return strictFirstAndLastCharacters; }
            set { strictFirstAndLastCharacters = value; }
        }

        /// <summary>
        /// Gets or sets the Default Text Style. If element omitted, then default styles will be used.
        /// </summary>
        public DefaultTextStyle DefaultTextStyle
        {
            get { return this.defaultTextStyle; }
            set { this.defaultTextStyle = value; }
        }
       
        /// <summary>
        /// Gets or sets the The Handout Master. The Handout Master element contains the color, font, background color, and print layout of handouts which are the printed pages of the presentation.
        /// </summary>
        public HandoutMaster HandoutMaster
        {
            get { return this.handoutMaster; }
            set { this.handoutMaster = value; }
        }
        

        /// <summary>
        /// Gets or sets the Notes Master. The Notes Master element contains the colors, graphics and placeholder positions for the notes pages of a presentation. 
        /// </summary>
        public NotesMaster NotesMaster
        {         
            get { return this.notesMaster; }
            set { this.notesMaster = value; }
        }

        /// <summary>
        /// Gets or sets the Presentation Slide Size. This element specifies the size and orientation of slides for this presentation. This element contains a Slide Size Type which specifies what standard size a slide of this presentation is, as well as shallow copies of the desired size differences from the standard.
        /// </summary>
        public SlideSize SlideSize
        {
            get { return this.slideSize; }
            set { this.slideSize = value; }
        }

        /// <summary>
        /// Gets or sets the Slides Notes Slide Size. This element specifies the size of the notes slides (the notes master and notes slides are based on this size). The notes slide size may differ from the slide size. The notes slide size element contains two attributes: the cx and cy attributes of this element define the width and height of the notes slides of this presentation.
        /// </summary>
        public NotesSlideSize NotesSlideSize
        {
            get { return this.notesSlideSize; }
            set { this.notesSlideSize = value; }
        }

        /// <summary>
        /// Gets or sets the Presentation Photo Album. 
        /// </summary>
        public PhotoAlbum PhotoAlbum
        {
            get { return this.photoAlbum; }
            set { this.photoAlbum = value; }
        }

        /// <summary>
        /// Gets all Slides contained in the main presentation.
        /// </summary>
        public IList<Slide> Slides
        {
            // Returns the live list, and Write emits slides in its order. A slide gets a layout
            // relationship only if its Layout is the very object held in some master's Layouts.
            get { return this.slides; }
        }

        /// <summary>
        /// Gets all Slide Master Slides contained in the presentation file.
        /// </summary>
        public IList<SlideMaster> SlideMasters
        {
            // Returns the live list. Its order sets master part numbers in Write and master IDs in
            // ToString.
            get { return this.slideMasters; }
        }

        /// <summary>
        /// Gets the View Properties.
        /// </summary>
        public ViewProperties ViewProperties
        {
            get { return this.viewProperties; }
        }

        /// <summary>
        /// Gets the HTML Publishing Properties.
        /// </summary>
        public HtmlPublishingProperties HtmlPublishingProperties
        {
            // These getters read through presentationProperties, which ReadParts may replace with
            // the parsed part. The objects returned belong to whichever instance is current at the
            // time of the call.
            get { return this.presentationProperties.HtmlPublishing; }
        }

        /// <summary>
        /// Gets the Web Visual Properties.
        /// </summary>
        public WebProperties WebProperties
        {
            get { return this.presentationProperties.Web; }
        }

        /// <summary>
        /// Gets the Printing Properties.
        /// </summary>
        public PrintingProperties PrintingProperties
        {
            get { return this.presentationProperties.Printing; }
        }

        /// <summary>
        /// Gets the Slide Show Properties.
        /// </summary>
        public ShowProperties ShowProperties
        {
            get { return this.presentationProperties.Show; }
        }

        /// <summary>
        /// Gets or sets the Most Recent Used Colors.
        /// </summary>
        public MostRecentUsedColors MostRecentUsedColors
        {
            get { return this.presentationProperties.RecentColors; }
            set { this.presentationProperties.RecentColors = value; }
        }       
    }
}
