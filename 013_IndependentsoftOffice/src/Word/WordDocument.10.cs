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
        /// Writes every part of this document into a new package over the given stream and returns
        /// that package. The whole save runs under a lock on this instance, so two saves of the
        /// same document never interleave their shared part, relationship and content-type state.
        /// </summary>
        private OoxmlPackage bly(Stream b)
        {
            // The save context and the infos builder are static-style helpers that hold a
            // reference back to this document while it is being written. Both are cleared again
            // near the end, but only on the success path, not in the finally block.
            DocumentSaveContext saveContext = DocumentSaveContext.beb();
            PackaleInfosBuilder infosBuilder = PackaleInfosBuilder.ajx();
            saveContext.bea = this;
            infosBuilder.ajw = this;
            bool lockTaken = false;
            try
            {
                // The lock is taken through the overload with a ref flag. The finally block then
                // releases it only if it was really acquired, even when Enter itself fails
                // partway.
                System.Threading.Monitor.Enter(this,ref lockTaken);
                // Each call replaces the package field, so the returned package always belongs to
                // this save only.
                afv = new OoxmlPackage(b);
                // The collection of pending parts is emptied first so that nothing left over from
                // an earlier save gets written again.
                afw.Clear();
                afv.zm(5);
                // The content-type table and the package-level relationship list are rebuilt on
                // every save. Defaults for extensions are added once here. Later steps only add
                // overrides, or defaults for extensions not yet present.
                afx = new ContentTypeTable();
                afy = new ContentTypeOverrides();
                afx.DefaultContentTypes.Add(StringHelper.vtr(61356),StringHelper.vtr(61344));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61360),StringHelper.vtr(61364));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61337),StringHelper.vtr(61341));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61284),StringHelper.vtr(61311));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61245),StringHelper.vtr(61233));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61203),StringHelper.vtr(25096));
                afx.DefaultContentTypes.Add(StringHelper.vtr(61206),StringHelper.vtr(60648));
                afx.DefaultContentTypes.Add(StringHelper.vtr(60587),StringHelper.vtr(60591));
                afx.DefaultContentTypes.Add(StringHelper.vtr(60592),StringHelper.vtr(60596));
                afx.DefaultContentTypes.Add(StringHelper.vtr(60560),StringHelper.vtr(60520));
                afx.DefaultContentTypes.Add(StringHelper.vtr(60529),StringHelper.vtr(60533));
                afx.DefaultContentTypes.Add(StringHelper.vtr(60476),StringHelper.vtr(60464));
                // The document-level relationship list from the previous save is kept. The next
                // call receives both the old and the new list, so relationships that existed
                // before can be carried into the new list.
                ContentTypeOverrides previousRelationships = afz;
                afz = new ContentTypeOverrides();
                ContentTypeDefault documentRelationship = new ContentTypeDefault(StringHelper.vtr(60920),StringHelper.vtr(2868));
                // The package-level relationship to the main document part is registered before
                // anything else is written.
                afy.wav.ahh(documentRelationship);
                PackagePartsRelationshipHelper parts = PackagePartsRelationshipHelper.aik();
                // The body is serialized before its relationships are collected. Serializing fills
                // the shared helper's lists with the relationships that the body references, and
                // the loop below drains them.
                string documentXml = ToString();
                agl(StringHelper.vtr(2868),documentXml);
                blz(previousRelationships, afz, documentXml, agh);
                // Relationships gathered while serializing the body go into the document's
                // relationship list. The list is then cleared so that later parts do not pick them
                // up a second time.
                for(int index = 0; index < parts.wbb.Count; index++)
                {
                    ContentTypeDefault relationship = parts.wbb[index];
                    afz.wav.ahh(relationship);
                }
                parts.wbb.Clear();
                string documentContentType = StringHelper.vtr(2604);
                // The main part's content type depends on the two flags together, giving four
                // outcomes: neither flag set keeps the default, and each other combination selects
                // its own type.
                if((bht == true) && (bhu == false))
                {
                    documentContentType = StringHelper.vtr(3059);
                }
                else if((bht == false) && (bhu == true))
                {
                    documentContentType = StringHelper.vtr(2946);
                }
                else if((bht == true) && (bhu == true))
                {
                    documentContentType = StringHelper.vtr(2891);
                }
                afx.OverrideContentTypes.Add(StringHelper.vtr(60813),documentContentType);
                // The styles part is written only when a style object exists. Its relationship,
                // part and content-type override are always added as a set.
                if(bhz != null)
                {
                    string stylesName = StringHelper.vtr(60818);
                    string stylesPath = StringHelper.vtr(60783) + stylesName;
                    ContentTypeDefault stylesRelationship = new ContentTypeDefault(StringHelper.vtr(2120),stylesName);
                    afz.wav.ahh(stylesRelationship);
                    agl(stylesPath,bhz.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + stylesPath,StringHelper.vtr(60769));
                }
                // This binary part gets a fixed override key rather than the prefix-plus-path form
                // used by the other parts.
                if(agg != null)
                {
                    string binaryPartName = StringHelper.vtr(60735);
                    string binaryPartPath = StringHelper.vtr(60783) + binaryPartName;
                    ContentTypeDefault binaryPartRelationship = new ContentTypeDefault(StringHelper.vtr(2053),binaryPartName);
                    afz.wav.ahh(binaryPartRelationship);
                    agm(binaryPartPath,agg);
                    afx.OverrideContentTypes.Add(StringHelper.vtr(60680),StringHelper.vtr(60702));
                }
                if(bia != null)
                {
                    string numberingName = StringHelper.vtr(60146);
                    string numberingPath = StringHelper.vtr(60783) + numberingName;
                    ContentTypeDefault numberingRelationship = new ContentTypeDefault(StringHelper.vtr(2523),numberingName);
                    afz.wav.ahh(numberingRelationship);
                    // While this flag is set, serializing the numbering records its referenced
                    // relationships in the helper's map instead of in the body list. The map is
                    // read immediately afterwards and then the flag is reset and the map cleared,
                    // so numbering relationships do not leak into the next part.
                    parts.wbs = true;
                    agl(numberingPath,bia.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + numberingPath,StringHelper.vtr(60108));
                    ContentTypeOverrides numberingRelationships = new ContentTypeOverrides();
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        numberingRelationships.wav.ahh(relationship);
                    }
                    // A relationship file is written for the numbering part only when serializing
                    // it produced at least one relationship.
                    if(numberingRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(60063) + numberingName + StringHelper.vtr(32362),numberingRelationships.ToString());
                    }
                    parts.wbs = false;
                    parts.wbm.Clear();
                }
                // The fonts part is skipped when the font table is null or empty, so an empty font
                // table never produces a part.
                if(big != null && big.Fonts.Count > 0)
                {
                    string fontsName = StringHelper.vtr(60011);
                    string fontsPath = StringHelper.vtr(60783) + fontsName;
                    ContentTypeDefault fontsRelationship = new ContentTypeDefault(StringHelper.vtr(2453),fontsName);
                    afz.wav.ahh(fontsRelationship);
                    agl(fontsPath,big.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + fontsPath,StringHelper.vtr(60005));
                    ContentTypeOverrides fontRelationships = new ContentTypeOverrides();
                    // Each font relationship has binary data stored beside it, so the font file is
                    // written under the word folder and linked from the fonts part's relationship
                    // list.
                    foreach(ContentTypeDefault relationship in parts.wbg.Keys)
                    {
                        agm(StringHelper.vtr(60783) + relationship.way,parts.wbg[relationship]);
                        fontRelationships.wav.ahh(relationship);
                    }
                    if(fontRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(60063) + fontsName + StringHelper.vtr(32362),fontRelationships.ToString());
                    }
                }
                // Settings are serialized first, then tested. When the test reports true, no
                // settings part, relationship or override is written at all.
                string settingsXml = bih.ToString();
                if(Independentsoft.Office.Word.Settings.bdo(settingsXml) == false)
                {
                    string settingsName = StringHelper.vtr(59952);
                    string settingsPath = StringHelper.vtr(60783) + settingsName;
                    ContentTypeDefault settingsRelationship = new ContentTypeDefault(StringHelper.vtr(2343),settingsName);
                    afz.wav.ahh(settingsRelationship);
                    agl(settingsPath,settingsXml);
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + settingsPath,StringHelper.vtr(59907));
                    ContentTypeOverrides settingsRelationships = new ContentTypeOverrides();
                    if(bih.MailMergeSettings != null)
                    {
                        // A mail-merge data source is written only when both the relationship and
                        // the recipient list are present. If either one is missing, only the other
                        // mail-merge relationships are linked.
                        if(parts.wbq != null && parts.wbp != null)
                        {
                            ContentTypeDefault dataSourceRelationship = (ContentTypeDefault)parts.wbq;
                            Independentsoft.Office.Word.MailMerge.Recipients recipients = (Independentsoft.Office.Word.MailMerge.Recipients)parts.wbp;
                            afx.OverrideContentTypes.Add(StringHelper.vtr(60383),StringHelper.vtr(60327));
                            agl(StringHelper.vtr(60308),recipients.ToString());
                            settingsRelationships.wav.ahh(dataSourceRelationship);
                        }
                        if(parts.wbt != null)
                        {
                            ContentTypeDefault relationship = (ContentTypeDefault)parts.wbt;
                            settingsRelationships.wav.ahh(relationship);
                        }
                        if(parts.wbu != null)
                        {
                            ContentTypeDefault relationship = (ContentTypeDefault)parts.wbu;
                            settingsRelationships.wav.ahh(relationship);
                        }
                    }
                    if(bih.AttachedTemplate != null)
                    {
                        // This cast runs whenever a template is attached, even if the helper holds
                        // no template relationship. In that case a null relationship is passed to
                        // the list.
                        ContentTypeDefault templateRelationship = (ContentTypeDefault)parts.wbv;
                        settingsRelationships.wav.ahh(templateRelationship);
                    }
                    // Settings relationships go into a fixed-name relationship file, and only when
                    // at least one exists.
                    if(settingsRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(60285),settingsRelationships.ToString());
                    }
                }
                string webSettingsXml = bii.ToString();
                if(Independentsoft.Office.Word.WebSettings.bhs(webSettingsXml) == false)
                {
                    string webSettingsName = StringHelper.vtr(60248);
                    string webSettingsPath = StringHelper.vtr(60783) + webSettingsName;
                    ContentTypeDefault webSettingsRelationship = new ContentTypeDefault(StringHelper.vtr(1778),webSettingsName);
                    afz.wav.ahh(webSettingsRelationship);
                    agl(webSettingsPath,webSettingsXml);
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + webSettingsPath,StringHelper.vtr(60200));
                }
                // Footers collected while the body was serialized are written as numbered parts in
                // the dictionary's enumeration order, starting at 1. A footer's file name
                // therefore depends on its position there, not on its key. For example, the second
                // key gets the number 2.
                if(parts.wbo.Count > 0)
                {
                    int footerIndex = 1;
                    foreach(string footerKey in parts.wbo.Keys)
                    {
                        string footerName = StringHelper.vtr(59641) + footerIndex.ToString() + StringHelper.vtr(59634);
                        ContentTypeDefault footerRelationship = new ContentTypeDefault(StringHelper.vtr(2278),footerName);
                        footerRelationship.way = footerName;
                        // The relationship carries the footer's key as its id, so references
                        // inside the body that use that key resolve to this part.
                        footerRelationship.waw = footerKey;
                        afz.wav.ahh(footerRelationship);
                        string footerPath = StringHelper.vtr(60783) + footerName;
                        // Both capture flags are set while the footer is serialized, so that
                        // images, embedded objects and other references land in the helper's
                        // lists. Those lists are then copied into this footer's own relationship
                        // file and cleared.
                        parts.wbs = true;
                        parts.wbr = true;
                        string footerXml = parts.wbo[footerKey].ToString();
                        agl(footerPath,footerXml);
                        ContentTypeOverrides footerRelationships = new ContentTypeOverrides();
                        for(int index = 0;index < parts.wbb.Count;index++)
                        {
                            ContentTypeDefault relationship = parts.wbb[index];
                            footerRelationships.wav.ahh(relationship);
                        }
                        parts.wbb.Clear();
                        foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                        {
                            footerRelationships.wav.ahh(relationship);
                        }
                        foreach(ContentTypeDefault relationship in parts.wbl.Keys)
                        {
                            footerRelationships.wav.ahh(relationship);
                        }
                        // Only an actual Footer contributes its previous relationships through the
                        // same merge step used for the body. Other entry types skip this step.
                        Independentsoft.Office.Word.HeaderFooter.Footer footer = parts.wbo[footerKey] as Independentsoft.Office.Word.HeaderFooter.Footer;
                        if(footer != null)
                        {
                            blz(footer.wef,footerRelationships,footerXml,StringHelper.vtr(59637));
                        }
                        if(footerRelationships.wav.Count > 0)
                        {
                            agl(StringHelper.vtr(60063) + footerName + StringHelper.vtr(32362),footerRelationships.ToString());
                        }
                        parts.wbs = false;
                        parts.wbr = false;
                        parts.wbm.Clear();
                        parts.wbl.Clear();
                        // The override is added at the end of each iteration. A footer that throws
                        // while being serialized therefore leaves no content-type entry.
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + footerPath,StringHelper.vtr(59592));
                        footerIndex++;
                    }
                }
                // Headers follow the same rules as footers: numbering from 1 in key order, the key
                // used as the relationship id, captured lists copied and cleared for each header.
                if(parts.wbn.Count > 0)
                {
                    int headerIndex = 1;
                    foreach(string headerKey in parts.wbn.Keys)
                    {
                        string headerName = StringHelper.vtr(59526) + headerIndex.ToString() + StringHelper.vtr(59634);
                        ContentTypeDefault headerRelationship = new ContentTypeDefault(StringHelper.vtr(2227),headerName);
                        headerRelationship.way = headerName;
                        headerRelationship.waw = headerKey;
                        afz.wav.ahh(headerRelationship);
                        string headerPath = StringHelper.vtr(60783) + headerName;
                        parts.wbs = true;
                        parts.wbr = true;
                        string headerXml = parts.wbn[headerKey].ToString();
                        agl(headerPath,headerXml);
                        ContentTypeOverrides headerRelationships = new ContentTypeOverrides();
                        for(int index = 0;index < parts.wbb.Count;index++)
                        {
                            ContentTypeDefault relationship = parts.wbb[index];
                            headerRelationships.wav.ahh(relationship);
                        }
                        parts.wbb.Clear();
                        foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                        {
                            headerRelationships.wav.ahh(relationship);
                        }
                        foreach(ContentTypeDefault relationship in parts.wbl.Keys)
                        {
                            headerRelationships.wav.ahh(relationship);
                        }
                        Independentsoft.Office.Word.HeaderFooter.Header header = parts.wbn[headerKey] as Independentsoft.Office.Word.HeaderFooter.Header;
                        if(header != null)
                        {
                            blz(header.weg,headerRelationships,headerXml,StringHelper.vtr(59637));
                        }
                        if(headerRelationships.wav.Count > 0)
                        {
                            agl(StringHelper.vtr(60063) + headerName + StringHelper.vtr(32362),headerRelationships.ToString());
                        }
                        parts.wbs = false;
                        parts.wbr = false;
                        parts.wbm.Clear();
                        parts.wbl.Clear();
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + headerPath,StringHelper.vtr(59551));
                        headerIndex++;
                    }
                }
                // Both dictionaries are emptied after writing. The glossary pass below reuses them
                // for its own headers and footers, so document entries must not be written a
                // second time.
                parts.wbo.Clear();
                parts.wbn.Clear();
                // Footnotes, endnotes and comments parts are written only when the object exists
                // and contains at least one entry.
                if(bij != null && bij.Footnotes.Count > 0)
                {
                    string footnotesName = StringHelper.vtr(59477);
                    string footnotesPath = StringHelper.vtr(60783) + footnotesName;
                    ContentTypeDefault footnotesRelationship = new ContentTypeDefault(StringHelper.vtr(1666),footnotesName);
                    afz.wav.ahh(footnotesRelationship);
                    agl(footnotesPath,bij.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + footnotesPath,StringHelper.vtr(59431));
                }
                if(bik != null && bik.Endnotes.Count > 0)
                {
                    string endnotesName = StringHelper.vtr(59890);
                    string endnotesPath = StringHelper.vtr(60783) + endnotesName;
                    ContentTypeDefault endnotesRelationship = new ContentTypeDefault(StringHelper.vtr(1628),endnotesName);
                    afz.wav.ahh(endnotesRelationship);
                    agl(endnotesPath,bik.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + endnotesPath,StringHelper.vtr(59853));
                }
                if(bhy != null && bhy.Comments.Count > 0)
                {
                    string commentsName = StringHelper.vtr(59801);
                    string commentsPath = StringHelper.vtr(60783) + commentsName;
                    ContentTypeDefault commentsRelationship = new ContentTypeDefault(StringHelper.vtr(2031),commentsName);
                    afz.wav.ahh(commentsRelationship);
                    agl(commentsPath,bhy.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + commentsPath,StringHelper.vtr(59796));
                }
                // Property parts link from the package-level relationship list, not from the
                // document's list. Custom properties are written only when they hold at least one
                // item.
                if(aga != null)
                {
                    agl(StringHelper.vtr(59680),aga.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(59702),StringHelper.vtr(25546));
                    ContentTypeDefault propertiesRelationship = new ContentTypeDefault(StringHelper.vtr(25527),StringHelper.vtr(59680));
                    afy.wav.ahh(propertiesRelationship);
                }
                if(agb != null)
                {
                    agl(StringHelper.vtr(59675),agb.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(59114),StringHelper.vtr(25433));
                    ContentTypeDefault propertiesRelationship = new ContentTypeDefault(StringHelper.vtr(25363),StringHelper.vtr(59675));
                    afy.wav.ahh(propertiesRelationship);
                }
                if(agc != null && agc.was.Count > 0)
                {
                    agl(StringHelper.vtr(59128),agc.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(59084),StringHelper.vtr(24763));
                    ContentTypeDefault propertiesRelationship = new ContentTypeDefault(StringHelper.vtr(59095),StringHelper.vtr(59128));
                    afy.wav.ahh(propertiesRelationship);
                }
                // This part is written under its own path. Relationships captured while
                // serializing it are copied with a prefix added to their targets, so the targets
                // still resolve from the part's folder. The originals in the map are left
                // unchanged.
                if(agd != null)
                {
                    string partName = StringHelper.vtr(59001);
                    string partPath = StringHelper.vtr(58998);
                    ContentTypeDefault partRelationship = new ContentTypeDefault(StringHelper.vtr(1978),StringHelper.vtr(58968));
                    afz.wav.ahh(partRelationship);
                    parts.wbs = true;
                    agl(partPath,agd.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,StringHelper.vtr(58927));
                    ContentTypeOverrides partRelationships = new ContentTypeOverrides();
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        partRelationships.wav.ahh(copy);
                    }
                    if(partRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(59371) + partName + StringHelper.vtr(32362),partRelationships.ToString());
                    }
                    parts.wbs = false;
                    parts.wbm.Clear();
                }
                // The glossary is written as a separate sub-document. It gets its own relationship
                // list and its own styles, numbering, fonts, settings, web settings, headers,
                // footers, notes and comments under a separate folder, reusing the part names of
                // the main document.
                if(bil != null)
                {
                    string glossaryName = StringHelper.vtr(59385);
                    string glossaryPath = StringHelper.vtr(59380);
                    ContentTypeDefault glossaryRelationship = new ContentTypeDefault(StringHelper.vtr(1904),StringHelper.vtr(59345));
                    afz.wav.ahh(glossaryRelationship);
                    parts.wbs = true;
                    agl(glossaryPath,bil.ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + glossaryPath,StringHelper.vtr(59323));
                    ContentTypeOverrides glossaryRelationships = new ContentTypeOverrides();
                    // The glossary's own captured relationships are copied with the target prefix.
                    // The body-style list gathered during glossary serialization is then appended
                    // and cleared.
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        glossaryRelationships.wav.ahh(copy);
                    }
                    parts.wbs = false;
                    parts.wbm.Clear();
                    for(int index = 0;index < parts.wbb.Count;index++)
                    {
                        ContentTypeDefault relationship = parts.wbb[index];
                        glossaryRelationships.wav.ahh(relationship);
                    }
                    parts.wbb.Clear();
                    if(bil.StyleDefinitions != null)
                    {
                        string stylesName = StringHelper.vtr(60818);
                        string stylesPath = StringHelper.vtr(59214) + stylesName;
                        ContentTypeDefault stylesRelationship = new ContentTypeDefault(StringHelper.vtr(2120),stylesName);
                        glossaryRelationships.wav.ahh(stylesRelationship);
                        agl(stylesPath,bil.StyleDefinitions.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + stylesPath,StringHelper.vtr(60769));
                    }
                    if(bil.NumberingDefinitions != null)
                    {
                        string numberingName = StringHelper.vtr(60146);
                        string numberingPath = StringHelper.vtr(59214) + numberingName;
                        ContentTypeDefault numberingRelationship = new ContentTypeDefault(StringHelper.vtr(2523),numberingName);
                        glossaryRelationships.wav.ahh(numberingRelationship);
                        parts.wbs = true;
                        agl(numberingPath,bil.NumberingDefinitions.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + numberingPath,StringHelper.vtr(60108));
                        ContentTypeOverrides numberingRelationships = new ContentTypeOverrides();
                        foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                        {
                            numberingRelationships.wav.ahh(relationship);
                        }
                        if(numberingRelationships.wav.Count > 0)
                        {
                            agl(StringHelper.vtr(59231) + numberingName + StringHelper.vtr(32362),numberingRelationships.ToString());
                        }
                        parts.wbs = false;
                        parts.wbm.Clear();
                    }
                    if(bil.aqu != null && bil.aqu.Fonts.Count > 0)
                    {
                        string fontsName = StringHelper.vtr(60011);
                        string fontsPath = StringHelper.vtr(59214) + fontsName;
                        ContentTypeDefault fontsRelationship = new ContentTypeDefault(StringHelper.vtr(2453),fontsName);
                        glossaryRelationships.wav.ahh(fontsRelationship);
                        agl(fontsPath,bil.aqu.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + fontsPath,StringHelper.vtr(60005));
                        ContentTypeOverrides fontRelationships = new ContentTypeOverrides();
                        foreach(ContentTypeDefault relationship in parts.wbg.Keys)
                        {
                            agm(StringHelper.vtr(59214) + relationship.way,parts.wbg[relationship]);
                            fontRelationships.wav.ahh(relationship);
                        }
                        if(fontRelationships.wav.Count > 0)
                        {
                            agl(StringHelper.vtr(59231) + fontsName + StringHelper.vtr(32362),fontRelationships.ToString());
                        }
                    }
                    // Glossary settings follow the same test as the document's settings. A
                    // mail-merge data source found here gets its own override key and a separate
                    // recipients part.
                    string glossarySettingsXml = bil.aqv.ToString();
                    if(Independentsoft.Office.Word.Settings.bdo(glossarySettingsXml) == false)
                    {
                        string settingsName = StringHelper.vtr(59952);
                        string settingsPath = StringHelper.vtr(59214) + settingsName;
                        ContentTypeDefault settingsRelationship = new ContentTypeDefault(StringHelper.vtr(2343),settingsName);
                        glossaryRelationships.wav.ahh(settingsRelationship);
                        agl(settingsPath,glossarySettingsXml);
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + settingsPath,StringHelper.vtr(59907));
                        ContentTypeOverrides settingsRelationships = new ContentTypeOverrides();
                        if(bil.aqv.MailMergeSettings != null)
                        {
                            if(parts.wbq != null && parts.wbp != null)
                            {
                                ContentTypeDefault dataSourceRelationship = (ContentTypeDefault)parts.wbq;
                                Independentsoft.Office.Word.MailMerge.Recipients recipients = (Independentsoft.Office.Word.MailMerge.Recipients)parts.wbp;
                                afx.OverrideContentTypes.Add(StringHelper.vtr(59170),StringHelper.vtr(60327));
                                agl(StringHelper.vtr(59137),recipients.ToString());
                                settingsRelationships.wav.ahh(dataSourceRelationship);
                            }
                            if(parts.wbt != null)
                            {
                                ContentTypeDefault relationship = (ContentTypeDefault)parts.wbt;
                                settingsRelationships.wav.ahh(relationship);
                            }
                            if(parts.wbu != null)
                            {
                                ContentTypeDefault relationship = (ContentTypeDefault)parts.wbu;
                                settingsRelationships.wav.ahh(relationship);
                            }
                        }
                        if(bil.aqv.AttachedTemplate != null)
                        {
                            ContentTypeDefault templateRelationship = (ContentTypeDefault)parts.wbv;
                            settingsRelationships.wav.ahh(templateRelationship);
                        }
                        if(settingsRelationships.wav.Count > 0)
                        {
                            agl(StringHelper.vtr(58593),settingsRelationships.ToString());
                        }
                    }
                    string glossaryWebSettingsXml = bil.aqw.ToString();
                    if(Independentsoft.Office.Word.WebSettings.bhs(glossaryWebSettingsXml) == false)
                    {
                        string webSettingsName = StringHelper.vtr(60248);
                        string webSettingsPath = StringHelper.vtr(59214) + webSettingsName;
                        ContentTypeDefault webSettingsRelationship = new ContentTypeDefault(StringHelper.vtr(1778),webSettingsName);
                        glossaryRelationships.wav.ahh(webSettingsRelationship);
                        agl(webSettingsPath,glossaryWebSettingsXml);
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + webSettingsPath,StringHelper.vtr(60200));
                    }
                    // Headers and footers gathered while the glossary was serialized are numbered
                    // from 1 again. They are placed in the glossary folder, so their names do not
                    // collide with the document's.
                    if(parts.wbo.Count > 0)
                    {
                        int footerIndex = 1;
                        foreach(string footerKey in parts.wbo.Keys)
                        {
                            string footerName = StringHelper.vtr(59641) + footerIndex.ToString() + StringHelper.vtr(59634);
                            ContentTypeDefault footerRelationship = new ContentTypeDefault(StringHelper.vtr(2278),footerName);
                            footerRelationship.way = footerName;
                            footerRelationship.waw = footerKey;
                            glossaryRelationships.wav.ahh(footerRelationship);
                            string footerPath = StringHelper.vtr(59214) + footerName;
                            parts.wbs = true;
                            parts.wbr = true;
                            agl(footerPath,parts.wbo[footerKey].ToString());
                            ContentTypeOverrides footerRelationships = new ContentTypeOverrides();
                            for(int index = 0;index < parts.wbb.Count;index++)
                            {
                                ContentTypeDefault relationship = parts.wbb[index];
                                footerRelationships.wav.ahh(relationship);
                            }
                            parts.wbb.Clear();
                            foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                            {
                                footerRelationships.wav.ahh(relationship);
                            }
                            foreach(ContentTypeDefault relationship in parts.wbl.Keys)
                            {
                                footerRelationships.wav.ahh(relationship);
                            }
                            if(footerRelationships.wav.Count > 0)
                            {
                                agl(StringHelper.vtr(59231) + footerName + StringHelper.vtr(32362),footerRelationships.ToString());
                            }
                            parts.wbs = false;
                            parts.wbr = false;
                            parts.wbm.Clear();
                            parts.wbl.Clear();
                            afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + footerPath,StringHelper.vtr(59592));
                            footerIndex++;
                        }
                    }
                    if(parts.wbn.Count > 0)
                    {
                        int headerIndex = 1;
                        foreach(string headerKey in parts.wbn.Keys)
                        {
                            string headerName = StringHelper.vtr(59526) + headerIndex.ToString() + StringHelper.vtr(59634);
                            ContentTypeDefault headerRelationship = new ContentTypeDefault(StringHelper.vtr(2227),headerName);
                            headerRelationship.way = headerName;
                            headerRelationship.waw = headerKey;
                            glossaryRelationships.wav.ahh(headerRelationship);
                            string headerPath = StringHelper.vtr(59214) + headerName;
                            parts.wbs = true;
                            parts.wbr = true;
                            agl(headerPath,parts.wbn[headerKey].ToString());
                            ContentTypeOverrides headerRelationships = new ContentTypeOverrides();
                            for(int index = 0;index < parts.wbb.Count;index++)
                            {
                                ContentTypeDefault relationship = parts.wbb[index];
                                headerRelationships.wav.ahh(relationship);
                            }
                            parts.wbb.Clear();
                            foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                            {
                                headerRelationships.wav.ahh(relationship);
                            }
                            foreach(ContentTypeDefault relationship in parts.wbl.Keys)
                            {
                                headerRelationships.wav.ahh(relationship);
                            }
                            if(headerRelationships.wav.Count > 0)
                            {
                                agl(StringHelper.vtr(59231) + headerName + StringHelper.vtr(32362),headerRelationships.ToString());
                            }
                            parts.wbs = false;
                            parts.wbr = false;
                            parts.wbm.Clear();
                            parts.wbl.Clear();
                            afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + headerPath,StringHelper.vtr(59551));
                            headerIndex++;
                        }
                    }
                    if(bil.aqx != null && bil.aqx.Footnotes.Count > 0)
                    {
                        string footnotesName = StringHelper.vtr(59477);
                        string footnotesPath = StringHelper.vtr(59214) + footnotesName;
                        ContentTypeDefault footnotesRelationship = new ContentTypeDefault(StringHelper.vtr(1666),footnotesName);
                        glossaryRelationships.wav.ahh(footnotesRelationship);
                        agl(footnotesPath,bil.aqx.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + footnotesPath,StringHelper.vtr(59431));
                    }
                    if(bil.aqy != null && bil.aqy.Endnotes.Count > 0)
                    {
                        string endnotesName = StringHelper.vtr(59890);
                        string endnotesPath = StringHelper.vtr(59214) + endnotesName;
                        ContentTypeDefault endnotesRelationship = new ContentTypeDefault(StringHelper.vtr(1628),endnotesName);
                        glossaryRelationships.wav.ahh(endnotesRelationship);
                        agl(endnotesPath,bil.aqy.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + endnotesPath,StringHelper.vtr(59853));
                    }
                    if(bil.aqr != null && bil.aqr.Comments.Count > 0)
                    {
                        string commentsName = StringHelper.vtr(59801);
                        string commentsPath = StringHelper.vtr(59214) + commentsName;
                        ContentTypeDefault commentsRelationship = new ContentTypeDefault(StringHelper.vtr(2031),commentsName);
                        glossaryRelationships.wav.ahh(commentsRelationship);
                        agl(commentsPath,bil.aqr.ToString());
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + commentsPath,StringHelper.vtr(59796));
                    }
                    // The glossary relationship file is written only after every glossary sub-part
                    // has added its entry, and only when there is at least one entry.
                    if(glossaryRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(59231) + glossaryName + StringHelper.vtr(32362),glossaryRelationships.ToString());
                    }
                }
                // Embedded objects are written under the word folder and linked from the document.
                // Paths with the excluded ending get no override and fall back to their
                // extension's default content type.
                foreach(ContentTypeDefault relationship in parts.wbd.Keys)
                {
                    afz.wav.ahh(relationship);
                    string embeddedPath = StringHelper.vtr(60783) + relationship.way;
                    agm(embeddedPath,(byte[])parts.wbd[relationship]);
                    if(embeddedPath.EndsWith(StringHelper.vtr(58587)) == false)
                    {
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + embeddedPath,StringHelper.vtr(60464));
                    }
                }
                // Charts are numbered from 1 in key order. The relationship target is rewritten to
                // the chart's relative path before the relationship is added, so the body
                // reference points to the renamed part.
                int chartIndex = 1;
                foreach(ContentTypeDefault chartRelationship in parts.wbe.Keys)
                {
                    string chartName = StringHelper.vtr(58589) + chartIndex.ToString() + StringHelper.vtr(59634);
                    string chartPath = StringHelper.vtr(58583) + chartName;
                    chartRelationship.way = StringHelper.vtr(58530) + chartName;
                    afz.wav.ahh(chartRelationship);
                    // The chart's embedded-data map is cleared before the chart is serialized, so
                    // it holds only what this chart adds.
                    parts.wbc.Clear();
                    agl(chartPath,parts.wbe[chartRelationship].ToString());
                    afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + chartPath,StringHelper.vtr(58554));
                    ContentTypeOverrides chartRelationships = new ContentTypeOverrides();
                    foreach(ContentTypeDefault embeddedRelationship in parts.wbc.Keys)
                    {
                        chartRelationships.wav.ahh(embeddedRelationship);
                        string embeddedPath = embeddedRelationship.way;
                        // Leading dots are stripped from a relative target, and the result is
                        // re-rooted under a fixed prefix to form the package path of the embedded
                        // data.
                        embeddedPath = embeddedPath.TrimStart(new char[]{'.'});
                        embeddedPath = StringHelper.vtr(59637) + embeddedPath;
                        agm(embeddedPath,parts.wbc[embeddedRelationship]);
                    }
                    ChartSpace chart = (ChartSpace)parts.wbe[chartRelationship];
                    // A chart's package bytes are written as a numbered part that shares the
                    // chart's index, and are linked from the chart's relationship list.
                    if(chart.wlj != null)
                    {
                        string packageName = StringHelper.vtr(58488) + chartIndex.ToString() + StringHelper.vtr(59634);
                        string packagePath = StringHelper.vtr(58442) + packageName;
                        agm(packagePath,chart.wlj);
                        ContentTypeDefault packageRelationship = new ContentTypeDefault(StringHelper.vtr(58438),StringHelper.vtr(58388) + packageName);
                        chartRelationships.wav.ahh(packageRelationship);
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + packagePath,StringHelper.vtr(58850));
                    }
                    if(chart.UserShapes != null)
                    {
                        string drawingName = StringHelper.vtr(58786) + chartIndex.ToString() + StringHelper.vtr(59634);
                        string drawingPath = StringHelper.vtr(58813) + drawingName;
                        agl(drawingPath,chart.UserShapes.ToString());
                        ContentTypeDefault drawingRelationship = new ContentTypeDefault(StringHelper.vtr(58766),StringHelper.vtr(58706) + drawingName);
                        // The drawing relationship id is a prefix plus the hash code of the
                        // user-shapes object. The id therefore changes between runs unless that
                        // object's hash is stable.
                        drawingRelationship.waw = StringHelper.vtr(24891) + chart.UserShapes.GetHashCode().ToString();
                        chartRelationships.wav.ahh(drawingRelationship);
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + drawingPath,StringHelper.vtr(58669));
                    }
                    if(chartRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(58085) + chartName + StringHelper.vtr(32362),chartRelationships.ToString());
                    }
                    chartIndex++;
                }
                // Each diagram becomes four parts: data, layout, style and colors. All four share
                // one index, which is incremented right after the names are built.
                int diagramIndex = 1;
                foreach(ContentTypeDefault diagramKey in parts.wbf.Keys)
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
                    Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)parts.wbf[diagramKey];
                    ContentTypeDefault dataRelationship = new ContentTypeDefault(StringHelper.vtr(58018),dataPath);
                    // Each of the four relationship ids is a prefix plus the hash code of the
                    // matching diagram object, and the body references those ids.
                    dataRelationship.waw = StringHelper.vtr(24891) + diagram.DataModel.GetHashCode().ToString();
                    ContentTypeDefault layoutRelationship = new ContentTypeDefault(StringHelper.vtr(57970),layoutPath);
                    layoutRelationship.waw = StringHelper.vtr(24891) + diagram.Layout.GetHashCode().ToString();
                    ContentTypeDefault styleRelationship = new ContentTypeDefault(StringHelper.vtr(57856),stylePath);
                    styleRelationship.waw = StringHelper.vtr(24891) + diagram.Style.GetHashCode().ToString();
                    ContentTypeDefault colorsRelationship = new ContentTypeDefault(StringHelper.vtr(58282),colorsPath);
                    colorsRelationship.waw = StringHelper.vtr(24891) + diagram.ColorTransform.GetHashCode().ToString();
                    afz.wav.ahh(dataRelationship);
                    afz.wav.ahh(layoutRelationship);
                    afz.wav.ahh(styleRelationship);
                    afz.wav.ahh(colorsRelationship);
                    // The capture map is cleared before each of the four diagram parts is
                    // serialized. Each part's relationship file then lists only what that part
                    // referenced, with the target prefix added.
                    parts.wbs = true;
                    parts.wbm.Clear();
                    ContentTypeOverrides dataRelationships = new ContentTypeOverrides();
                    agl(StringHelper.vtr(60783) + dataPath,diagram.DataModel.nhk());
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        dataRelationships.wav.ahh(copy);
                    }
                    if(dataRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(58232) + dataName + StringHelper.vtr(32362),dataRelationships.ToString());
                    }
                    parts.wbm.Clear();
                    ContentTypeOverrides layoutRelationships = new ContentTypeOverrides();
                    agl(StringHelper.vtr(60783) + layoutPath,diagram.Layout.ToString());
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        layoutRelationships.wav.ahh(copy);
                    }
                    if(layoutRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(58232) + layoutName + StringHelper.vtr(32362),layoutRelationships.ToString());
                    }
                    parts.wbm.Clear();
                    ContentTypeOverrides styleRelationships = new ContentTypeOverrides();
                    agl(StringHelper.vtr(60783) + stylePath,diagram.Style.ToString());
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        styleRelationships.wav.ahh(copy);
                    }
                    if(styleRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(58232) + styleName + StringHelper.vtr(32362),styleRelationships.ToString());
                    }
                    parts.wbm.Clear();
                    ContentTypeOverrides colorsRelationships = new ContentTypeOverrides();
                    agl(StringHelper.vtr(60783) + colorsPath,diagram.ColorTransform.ToString());
                    foreach(ContentTypeDefault relationship in parts.wbm.Keys)
                    {
                        ContentTypeDefault copy = relationship.agy();
                        copy.way = StringHelper.vtr(58903) + relationship.way;
                        colorsRelationships.wav.ahh(copy);
                    }
                    if(colorsRelationships.wav.Count > 0)
                    {
                        agl(StringHelper.vtr(58232) + colorsName + StringHelper.vtr(32362),colorsRelationships.ToString());
                    }
                    parts.wbs = false;
                    parts.wbm.Clear();
                    afx.OverrideContentTypes.Add(StringHelper.vtr(58179) + dataPath,StringHelper.vtr(58180));
                    afx.OverrideContentTypes.Add(StringHelper.vtr(58179) + layoutPath,StringHelper.vtr(58140));
                    afx.OverrideContentTypes.Add(StringHelper.vtr(58179) + stylePath,StringHelper.vtr(57514));
                    afx.OverrideContentTypes.Add(StringHelper.vtr(58179) + colorsPath,StringHelper.vtr(57441));
                }
                // Image parts are written and linked from the document. An extension is taken from
                // the text after the last separator and lowercased, then registered as a default
                // only if it is missing. For example, an image named a.PNG registers "png" once.
                foreach(ContentTypeDefault relationship in parts.wbh.Keys)
                {
                    afz.wav.ahh(relationship);
                    string imagePath = StringHelper.vtr(60783) + relationship.way;
                    agm(imagePath,parts.wbh[relationship]);
                    int dotIndex = imagePath.LastIndexOf(StringHelper.vtr(32357));
                    if(dotIndex > -1)
                    {
                        string extension = imagePath.Substring(dotIndex + 1);
                        extension = extension.ToLower();
                        if(afx.DefaultContentTypes.ContainsKey(extension) == false)
                        {
                            afx.DefaultContentTypes.Add(extension,StringHelper.vtr(57407) + extension);
                        }
                    }
                }
                foreach(ContentTypeDefault relationship in parts.wbi.Keys)
                {
                    afz.wav.ahh(relationship);
                    string partPath = StringHelper.vtr(60783) + relationship.way;
                    agm(partPath,parts.wbi[relationship]);
                    // Other binary parts get an override only when the path has none yet, so a
                    // part already registered keeps its earlier content type.
                    if(afx.OverrideContentTypes.ContainsKey(StringHelper.vtr(27454) + partPath) == false)
                    {
                        afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,StringHelper.vtr(57392));
                    }
                }
                foreach(ContentTypeDefault relationship in parts.wbj.Keys)
                {
                    afz.wav.ahh(relationship);
                    string partPath = StringHelper.vtr(60783) + relationship.way;
                    agm(partPath,parts.wbj[relationship]);
                    // A part with no recorded content type is still written and linked, but gets
                    // no override.
                    string contentType = parts.wbk.ContainsKey(relationship) != false ? parts.wbk[relationship] : null;
                    if(contentType != null)
                    {
                        if(afx.OverrideContentTypes.ContainsKey(StringHelper.vtr(27454) + partPath) == false)
                        {
                            afx.OverrideContentTypes.Add(StringHelper.vtr(27454) + partPath,contentType);
                        }
                    }
                }
                // Pending raw parts are written at their own paths. Any new lowercase extension
                // gets a default entry built from a prefix and that extension.
                foreach(string partPath in agf.Keys)
                {
                    agm(partPath,agf[partPath]);
                    int dotIndex = partPath.LastIndexOf(StringHelper.vtr(32357));
                    if(dotIndex > -1)
                    {
                        string extension = partPath.Substring(dotIndex + 1);
                        extension = extension.ToLower();
                        if(afx.DefaultContentTypes.ContainsKey(extension) == false)
                        {
                            afx.DefaultContentTypes.Add(extension,StringHelper.vtr(57842) + extension);
                        }
                    }
                }
                // The three index parts are written last: the document relationships, the package
                // relationships and the content-type table. Each is complete only after every part
                // above has added its entries.
                agl(StringHelper.vtr(57805),afz.ToString());
                agl(StringHelper.vtr(57768),afy.ToString());
                agl(StringHelper.vtr(25124),afx.ToString());
                saveContext.bea = null;
                infosBuilder.ajw = null;
                // The package is finished before the helper's static state is reset. The reset
                // happens only on the success path.
                afv.sh();
                PackagePartsRelationshipHelper.ail();
            }
            finally
            {
                if(lockTaken) System.Threading.Monitor.Exit(this);
            }
            return afv;
        }
    }
}
