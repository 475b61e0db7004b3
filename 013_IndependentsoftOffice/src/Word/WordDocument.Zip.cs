/*
 * Writes the whole Word document as a ZIP package onto a caller-supplied stream and returns the
 * finished writer. Zip first resets per-save state held in instance fields: the writer, the
 * content-type table, the relationship sets and writtenContentTypeSet. It then serializes the main
 * document, followed by each optional part in a fixed order, and writes the two relationship files
 * and the content-type table last. Each part is produced by its ToString (or ToXml) and stored
 * with WritePart. The SharedObjects collections are read and cleared between parts, so entries
 * read for one part's relationships file are gone before the next part starts. The whole save runs
 * under a lock on the document, so two Zip calls on the same instance run one at a time.
 */
namespace Independentsoft.Office.Word
{
    using System;
    using System.IO;
    using System.Threading;
    using Independentsoft.Office.Word.MailMerge;
    using Independentsoft.Office.Word.HeaderFooter;
    using Independentsoft.Office.Charts;
    using Independentsoft.Office.Diagrams;
    /**<summary>
 Represents a Word document.
 </summary>*/
    public partial class WordDocument:OfficeDocument
    {
        /// <summary>
        /// Builds the package on stream b and returns the ZipWriter created for this call, which is
        /// also kept in the writer field. Every part this method adds gets a relationship in either
        /// documentRelationships or customRelationships, or in a part's own relationship set. Each
        /// part also gets an override or default entry in contentTypeTable.
        /// </summary>
        private ZipWriter Zip(Stream b)
        {
            // Both references come from SharedOfficeDocument.GetInstance and point at this
            // document for the length of the save. They are set back to null just before the
            // writer is finished.
            SharedOfficeDocument saveContext = SharedOfficeDocument.GetInstance();
            SharedOfficeDocument infosBuilder = SharedOfficeDocument.GetInstance();
            saveContext.OfficeDocument = this;
            infosBuilder.OfficeDocument = this;
            // Records whether Monitor.Enter actually acquired the lock, so the finally block
            // releases only a lock this call holds.
            bool lockTaken = false;
            try
            {
                // Locking on this makes concurrent Zip calls on one document run one at a time.
                // This matters because writer, contentTypeTable, documentRelationships,
                // customRelationships and writtenContentTypeSet are instance fields that each save
                // overwrites.
                System.Threading.Monitor.Enter(this,ref lockTaken);
                writer = new ZipWriter(b);
                // Cleared so that nothing recorded during an earlier save of this document carries
                // into the new package.
                writtenContentTypeSet.Clear();
                // Compression level 5 is set on the new writer before any part is written through
                // it.
                writer.SetLevel(5);
                // A fresh content-type table and package-level relationship set are built for each
                // save. documentRelationships receives the main-document and property-part
                // relationships. customRelationships, reset below, receives the main document's
                // own relationships.
                contentTypeTable = new ContentTypeTable();
                documentRelationships = new Relationship();
                // Twelve fixed default content types are keyed by strings from StringHelper.vtr.
                // The image and custom-file loops near the end add a default only when its key is
                // not yet present, so these fixed entries always win over derived ones.
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61356),StringHelper.vtr(61344));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61360),StringHelper.vtr(61364));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61337),StringHelper.vtr(61341));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61284),StringHelper.vtr(61311));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61245),StringHelper.vtr(61233));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61203),StringHelper.vtr(25096));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(61206),StringHelper.vtr(60648));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(60587),StringHelper.vtr(60591));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(60592),StringHelper.vtr(60596));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(60560),StringHelper.vtr(60520));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(60529),StringHelper.vtr(60533));
                contentTypeTable.DefaultContentTypes.Add(StringHelper.vtr(60476),StringHelper.vtr(60464));
                // The relationship set from before this save has to be captured before
                // customRelationships is replaced, because CarryOverRelationships below receives
                // both the old and the new set.
                Relationship previousRelationships = customRelationships;
                customRelationships = new Relationship();
                // Package-level relationship to the main document part. Its target is the same
                // StringHelper.vtr(2868) string that WritePart uses as the part path two lines
                // below.
                RelationshipItem documentRelationship = new RelationshipItem(StringHelper.vtr(60920),StringHelper.vtr(2868));
                documentRelationships.Items.Add(documentRelationship);
                // Creates the shared collections that the rest of the method reads after each
                // serializing call: Hyperlinks, Images, Charts, Diagrams, Headers, Footers, Fonts,
                // EmbeddedOleObjects and the others. SharedObjects.Dispose at the end releases
                // them.
                SharedObjects parts = SharedObjects.Create();
                // The main document is serialized first. Every collection on parts that is read
                // later is consumed only after this call, so it must stay ahead of all the blocks
                // below.
                string documentXml = ToString();
                WritePart(StringHelper.vtr(2868),documentXml);
                // Receives the old relationship set, the new one, the XML just written and
                // mainDocumentFolderName. Headers and footers call the same method further down
                // with their own relationship sets and a different folder string.
                CarryOverRelationships(previousRelationships, customRelationships, documentXml, mainDocumentFolderName);
                // Hyperlink relationships present after the main document was serialized are moved
                // into the main document's set. Clearing the list afterwards keeps them out of the
                // header and footer relationship files built later.
                for(int index = 0; index < parts.Hyperlinks.Count; index++)
                {
                    RelationshipItem relationship = parts.Hyperlinks[index];
                    customRelationships.Items.Add(relationship);
                }
                parts.Hyperlinks.Clear();
                // The main document's content type depends on two flags. With both false, the
                // default from vtr(2604) stays. Only isHtmlPackage gives vtr(3059), only
                // isWebextensionsPackage gives vtr(2946), and both true give vtr(2891).
                string documentContentType = StringHelper.vtr(2604);
                if((isHtmlPackage == true) && (isWebextensionsPackage == false))
                {
                    documentContentType = StringHelper.vtr(3059);
                }
                else if((isHtmlPackage == false) && (isWebextensionsPackage == true))
                {
                    documentContentType = StringHelper.vtr(2946);
                }
                else if((isHtmlPackage == true) && (isWebextensionsPackage == true))
                {
                    documentContentType = StringHelper.vtr(2891);
                }
                // This override key is a fixed string, not the vtr(27454) prefix plus a path as
                // most overrides below use.
                contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(60813),documentContentType);
                // Each optional main-document part follows one pattern. A relationship in
                // customRelationships targets the bare part name, WritePart stores the part at the
                // vtr(60783) folder plus that name, and the override key is vtr(27454) plus the
                // full path.
                if(styleDefinitions != null)
                {
                    string stylesName = StringHelper.vtr(60818);
                    string stylesPath = StringHelper.vtr(60783) + stylesName;
                    RelationshipItem stylesRelationship = new RelationshipItem(StringHelper.vtr(2120),stylesName);
                    customRelationships.Items.Add(stylesRelationship);
                    WritePart(stylesPath,styleDefinitions.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + stylesPath,StringHelper.vtr(60769));
                }
                // vba is handed straight to WritePart with no ToString call. Its override uses a
                // fixed key rather than the prefix-plus-path form.
                if(vba != null)
                {
                    string binaryPartName = StringHelper.vtr(60735);
                    string binaryPartPath = StringHelper.vtr(60783) + binaryPartName;
                    RelationshipItem binaryPartRelationship = new RelationshipItem(StringHelper.vtr(2053),binaryPartName);
                    customRelationships.Items.Add(binaryPartRelationship);
                    WritePart(binaryPartPath,vba);
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(60680),StringHelper.vtr(60702));
                }
                if(numberingDefinitions != null)
                {
                    string numberingName = StringHelper.vtr(60146);
                    string numberingPath = StringHelper.vtr(60783) + numberingName;
                    RelationshipItem numberingRelationship = new RelationshipItem(StringHelper.vtr(2523),numberingName);
                    customRelationships.Items.Add(numberingRelationship);
                    // The flag is raised only while the numbering definitions are serialized, and
                    // HeaderFooterImages is cleared once its keys are copied. This way the
                    // numbering relationships file holds only entries present after this one call.
                    parts.IsHeaderFooterImage = true;
                    WritePart(numberingPath,numberingDefinitions.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + numberingPath,StringHelper.vtr(60108));
                    // This set is separate from customRelationships. It belongs to the numbering
                    // part alone and is written under the vtr(60063) folder with the part name and
                    // the vtr(32362) suffix.
                    Relationship numberingRelationships = new Relationship();
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        numberingRelationships.Items.Add(relationship);
                    }
                    // A part-level relationships file is written only when at least one entry
                    // exists. An empty set produces no file.
                    if(numberingRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(60063) + numberingName + StringHelper.vtr(32362),numberingRelationships.ToString());
                    }
                    parts.IsHeaderFooterImage = false;
                    parts.HeaderFooterImages.Clear();
                }
                // A fonts part is written only when the table holds at least one font. A null or
                // empty table adds no part, relationship or override.
                if(fonts != null && fonts.Fonts.Count > 0)
                {
                    string fontsName = StringHelper.vtr(60011);
                    string fontsPath = StringHelper.vtr(60783) + fontsName;
                    RelationshipItem fontsRelationship = new RelationshipItem(StringHelper.vtr(2453),fontsName);
                    customRelationships.Items.Add(fontsRelationship);
                    WritePart(fontsPath,fonts.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + fontsPath,StringHelper.vtr(60005));
                    Relationship fontRelationships = new Relationship();
                    // Every entry in parts.Fonts is written twice over: as its own part at the
                    // folder prefix plus the relationship Target, and as a line in the fonts
                    // relationships file.
                    foreach(RelationshipItem relationship in parts.Fonts.Keys)
                    {
                        WritePart(StringHelper.vtr(60783) + relationship.Target,parts.Fonts[relationship]);
                        fontRelationships.Items.Add(relationship);
                    }
                    if(fontRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(60063) + fontsName + StringHelper.vtr(32362),fontRelationships.ToString());
                    }
                }
                // settings must be non-null here because it is serialized before any check. The
                // part, its relationship and its override are added only when Settings.IsEmpty
                // reports the XML as non-empty.
                string settingsXml = settings.ToString();
                if(Independentsoft.Office.Word.Settings.IsEmpty(settingsXml) == false)
                {
                    string settingsName = StringHelper.vtr(59952);
                    string settingsPath = StringHelper.vtr(60783) + settingsName;
                    RelationshipItem settingsRelationship = new RelationshipItem(StringHelper.vtr(2343),settingsName);
                    customRelationships.Items.Add(settingsRelationship);
                    WritePart(settingsPath,settingsXml);
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + settingsPath,StringHelper.vtr(59907));
                    Relationship settingsRelationships = new Relationship();
                    // Mail-merge relationships are attached to the settings part, not the main
                    // document. The recipients data part is written only when both its
                    // relationship item and its Recipients object are present.
                    if(settings.MailMergeSettings != null)
                    {
                        if(parts.RecipientsRelationshipItem != null && parts.Recipients != null)
                        {
                            // Both values are stored on parts under a general type and cast back
                            // here, so they must be a RelationshipItem and a MailMerge.Recipients
                            // respectively.
                            RelationshipItem dataSourceRelationship = (RelationshipItem)parts.RecipientsRelationshipItem;
                            Independentsoft.Office.Word.MailMerge.Recipients recipients = (Independentsoft.Office.Word.MailMerge.Recipients)parts.Recipients;
                            contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(60383),StringHelper.vtr(60327));
                            WritePart(StringHelper.vtr(60308),recipients.ToString());
                            settingsRelationships.Items.Add(dataSourceRelationship);
                        }
                        // The source relationship and the data-source-path relationship are each
                        // added on their own whenever set, independent of whether recipients were
                        // written.
                        if(parts.SourceRelationshipItem != null)
                        {
                            RelationshipItem relationship = (RelationshipItem)parts.SourceRelationshipItem;
                            settingsRelationships.Items.Add(relationship);
                        }
                        if(parts.DataSourceFilePathRelationshipItem != null)
                        {
                            RelationshipItem relationship = (RelationshipItem)parts.DataSourceFilePathRelationshipItem;
                            settingsRelationships.Items.Add(relationship);
                        }
                    }
                    // When settings has an attached template, the relationship stored in
                    // parts.AttachedTemplateRelationshipItem is added. The settings relationships
                    // file is written only if at least one of the four sources above contributed
                    // an entry.
                    if(settings.AttachedTemplate != null)
                    {
                        RelationshipItem templateRelationship = (RelationshipItem)parts.AttachedTemplateRelationshipItem;
                        settingsRelationships.Items.Add(templateRelationship);
                    }
                    if(settingsRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(60285),settingsRelationships.ToString());
                    }
                }
                // Same rule as settings: webSettings must be non-null. The part exists only when
                // WebSettings.IsEmptyOfXml says the XML carries content.
                string webSettingsXml = webSettings.ToString();
                if(Independentsoft.Office.Word.WebSettings.IsEmptyOfXml(webSettingsXml) == false)
                {
                    string webSettingsName = StringHelper.vtr(60248);
                    string webSettingsPath = StringHelper.vtr(60783) + webSettingsName;
                    RelationshipItem webSettingsRelationship = new RelationshipItem(StringHelper.vtr(1778),webSettingsName);
                    customRelationships.Items.Add(webSettingsRelationship);
                    WritePart(webSettingsPath,webSettingsXml);
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + webSettingsPath,StringHelper.vtr(60200));
                }
                // Footers are numbered by enumeration order starting at 1. For example, three
                // registered footers give names built from indices 1, 2 and 3. The dictionary key
                // becomes the relationship ID, so the ID matches the key under which the footer
                // was registered.
                if(parts.Footers.Count > 0)
                {
                    int footerIndex = 1;
                    foreach(string footerKey in parts.Footers.Keys)
                    {
                        string footerName = StringHelper.vtr(59641) + footerIndex.ToString() + StringHelper.vtr(59634);
                        RelationshipItem footerRelationship = new RelationshipItem(StringHelper.vtr(2278),footerName);
                        footerRelationship.Target = footerName;
                        footerRelationship.ID = footerKey;
                        customRelationships.Items.Add(footerRelationship);
                        string footerPath = StringHelper.vtr(60783) + footerName;
                        // Both flags are raised only while this footer is serialized. The images
                        // and embedded objects read below therefore come from the entries present
                        // after this footer's ToString call.
                        parts.IsHeaderFooterImage = true;
                        parts.IsHeaderFooterEmbeddedOleObject = true;
                        string footerXml = parts.Footers[footerKey].ToString();
                        WritePart(footerPath,footerXml);
                        Relationship footerRelationships = new Relationship();
                        // Hyperlinks gathered during the footer's serialization go into the
                        // footer's own set and are then cleared, so the next footer or header
                        // starts with an empty list.
                        for(int index = 0;index < parts.Hyperlinks.Count;index++)
                        {
                            RelationshipItem relationship = parts.Hyperlinks[index];
                            footerRelationships.Items.Add(relationship);
                        }
                        parts.Hyperlinks.Clear();
                        foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                        {
                            footerRelationships.Items.Add(relationship);
                        }
                        foreach(RelationshipItem relationship in parts.HeaderFooterEmbeddedOleObjects.Keys)
                        {
                            footerRelationships.Items.Add(relationship);
                        }
                        // Only an actual HeaderFooter.Footer has its SaveOptions passed to
                        // CarryOverRelationships, together with this footer's relationship set,
                        // its XML and the vtr(59637) string. Any other object in parts.Footers
                        // skips that step.
                        Independentsoft.Office.Word.HeaderFooter.Footer footer = parts.Footers[footerKey] as Independentsoft.Office.Word.HeaderFooter.Footer;
                        if(footer != null)
                        {
                            CarryOverRelationships(footer.SaveOptions,footerRelationships,footerXml,StringHelper.vtr(59637));
                        }
                        if(footerRelationships.Items.Count > 0)
                        {
                            WritePart(StringHelper.vtr(60063) + footerName + StringHelper.vtr(32362),footerRelationships.ToString());
                        }
                        // Lowering both flags and clearing both collections resets the shared
                        // state before the next footer, so one footer's images and objects do not
                        // reach another footer's relationships file.
                        parts.IsHeaderFooterImage = false;
                        parts.IsHeaderFooterEmbeddedOleObject = false;
                        parts.HeaderFooterImages.Clear();
                        parts.HeaderFooterEmbeddedOleObjects.Clear();
                        // The override is added after the relationships file, keyed by vtr(27454)
                        // plus the footer path and using the footer content type.
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + footerPath,StringHelper.vtr(59592));
                        footerIndex++;
                    }
                }
                // Headers follow the footer procedure, with their own index restarting at 1 and a
                // different name prefix. For a HeaderFooter.Header, its Wordprocessing member is
                // what goes to CarryOverRelationships.
                if(parts.Headers.Count > 0)
                {
                    int headerIndex = 1;
                    foreach(string headerKey in parts.Headers.Keys)
                    {
                        // Header and footer names share the vtr(59634) suffix but use different
                        // prefixes, so header 1 and footer 1 get distinct part names.
                        string headerName = StringHelper.vtr(59526) + headerIndex.ToString() + StringHelper.vtr(59634);
                        RelationshipItem headerRelationship = new RelationshipItem(StringHelper.vtr(2227),headerName);
                        headerRelationship.Target = headerName;
                        headerRelationship.ID = headerKey;
                        customRelationships.Items.Add(headerRelationship);
                        string headerPath = StringHelper.vtr(60783) + headerName;
                        parts.IsHeaderFooterImage = true;
                        parts.IsHeaderFooterEmbeddedOleObject = true;
                        string headerXml = parts.Headers[headerKey].ToString();
                        WritePart(headerPath,headerXml);
                        Relationship headerRelationships = new Relationship();
                        for(int index = 0;index < parts.Hyperlinks.Count;index++)
                        {
                            RelationshipItem relationship = parts.Hyperlinks[index];
                            headerRelationships.Items.Add(relationship);
                        }
                        parts.Hyperlinks.Clear();
                        foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                        {
                            headerRelationships.Items.Add(relationship);
                        }
                        foreach(RelationshipItem relationship in parts.HeaderFooterEmbeddedOleObjects.Keys)
                        {
                            headerRelationships.Items.Add(relationship);
                        }
                        Independentsoft.Office.Word.HeaderFooter.Header header = parts.Headers[headerKey] as Independentsoft.Office.Word.HeaderFooter.Header;
                        if(header != null)
                        {
                            CarryOverRelationships(header.Wordprocessing,headerRelationships,headerXml,StringHelper.vtr(59637));
                        }
                        if(headerRelationships.Items.Count > 0)
                        {
                            WritePart(StringHelper.vtr(60063) + headerName + StringHelper.vtr(32362),headerRelationships.ToString());
                        }
                        parts.IsHeaderFooterImage = false;
                        parts.IsHeaderFooterEmbeddedOleObject = false;
                        parts.HeaderFooterImages.Clear();
                        parts.HeaderFooterEmbeddedOleObjects.Clear();
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + headerPath,StringHelper.vtr(59551));
                        headerIndex++;
                    }
                }
                // Emptying both collections after the main document's headers and footers are
                // written means the glossary loops below see only entries added after this point.
                parts.Footers.Clear();
                parts.Headers.Clear();
                // Footnotes, endnotes and comments are added only when their collections are
                // non-empty. A null object or an empty collection writes nothing and adds no
                // relationship.
                if(footnotes != null && footnotes.Footnotes.Count > 0)
                {
                    string footnotesName = StringHelper.vtr(59477);
                    string footnotesPath = StringHelper.vtr(60783) + footnotesName;
                    RelationshipItem footnotesRelationship = new RelationshipItem(StringHelper.vtr(1666),footnotesName);
                    customRelationships.Items.Add(footnotesRelationship);
                    WritePart(footnotesPath,footnotes.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + footnotesPath,StringHelper.vtr(59431));
                }
                if(endnotes != null && endnotes.Endnotes.Count > 0)
                {
                    string endnotesName = StringHelper.vtr(59890);
                    string endnotesPath = StringHelper.vtr(60783) + endnotesName;
                    RelationshipItem endnotesRelationship = new RelationshipItem(StringHelper.vtr(1628),endnotesName);
                    customRelationships.Items.Add(endnotesRelationship);
                    WritePart(endnotesPath,endnotes.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + endnotesPath,StringHelper.vtr(59853));
                }
                if(comments != null && comments.Comments.Count > 0)
                {
                    string commentsName = StringHelper.vtr(59801);
                    string commentsPath = StringHelper.vtr(60783) + commentsName;
                    RelationshipItem commentsRelationship = new RelationshipItem(StringHelper.vtr(2031),commentsName);
                    customRelationships.Items.Add(commentsRelationship);
                    WritePart(commentsPath,comments.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + commentsPath,StringHelper.vtr(59796));
                }
                // Core, extended and custom property parts hang off documentRelationships at
                // package level, not off the main document. The relationship target equals the
                // path written, here vtr(59680).
                if(coreProperties != null)
                {
                    WritePart(StringHelper.vtr(59680),coreProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(59702),StringHelper.vtr(25546));
                    RelationshipItem propertiesRelationship = new RelationshipItem(StringHelper.vtr(25527),StringHelper.vtr(59680));
                    documentRelationships.Items.Add(propertiesRelationship);
                }
                // Extended properties, like core properties, are written whenever the object
                // exists, with no emptiness check.
                if(extendedProperties != null)
                {
                    WritePart(StringHelper.vtr(59675),extendedProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(59114),StringHelper.vtr(25433));
                    RelationshipItem propertiesRelationship = new RelationshipItem(StringHelper.vtr(25363),StringHelper.vtr(59675));
                    documentRelationships.Items.Add(propertiesRelationship);
                }
                // Custom properties additionally require at least one property in
                // CustomPropertyCollection before the part is written.
                if(customProperties != null && customProperties.CustomPropertyCollection.Count > 0)
                {
                    WritePart(StringHelper.vtr(59128),customProperties.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(59084),StringHelper.vtr(24763));
                    RelationshipItem propertiesRelationship = new RelationshipItem(StringHelper.vtr(59095),StringHelper.vtr(59128));
                    documentRelationships.Items.Add(propertiesRelationship);
                }
                // The theme relationship target, vtr(58968), differs from the path actually
                // written, vtr(58998). The theme's own relationships file lives under the
                // vtr(59371) folder.
                if(theme != null)
                {
                    string partName = StringHelper.vtr(59001);
                    string partPath = StringHelper.vtr(58998);
                    RelationshipItem partRelationship = new RelationshipItem(StringHelper.vtr(1978),StringHelper.vtr(58968));
                    customRelationships.Items.Add(partRelationship);
                    parts.IsHeaderFooterImage = true;
                    WritePart(partPath,theme.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,StringHelper.vtr(58927));
                    Relationship partRelationships = new Relationship();
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        // A clone receives the prefixed Target, so the item kept as a key in
                        // HeaderFooterImages is not changed before the collection is cleared.
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        partRelationships.Items.Add(copy);
                    }
                    if(partRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(59371) + partName + StringHelper.vtr(32362),partRelationships.ToString());
                    }
                    parts.IsHeaderFooterImage = false;
                    parts.HeaderFooterImages.Clear();
                }
                // The glossary document repeats the main-document sequence under the vtr(59214)
                // folder. All of its relationships collect in glossaryRelationships, which is
                // written once at the end if non-empty.
                if(glossaryDocument != null)
                {
                    string glossaryName = StringHelper.vtr(59385);
                    string glossaryPath = StringHelper.vtr(59380);
                    RelationshipItem glossaryRelationship = new RelationshipItem(StringHelper.vtr(1904),StringHelper.vtr(59345));
                    customRelationships.Items.Add(glossaryRelationship);
                    parts.IsHeaderFooterImage = true;
                    WritePart(glossaryPath,glossaryDocument.ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + glossaryPath,StringHelper.vtr(59323));
                    Relationship glossaryRelationships = new Relationship();
                    // Image relationships present after the glossary XML was produced are cloned
                    // with a vtr(58903)-prefixed Target, as for the theme. Hyperlinks are added
                    // unchanged after the image collection is cleared.
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        glossaryRelationships.Items.Add(copy);
                    }
                    parts.IsHeaderFooterImage = false;
                    parts.HeaderFooterImages.Clear();
                    for(int index = 0;index < parts.Hyperlinks.Count;index++)
                    {
                        RelationshipItem relationship = parts.Hyperlinks[index];
                        glossaryRelationships.Items.Add(relationship);
                    }
                    parts.Hyperlinks.Clear();
                    // The glossary styles, numbering, fonts, settings and web-settings parts reuse
                    // the main part names, relationship types and content types, differing only in
                    // the folder prefix.
                    if(glossaryDocument.StyleDefinitions != null)
                    {
                        string stylesName = StringHelper.vtr(60818);
                        string stylesPath = StringHelper.vtr(59214) + stylesName;
                        RelationshipItem stylesRelationship = new RelationshipItem(StringHelper.vtr(2120),stylesName);
                        glossaryRelationships.Items.Add(stylesRelationship);
                        WritePart(stylesPath,glossaryDocument.StyleDefinitions.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + stylesPath,StringHelper.vtr(60769));
                    }
                    // Numbering images are collected with the same flag-and-clear scoping as the
                    // main numbering part. Its relationships file goes under the vtr(59231)
                    // folder.
                    if(glossaryDocument.NumberingDefinitions != null)
                    {
                        string numberingName = StringHelper.vtr(60146);
                        string numberingPath = StringHelper.vtr(59214) + numberingName;
                        RelationshipItem numberingRelationship = new RelationshipItem(StringHelper.vtr(2523),numberingName);
                        glossaryRelationships.Items.Add(numberingRelationship);
                        parts.IsHeaderFooterImage = true;
                        WritePart(numberingPath,glossaryDocument.NumberingDefinitions.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + numberingPath,StringHelper.vtr(60108));
                        Relationship numberingRelationships = new Relationship();
                        foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                        {
                            numberingRelationships.Items.Add(relationship);
                        }
                        if(numberingRelationships.Items.Count > 0)
                        {
                            WritePart(StringHelper.vtr(59231) + numberingName + StringHelper.vtr(32362),numberingRelationships.ToString());
                        }
                        parts.IsHeaderFooterImage = false;
                        parts.HeaderFooterImages.Clear();
                    }
                    if(glossaryDocument.fonts != null && glossaryDocument.fonts.Fonts.Count > 0)
                    {
                        string fontsName = StringHelper.vtr(60011);
                        string fontsPath = StringHelper.vtr(59214) + fontsName;
                        RelationshipItem fontsRelationship = new RelationshipItem(StringHelper.vtr(2453),fontsName);
                        glossaryRelationships.Items.Add(fontsRelationship);
                        WritePart(fontsPath,glossaryDocument.fonts.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + fontsPath,StringHelper.vtr(60005));
                        Relationship fontRelationships = new Relationship();
                        // Each entry in parts.Fonts is written at the glossary folder plus its
                        // Target and listed in the glossary fonts relationships file.
                        foreach(RelationshipItem relationship in parts.Fonts.Keys)
                        {
                            WritePart(StringHelper.vtr(59214) + relationship.Target,parts.Fonts[relationship]);
                            fontRelationships.Items.Add(relationship);
                        }
                        if(fontRelationships.Items.Count > 0)
                        {
                            WritePart(StringHelper.vtr(59231) + fontsName + StringHelper.vtr(32362),fontRelationships.ToString());
                        }
                    }
                    // glossaryDocument.settings and glossaryDocument.webSettings are serialized
                    // with no null check, so both must be non-null whenever a glossary document
                    // exists.
                    string glossarySettingsXml = glossaryDocument.settings.ToString();
                    if(Independentsoft.Office.Word.Settings.IsEmpty(glossarySettingsXml) == false)
                    {
                        string settingsName = StringHelper.vtr(59952);
                        string settingsPath = StringHelper.vtr(59214) + settingsName;
                        RelationshipItem settingsRelationship = new RelationshipItem(StringHelper.vtr(2343),settingsName);
                        glossaryRelationships.Items.Add(settingsRelationship);
                        WritePart(settingsPath,glossarySettingsXml);
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + settingsPath,StringHelper.vtr(59907));
                        Relationship settingsRelationships = new Relationship();
                        // Mail-merge handling mirrors the main settings part. It uses the
                        // glossary's own recipients override key vtr(59170), recipients path
                        // vtr(59137) and settings relationships path vtr(58593).
                        if(glossaryDocument.settings.MailMergeSettings != null)
                        {
                            if(parts.RecipientsRelationshipItem != null && parts.Recipients != null)
                            {
                                RelationshipItem dataSourceRelationship = (RelationshipItem)parts.RecipientsRelationshipItem;
                                Independentsoft.Office.Word.MailMerge.Recipients recipients = (Independentsoft.Office.Word.MailMerge.Recipients)parts.Recipients;
                                contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(59170),StringHelper.vtr(60327));
                                WritePart(StringHelper.vtr(59137),recipients.ToString());
                                settingsRelationships.Items.Add(dataSourceRelationship);
                            }
                            if(parts.SourceRelationshipItem != null)
                            {
                                RelationshipItem relationship = (RelationshipItem)parts.SourceRelationshipItem;
                                settingsRelationships.Items.Add(relationship);
                            }
                            if(parts.DataSourceFilePathRelationshipItem != null)
                            {
                                RelationshipItem relationship = (RelationshipItem)parts.DataSourceFilePathRelationshipItem;
                                settingsRelationships.Items.Add(relationship);
                            }
                        }
                        // As in the main settings block, the template relationship is read from
                        // parts.AttachedTemplateRelationshipItem whenever the glossary settings
                        // has an attached template.
                        if(glossaryDocument.settings.AttachedTemplate != null)
                        {
                            RelationshipItem templateRelationship = (RelationshipItem)parts.AttachedTemplateRelationshipItem;
                            settingsRelationships.Items.Add(templateRelationship);
                        }
                        if(settingsRelationships.Items.Count > 0)
                        {
                            WritePart(StringHelper.vtr(58593),settingsRelationships.ToString());
                        }
                    }
                    string glossaryWebSettingsXml = glossaryDocument.webSettings.ToString();
                    if(Independentsoft.Office.Word.WebSettings.IsEmptyOfXml(glossaryWebSettingsXml) == false)
                    {
                        string webSettingsName = StringHelper.vtr(60248);
                        string webSettingsPath = StringHelper.vtr(59214) + webSettingsName;
                        RelationshipItem webSettingsRelationship = new RelationshipItem(StringHelper.vtr(1778),webSettingsName);
                        glossaryRelationships.Items.Add(webSettingsRelationship);
                        WritePart(webSettingsPath,glossaryWebSettingsXml);
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + webSettingsPath,StringHelper.vtr(60200));
                    }
                    // These loops only see headers and footers registered after the earlier clear.
                    // Unlike the main-document loops they do not call CarryOverRelationships, and
                    // their numbering restarts at 1 inside the glossary folder.
                    if(parts.Footers.Count > 0)
                    {
                        int footerIndex = 1;
                        foreach(string footerKey in parts.Footers.Keys)
                        {
                            string footerName = StringHelper.vtr(59641) + footerIndex.ToString() + StringHelper.vtr(59634);
                            RelationshipItem footerRelationship = new RelationshipItem(StringHelper.vtr(2278),footerName);
                            footerRelationship.Target = footerName;
                            footerRelationship.ID = footerKey;
                            glossaryRelationships.Items.Add(footerRelationship);
                            string footerPath = StringHelper.vtr(59214) + footerName;
                            parts.IsHeaderFooterImage = true;
                            parts.IsHeaderFooterEmbeddedOleObject = true;
                            WritePart(footerPath,parts.Footers[footerKey].ToString());
                            Relationship footerRelationships = new Relationship();
                            for(int index = 0;index < parts.Hyperlinks.Count;index++)
                            {
                                RelationshipItem relationship = parts.Hyperlinks[index];
                                footerRelationships.Items.Add(relationship);
                            }
                            parts.Hyperlinks.Clear();
                            foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                            {
                                footerRelationships.Items.Add(relationship);
                            }
                            foreach(RelationshipItem relationship in parts.HeaderFooterEmbeddedOleObjects.Keys)
                            {
                                footerRelationships.Items.Add(relationship);
                            }
                            if(footerRelationships.Items.Count > 0)
                            {
                                WritePart(StringHelper.vtr(59231) + footerName + StringHelper.vtr(32362),footerRelationships.ToString());
                            }
                            parts.IsHeaderFooterImage = false;
                            parts.IsHeaderFooterEmbeddedOleObject = false;
                            parts.HeaderFooterImages.Clear();
                            parts.HeaderFooterEmbeddedOleObjects.Clear();
                            contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + footerPath,StringHelper.vtr(59592));
                            footerIndex++;
                        }
                    }
                    // Glossary headers are handled with the same flag raising, hyperlink moving
                    // and clearing as glossary footers.
                    if(parts.Headers.Count > 0)
                    {
                        int headerIndex = 1;
                        foreach(string headerKey in parts.Headers.Keys)
                        {
                            string headerName = StringHelper.vtr(59526) + headerIndex.ToString() + StringHelper.vtr(59634);
                            RelationshipItem headerRelationship = new RelationshipItem(StringHelper.vtr(2227),headerName);
                            headerRelationship.Target = headerName;
                            headerRelationship.ID = headerKey;
                            glossaryRelationships.Items.Add(headerRelationship);
                            string headerPath = StringHelper.vtr(59214) + headerName;
                            parts.IsHeaderFooterImage = true;
                            parts.IsHeaderFooterEmbeddedOleObject = true;
                            WritePart(headerPath,parts.Headers[headerKey].ToString());
                            Relationship headerRelationships = new Relationship();
                            for(int index = 0;index < parts.Hyperlinks.Count;index++)
                            {
                                RelationshipItem relationship = parts.Hyperlinks[index];
                                headerRelationships.Items.Add(relationship);
                            }
                            parts.Hyperlinks.Clear();
                            foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                            {
                                headerRelationships.Items.Add(relationship);
                            }
                            foreach(RelationshipItem relationship in parts.HeaderFooterEmbeddedOleObjects.Keys)
                            {
                                headerRelationships.Items.Add(relationship);
                            }
                            if(headerRelationships.Items.Count > 0)
                            {
                                WritePart(StringHelper.vtr(59231) + headerName + StringHelper.vtr(32362),headerRelationships.ToString());
                            }
                            parts.IsHeaderFooterImage = false;
                            parts.IsHeaderFooterEmbeddedOleObject = false;
                            parts.HeaderFooterImages.Clear();
                            parts.HeaderFooterEmbeddedOleObjects.Clear();
                            contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + headerPath,StringHelper.vtr(59551));
                            headerIndex++;
                        }
                    }
                    // The glossary notes and comments come from documentFootnotes,
                    // documentEndnotes and comments, with the same non-empty rule as the main
                    // document.
                    if(glossaryDocument.documentFootnotes != null && glossaryDocument.documentFootnotes.Footnotes.Count > 0)
                    {
                        string footnotesName = StringHelper.vtr(59477);
                        string footnotesPath = StringHelper.vtr(59214) + footnotesName;
                        RelationshipItem footnotesRelationship = new RelationshipItem(StringHelper.vtr(1666),footnotesName);
                        glossaryRelationships.Items.Add(footnotesRelationship);
                        WritePart(footnotesPath,glossaryDocument.documentFootnotes.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + footnotesPath,StringHelper.vtr(59431));
                    }
                    if(glossaryDocument.documentEndnotes != null && glossaryDocument.documentEndnotes.Endnotes.Count > 0)
                    {
                        string endnotesName = StringHelper.vtr(59890);
                        string endnotesPath = StringHelper.vtr(59214) + endnotesName;
                        RelationshipItem endnotesRelationship = new RelationshipItem(StringHelper.vtr(1628),endnotesName);
                        glossaryRelationships.Items.Add(endnotesRelationship);
                        WritePart(endnotesPath,glossaryDocument.documentEndnotes.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + endnotesPath,StringHelper.vtr(59853));
                    }
                    if(glossaryDocument.comments != null && glossaryDocument.comments.Comments.Count > 0)
                    {
                        string commentsName = StringHelper.vtr(59801);
                        string commentsPath = StringHelper.vtr(59214) + commentsName;
                        RelationshipItem commentsRelationship = new RelationshipItem(StringHelper.vtr(2031),commentsName);
                        glossaryRelationships.Items.Add(commentsRelationship);
                        WritePart(commentsPath,glossaryDocument.comments.ToString());
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + commentsPath,StringHelper.vtr(59796));
                    }
                    // Written last so that it includes every relationship added by the glossary
                    // blocks above.
                    if(glossaryRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(59231) + glossaryName + StringHelper.vtr(32362),glossaryRelationships.ToString());
                    }
                }
                // Each embedded OLE object gets a relationship in the main document's set and has
                // its bytes written at the folder prefix plus its Target. An override is added
                // only when the path does not end with vtr(58587).
                foreach(RelationshipItem relationship in parts.EmbeddedOleObjects.Keys)
                {
                    customRelationships.Items.Add(relationship);
                    string embeddedPath = StringHelper.vtr(60783) + relationship.Target;
                    // Each value in EmbeddedOleObjects must be a byte array because of this cast.
                    WritePart(embeddedPath,(byte[])parts.EmbeddedOleObjects[relationship]);
                    if(embeddedPath.EndsWith(StringHelper.vtr(58587)) == false)
                    {
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + embeddedPath,StringHelper.vtr(60464));
                    }
                }
                // Charts are numbered from 1 in enumeration order. The relationship's Target is
                // rewritten in place to vtr(58530) plus the name, while the part itself is stored
                // at vtr(58583) plus the name.
                int chartIndex = 1;
                foreach(RelationshipItem chartRelationship in parts.Charts.Keys)
                {
                    string chartName = StringHelper.vtr(58589) + chartIndex.ToString() + StringHelper.vtr(59634);
                    string chartPath = StringHelper.vtr(58583) + chartName;
                    chartRelationship.Target = StringHelper.vtr(58530) + chartName;
                    customRelationships.Items.Add(chartRelationship);
                    // Cleared before this chart is serialized, so the embedded chart objects read
                    // afterwards come only from this chart's ToString call.
                    parts.EmbeddedChartObjects.Clear();
                    WritePart(chartPath,parts.Charts[chartRelationship].ToString());
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + chartPath,StringHelper.vtr(58554));
                    Relationship chartRelationships = new Relationship();
                    foreach(RelationshipItem embeddedRelationship in parts.EmbeddedChartObjects.Keys)
                    {
                        chartRelationships.Items.Add(embeddedRelationship);
                        // Leading '.' characters are trimmed before the vtr(59637) prefix is
                        // added. For example, a Target of "../x.bin" becomes "/x.bin" and is then
                        // appended to that prefix.
                        string embeddedPath = embeddedRelationship.Target;
                        embeddedPath = embeddedPath.TrimStart(new char[]{'.'});
                        embeddedPath = StringHelper.vtr(59637) + embeddedPath;
                        WritePart(embeddedPath,parts.EmbeddedChartObjects[embeddedRelationship]);
                    }
                    // Every value in parts.Charts must be a ChartSpace because of this cast. A
                    // non-null ThemeOverrideBuffer adds a theme-override part numbered with this
                    // chart's index.
                    ChartSpace chart = (ChartSpace)parts.Charts[chartRelationship];
                    if(chart.ThemeOverrideBuffer != null)
                    {
                        string packageName = StringHelper.vtr(58488) + chartIndex.ToString() + StringHelper.vtr(59634);
                        string packagePath = StringHelper.vtr(58442) + packageName;
                        WritePart(packagePath,chart.ThemeOverrideBuffer);
                        RelationshipItem packageRelationship = new RelationshipItem(StringHelper.vtr(58438),StringHelper.vtr(58388) + packageName);
                        chartRelationships.Items.Add(packageRelationship);
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + packagePath,StringHelper.vtr(58850));
                    }
                    // User shapes add a drawing part numbered like the chart. Its relationship ID
                    // is vtr(24891) plus the UserShapes object's hash code.
                    if(chart.UserShapes != null)
                    {
                        string drawingName = StringHelper.vtr(58786) + chartIndex.ToString() + StringHelper.vtr(59634);
                        string drawingPath = StringHelper.vtr(58813) + drawingName;
                        WritePart(drawingPath,chart.UserShapes.ToString());
                        RelationshipItem drawingRelationship = new RelationshipItem(StringHelper.vtr(58766),StringHelper.vtr(58706) + drawingName);
                        drawingRelationship.ID = StringHelper.vtr(24891) + chart.UserShapes.GetHashCode().ToString();
                        chartRelationships.Items.Add(drawingRelationship);
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + drawingPath,StringHelper.vtr(58669));
                    }
                    // The chart's relationships file is written only if it holds an embedded
                    // object, a theme override or a drawing relationship.
                    if(chartRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(58085) + chartName + StringHelper.vtr(32362),chartRelationships.ToString());
                    }
                    chartIndex++;
                }
                // Each diagram yields four parts (data, layout, style and colors) that share one
                // index. The index is advanced right after the four names are formed, so the paths
                // below still use the current number.
                int diagramIndex = 1;
                foreach(RelationshipItem diagramKey in parts.Diagrams.Keys)
                {
                    string dataName = StringHelper.vtr(58058) + diagramIndex.ToString() + StringHelper.vtr(59634);
                    string layoutName = StringHelper.vtr(58061) + diagramIndex.ToString() + StringHelper.vtr(59634);
                    string styleName = StringHelper.vtr(58054) + diagramIndex.ToString() + StringHelper.vtr(59634);
                    string colorsName = StringHelper.vtr(58067) + diagramIndex.ToString() + StringHelper.vtr(59634);
                    diagramIndex++;
                    string dataPath = StringHelper.vtr(58068) + dataName;
                    string layoutPath = StringHelper.vtr(58068) + layoutName;
                    string stylePath = StringHelper.vtr(58068) + styleName;
                    string colorsPath = StringHelper.vtr(58068) + colorsName;
                    // Every value in parts.Diagrams must be a Diagrams.Diagram. Its DataModel,
                    // Layout, Style and ColorTransform must all be non-null, because GetHashCode
                    // and serialization are called on each.
                    Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)parts.Diagrams[diagramKey];
                    RelationshipItem dataRelationship = new RelationshipItem(StringHelper.vtr(58018),dataPath);
                    // Each relationship ID is vtr(24891) followed by the hash code of the object
                    // the part is built from. The relationship target is the path without the
                    // vtr(60783) folder.
                    dataRelationship.ID = StringHelper.vtr(24891) + diagram.DataModel.GetHashCode().ToString();
                    RelationshipItem layoutRelationship = new RelationshipItem(StringHelper.vtr(57970),layoutPath);
                    layoutRelationship.ID = StringHelper.vtr(24891) + diagram.Layout.GetHashCode().ToString();
                    RelationshipItem styleRelationship = new RelationshipItem(StringHelper.vtr(57856),stylePath);
                    styleRelationship.ID = StringHelper.vtr(24891) + diagram.Style.GetHashCode().ToString();
                    RelationshipItem colorsRelationship = new RelationshipItem(StringHelper.vtr(58282),colorsPath);
                    colorsRelationship.ID = StringHelper.vtr(24891) + diagram.ColorTransform.GetHashCode().ToString();
                    customRelationships.Items.Add(dataRelationship);
                    customRelationships.Items.Add(layoutRelationship);
                    customRelationships.Items.Add(styleRelationship);
                    customRelationships.Items.Add(colorsRelationship);
                    // With the flag kept raised, HeaderFooterImages is cleared before each of the
                    // four serializations. Each relationships file therefore holds only entries
                    // present after that part's own call, and its copies get a vtr(58903)-prefixed
                    // Target.
                    parts.IsHeaderFooterImage = true;
                    parts.HeaderFooterImages.Clear();
                    Relationship dataRelationships = new Relationship();
                    // The data model is produced with ToXml, while layout, style and colors use
                    // ToString.
                    WritePart(StringHelper.vtr(60783) + dataPath,diagram.DataModel.ToXml());
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        dataRelationships.Items.Add(copy);
                    }
                    if(dataRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(58232) + dataName + StringHelper.vtr(32362),dataRelationships.ToString());
                    }
                    parts.HeaderFooterImages.Clear();
                    Relationship layoutRelationships = new Relationship();
                    WritePart(StringHelper.vtr(60783) + layoutPath,diagram.Layout.ToString());
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        layoutRelationships.Items.Add(copy);
                    }
                    if(layoutRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(58232) + layoutName + StringHelper.vtr(32362),layoutRelationships.ToString());
                    }
                    parts.HeaderFooterImages.Clear();
                    Relationship styleRelationships = new Relationship();
                    WritePart(StringHelper.vtr(60783) + stylePath,diagram.Style.ToString());
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        styleRelationships.Items.Add(copy);
                    }
                    if(styleRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(58232) + styleName + StringHelper.vtr(32362),styleRelationships.ToString());
                    }
                    parts.HeaderFooterImages.Clear();
                    Relationship colorsRelationships = new Relationship();
                    WritePart(StringHelper.vtr(60783) + colorsPath,diagram.ColorTransform.ToString());
                    foreach(RelationshipItem relationship in parts.HeaderFooterImages.Keys)
                    {
                        RelationshipItem copy = relationship.Clone();
                        copy.Target = StringHelper.vtr(58903) + relationship.Target;
                        colorsRelationships.Items.Add(copy);
                    }
                    if(colorsRelationships.Items.Count > 0)
                    {
                        WritePart(StringHelper.vtr(58232) + colorsName + StringHelper.vtr(32362),colorsRelationships.ToString());
                    }
                    parts.IsHeaderFooterImage = false;
                    parts.HeaderFooterImages.Clear();
                    // Diagram overrides use the vtr(58179) key prefix with the path that lacks the
                    // vtr(60783) folder, not the vtr(27454)-plus-full-path form used elsewhere.
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(58179) + dataPath,StringHelper.vtr(58180));
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(58179) + layoutPath,StringHelper.vtr(58140));
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(58179) + stylePath,StringHelper.vtr(57514));
                    contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(58179) + colorsPath,StringHelper.vtr(57441));
                }
                // Images add a default content type per extension rather than a per-part override.
                // The extension is the lowercased text after the last match of vtr(32357). For
                // example, a match at index 9 of a 13-character path makes characters 10 to 12 the
                // key.
                foreach(RelationshipItem relationship in parts.Images.Keys)
                {
                    customRelationships.Items.Add(relationship);
                    string imagePath = StringHelper.vtr(60783) + relationship.Target;
                    WritePart(imagePath,parts.Images[relationship]);
                    int dotIndex = imagePath.LastIndexOf(StringHelper.vtr(32357));
                    if(dotIndex > -1)
                    {
                        string extension = imagePath.Substring(dotIndex + 1);
                        extension = extension.ToLower();
                        // A path with no match adds nothing, and an extension already present
                        // keeps its existing content type, including the twelve fixed defaults.
                        if(contentTypeTable.DefaultContentTypes.ContainsKey(extension) == false)
                        {
                            contentTypeTable.DefaultContentTypes.Add(extension,StringHelper.vtr(57407) + extension);
                        }
                    }
                }
                // Printer-settings parts get an override only if that exact key is not already in
                // the table, so a repeated path adds no second entry.
                foreach(RelationshipItem relationship in parts.PrinterSettings.Keys)
                {
                    customRelationships.Items.Add(relationship);
                    string partPath = StringHelper.vtr(60783) + relationship.Target;
                    WritePart(partPath,parts.PrinterSettings[relationship]);
                    if(contentTypeTable.OverrideContentTypes.ContainsKey(StringHelper.vtr(27454) + partPath) == false)
                    {
                        contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,StringHelper.vtr(57392));
                    }
                }
                foreach(RelationshipItem relationship in parts.AltChunks.Keys)
                {
                    customRelationships.Items.Add(relationship);
                    string partPath = StringHelper.vtr(60783) + relationship.Target;
                    WritePart(partPath,parts.AltChunks[relationship]);
                    // The content type comes from AltChunkContentTypes. When it has no entry for
                    // this relationship, the part is still written but gets no override, and an
                    // override already present for the key is kept.
                    string contentType = parts.AltChunkContentTypes.ContainsKey(relationship) != false ? parts.AltChunkContentTypes[relationship] : null;
                    if(contentType != null)
                    {
                        if(contentTypeTable.OverrideContentTypes.ContainsKey(StringHelper.vtr(27454) + partPath) == false)
                        {
                            contentTypeTable.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,contentType);
                        }
                    }
                }
                // customFileTable entries are written at their keys as-is, with no relationship
                // added. Each new extension registers a default content type by the same extension
                // rule as images, but with the vtr(57842) prefix.
                foreach(string partPath in customFileTable.Keys)
                {
                    WritePart(partPath,customFileTable[partPath]);
                    int dotIndex = partPath.LastIndexOf(StringHelper.vtr(32357));
                    if(dotIndex > -1)
                    {
                        string extension = partPath.Substring(dotIndex + 1);
                        extension = extension.ToLower();
                        if(contentTypeTable.DefaultContentTypes.ContainsKey(extension) == false)
                        {
                            contentTypeTable.DefaultContentTypes.Add(extension,StringHelper.vtr(57842) + extension);
                        }
                    }
                }
                // The two relationship sets and the content-type table are written last because
                // every block above may still add entries to them.
                WritePart(StringHelper.vtr(57805),customRelationships.ToString());
                WritePart(StringHelper.vtr(57768),documentRelationships.ToString());
                WritePart(StringHelper.vtr(25124),contentTypeTable.ToString());
                // The shared document references are dropped before the archive is finished.
                // SharedObjects.Dispose then releases the collections created at the start of the
                // save.
                saveContext.OfficeDocument = null;
                infosBuilder.OfficeDocument = null;
                writer.Finish();
                SharedObjects.Dispose();
            }
            finally
            {
                // Runs whether the body completed or threw, and releases the lock only when
                // Monitor.Enter acquired it.
                if(lockTaken) System.Threading.Monitor.Exit(this);
            }
            // Returns the writer created in this call, which Finish has already completed.
            return writer;
        }
    }
}
