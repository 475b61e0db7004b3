using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office
{
    /// <summary>
    /// Extended application properties of a package, read from and written back to the
    /// extended-properties XML part. Every value is nullable so that only elements actually present
    /// are written again.
    /// </summary>
    internal class ApplicationProperty
    {
        private string applicationName;
        private string applicationVersion;
        private int? characterCount;
        private int? lastCharacterCount;
        private string company;
        private string digitalSignature;
        private int? documentSecurity;
        private string headingPairs;
        private IList<HeadingPair> headingPairsList = new List<HeadingPair>();
        private IList<string> titlesOfPartsList = new List<string>();
        private string hiddenSlideCount;
        private string hyperlinkList;
        private string relativeHyperlinkBase;
        private bool? hyperlinksChanged;
        private int? lineCount;
        private bool? linksUpToDate;
        private string manager;
        private int? multimediaClipCount;
        private int? noteCount;
        private int? pageCount;
        private int? paragraphCount;
        private string presentationFormat;
        private int? slideCount;
        private bool? enableScaling;
        private bool? isSharedDocument;
        private string templateName;
        private string partTitles;
        private long? totalTime;
        private int? wordCount;
        /// <summary>
        /// Set by the buffer constructor so that a parsed but empty part still counts as content
        /// and is written back.
        /// </summary>
        internal bool present = false;
        /// <summary>
        /// These flags keep an empty HeadingPairs or TitlesOfParts element on output even when its
        /// list ends up empty.
        /// </summary>
        private bool hasHeadingPairs = false;
        private bool hasTitlesOfParts = false;

        internal bool HasContent
        {
            get
            {
                // True when anything was parsed or set; headingPairs and partTitles are only
                // counted here and are never written by ToString.
                return present || applicationName != null || applicationVersion != null || company != null || digitalSignature != null || headingPairs != null || hiddenSlideCount != null || hyperlinkList != null || relativeHyperlinkBase != null || manager != null || presentationFormat != null || templateName != null || partTitles != null ||
                        characterCount != null || lastCharacterCount != null || documentSecurity != null || hyperlinksChanged != null || lineCount != null || linksUpToDate != null || multimediaClipCount != null || noteCount != null || pageCount != null || paragraphCount != null || slideCount != null || enableScaling != null || isSharedDocument != null || totalTime != null || wordCount != null ||
                        headingPairsList.Count > 0 || titlesOfPartsList.Count > 0;
            }
        }



        internal ApplicationProperty()
        {

        }

        /// <summary>
        /// Parse throws FormatException if a numeric element holds text that is not an integer.
        /// </summary>
        internal ApplicationProperty(byte[] buffer)
        {
            present = true;
            Parse(buffer);
        }

        /// <summary>
        /// HLinks is captured in a separate pass as raw inner XML, because the main loop reads only
        /// element text and would lose its nested structure.
        /// </summary>
        private void ParseHyperlinkList(byte[] buffer)
        {
            using(MemoryStream stream = new MemoryStream(buffer))
            {
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement() && reader.LocalName == "HLinks" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            hyperlinkList = reader.ReadInnerXml();
                            // Only the first HLinks element is kept.
                            return;
                        }
                    }
                }
            }
        }

        private void Parse(byte[] buffer)
        {
            // Runs before the main pass, which has no HLinks branch, so the raw list is kept
            // without being parsed twice.
            ParseHyperlinkList(buffer);

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                while (reader.XmlReader.Read())
                {
                    if (!reader.IsNonStructuralNode())
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Template" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            templateName = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "TotalTime" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            // An empty element leaves the value null, so it is not written back.
                            if (text != null && text.Length > 0)
                            {
                                // long.Parse throws on non-numeric or out-of-range text and aborts
                                // the whole parse.
                                totalTime = long.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Pages" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                pageCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Words" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                wordCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "CharactersWithSpaces" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                lastCharacterCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Characters" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                characterCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Notes" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                noteCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Slides" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                slideCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "HiddenSlides" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            // Kept as a string, unlike the other counts, so its text is written
                            // back exactly as read.
                            hiddenSlideCount = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "MMClips" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                multimediaClipCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "PresentationFormat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            presentationFormat = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Application" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            applicationName = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AppVersion" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            applicationVersion = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Company" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            company = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Manager" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            manager = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "HyperlinkBase" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            relativeHyperlinkBase = reader.ReadString();
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "DocSecurity" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                documentSecurity = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Lines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                lineCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Paragraphs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            string text = reader.ReadString();

                            if (text != null && text.Length > 0)
                            {
                                paragraphCount = int.Parse(text);
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "HeadingPairs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            // Set before reading children so an empty HeadingPairs is still
                            // written back.
                            hasHeadingPairs = true;

                            // Walks the vector inside HeadingPairs. Each lpstr begins a new pair
                            // and the following i4 sets that pair's count. For example lpstr
                            // "Title", i4 "1" gives one pair (Title, 1).
                            while (true)
                            {
                                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lpstr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")
                                {
                                    HeadingPair headingPair = new HeadingPair();
                                    headingPair.Name = reader.ReadString();
                                    headingPairsList.Add(headingPair);
                                }
                                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "i4" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")
                                {
                                    string text = reader.ReadString();

                                    // An i4 with no preceding lpstr has no pair to attach to and
                                    // is dropped.
                                    if (text != null && text.Length > 0 && headingPairsList.Count > 0)
                                    {
                                        headingPairsList[headingPairsList.Count - 1].PartCount = int.Parse(text);
                                    }
                                }

                                // Stops on the closing tag, or at once on a self-closing
                                // HeadingPairs, leaving the outer loop to move past it.
                                if (reader.XmlReader.LocalName == "HeadingPairs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.XmlReader.Read();
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "TitlesOfParts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            // Set before reading children so an empty TitlesOfParts is still
                            // written back.
                            hasTitlesOfParts = true;

                            while (true)
                            {
                                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lpstr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")
                                {
                                    // Titles are kept in document order; ToString writes them back
                                    // in the same order.
                                    titlesOfPartsList.Add(reader.ReadString());
                                }

                                // Stops on the closing tag or a self-closing element, as the
                                // HeadingPairs loop does.
                                if (reader.XmlReader.LocalName == "TitlesOfParts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.XmlReader.Read();
                            }
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ScaleCrop" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            enableScaling = ParseBoolean(reader.ReadString());
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "LinksUpToDate" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            linksUpToDate = ParseBoolean(reader.ReadString());
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "SharedDoc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            isSharedDocument = ParseBoolean(reader.ReadString());
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "HyperlinksChanged" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties")
                        {
                            hyperlinksChanged = ParseBoolean(reader.ReadString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only "true" and "1" count as true; any other text, including "True" or an empty string,
        /// becomes false rather than failing.
        /// </summary>
        private static bool ParseBoolean(string value)
        {
            return value == "true" || value == "1";
        }

        /// <summary>
        /// Heading pairs are cloned one by one so that editing the clone's pairs leaves this
        /// instance unchanged; strings are immutable and are shared.
        /// </summary>
        internal ApplicationProperty Clone()
        {
            ApplicationProperty clone = new ApplicationProperty();
            clone.applicationName = applicationName;
            clone.applicationVersion = applicationVersion;
            clone.characterCount = characterCount;
            clone.company = company;
            clone.digitalSignature = digitalSignature;
            clone.documentSecurity = documentSecurity;
            clone.enableScaling = enableScaling;
            clone.headingPairs = headingPairs;
            clone.hiddenSlideCount = hiddenSlideCount;
            clone.hyperlinkList = hyperlinkList;
            clone.hyperlinksChanged = hyperlinksChanged;
            clone.isSharedDocument = isSharedDocument;
            clone.lastCharacterCount = lastCharacterCount;
            clone.lineCount = lineCount;
            clone.linksUpToDate = linksUpToDate;
            clone.manager = manager;
            clone.multimediaClipCount = multimediaClipCount;
            clone.noteCount = noteCount;
            clone.pageCount = pageCount;
            clone.paragraphCount = paragraphCount;
            clone.partTitles = partTitles;
            clone.presentationFormat = presentationFormat;
            clone.slideCount = slideCount;
            clone.relativeHyperlinkBase = relativeHyperlinkBase;
            clone.templateName = templateName;
            clone.totalTime = totalTime;
            clone.wordCount = wordCount;

            foreach (HeadingPair headingPair in headingPairsList)
            {
                clone.headingPairsList.Add(headingPair.Clone());
            }

            foreach(string title in titlesOfPartsList)
            {
                clone.titlesOfPartsList.Add(title);
            }

            clone.hasHeadingPairs = hasHeadingPairs;
            clone.hasTitlesOfParts = hasTitlesOfParts;
            clone.present = present;
            return clone;
        }

        public override string ToString()
        {
            // Elements are written in a fixed order whatever order they were read in, and only
            // those whose value is not null.
            string text = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
            text += "<Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties\" xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\">";

            if (templateName != null)
            {
                text += "<Template>" + Util.EncodeEscapeCharacters(templateName) + "</Template>";
            }

            if (applicationName != null)
            {
                text += "<Application>" + Util.EncodeEscapeCharacters(applicationName) + "</Application>";
            }

            if (applicationVersion != null)
            {
                text += "<AppVersion>" + Util.EncodeEscapeCharacters(applicationVersion) + "</AppVersion>";
            }

            if (company != null)
            {
                text += "<Company>" + Util.EncodeEscapeCharacters(company) + "</Company>";
            }

            if (manager != null)
            {
                text += "<Manager>" + Util.EncodeEscapeCharacters(manager) + "</Manager>";
            }

            if (characterCount != null)
            {
                text += "<Characters>" + characterCount.Value.ToString() + "</Characters>";
            }

            if (lineCount != null)
            {
                text += "<Lines>" + lineCount.Value.ToString() + "</Lines>";
            }

            if (wordCount != null)
            {
                text += "<Words>" + wordCount.Value.ToString() + "</Words>";
            }

            if (lastCharacterCount != null)
            {
                text += "<CharactersWithSpaces>" + lastCharacterCount.Value.ToString() + "</CharactersWithSpaces>";
            }

            if (hyperlinkList != null)
            {
                // HLinks was stored as raw inner XML, so it is written unescaped to reproduce the
                // original markup.
                text += "<HLinks>" + hyperlinkList + "</HLinks>";
            }

            if (paragraphCount != null)
            {
                text += "<Paragraphs>" + paragraphCount.Value.ToString() + "</Paragraphs>";
            }

            if (pageCount != null)
            {
                text += "<Pages>" + pageCount.Value.ToString() + "</Pages>";
            }

            if (presentationFormat != null)
            {
                text += "<PresentationFormat>" + Util.EncodeEscapeCharacters(presentationFormat) + "</PresentationFormat>";
            }

            if (slideCount != null)
            {
                text += "<Slides>" + slideCount.Value.ToString() + "</Slides>";
            }

            if (noteCount != null)
            {
                text += "<Notes>" + noteCount.Value.ToString() + "</Notes>";
            }

            if (hiddenSlideCount != null)
            {
                text += "<HiddenSlides>" + Util.EncodeEscapeCharacters(hiddenSlideCount) + "</HiddenSlides>";
            }

            if (multimediaClipCount != null)
            {
                text += "<MMClips>" + multimediaClipCount.Value.ToString() + "</MMClips>";
            }

            if (totalTime != null)
            {
                text += "<TotalTime>" + totalTime.Value.ToString() + "</TotalTime>";
            }

            if (documentSecurity != null)
            {
                text += "<DocSecurity>" + documentSecurity.Value.ToString() + "</DocSecurity>";
            }

            if (enableScaling != null)
            {
                text += "<ScaleCrop>" + (enableScaling.Value ? "true" : "false") + "</ScaleCrop>";
            }

            if (hasHeadingPairs || headingPairsList.Count > 0)
            {
                // The vector holds two variants per pair, a name and a count, so its size is twice
                // the pair count: three pairs give size 6.
                text += "<HeadingPairs><vt:vector size=\"" + (headingPairsList.Count * 2).ToString() + "\" baseType=\"variant\">";

                for (int i = 0; i < headingPairsList.Count; i++)
                {
                    // A null name is written as an empty lpstr so the vector keeps its declared
                    // size.
                    text += "<vt:variant><vt:lpstr>" + (headingPairsList[i].Name!=null ? Util.EncodeEscapeCharacters(headingPairsList[i].Name) : "") + "</vt:lpstr></vt:variant>";
                    text += "<vt:variant><vt:i4>" + headingPairsList[i].PartCount.ToString() + "</vt:i4></vt:variant>";
                }
               
                text += "</vt:vector></HeadingPairs>";
            }

            if (hasTitlesOfParts || titlesOfPartsList.Count > 0)
            {
                // One lpstr per title, so size equals the title count.
                text += "<TitlesOfParts><vt:vector size=\"" + titlesOfPartsList.Count.ToString() + "\" baseType=\"lpstr\">";

                for (int i = 0; i < titlesOfPartsList.Count; i++)
                {
                    text += "<vt:lpstr>" + (titlesOfPartsList[i]!=null ? Util.EncodeEscapeCharacters(titlesOfPartsList[i]) : "") + "</vt:lpstr>";
                }

                text += "</vt:vector></TitlesOfParts>";
            }

            if (linksUpToDate != null)
            {
                text += "<LinksUpToDate>" + (linksUpToDate.Value ? "true" : "false") + "</LinksUpToDate>";
            }

            if (isSharedDocument != null)
            {
                text += "<SharedDoc>" + (isSharedDocument.Value ? "true" : "false") + "</SharedDoc>";
            }

            if (relativeHyperlinkBase != null)
            {
                text += "<HyperlinkBase>" + Util.EncodeEscapeCharacters(relativeHyperlinkBase) + "</HyperlinkBase>";
            }

            if (hyperlinksChanged != null)
            {
                text += "<HyperlinksChanged>" + (hyperlinksChanged.Value ? "true" : "false") + "</HyperlinksChanged>";
            }

            text += "</Properties>";
            return text;
        }

        internal string ApplicationName
        {
            get
            {
                return applicationName;
            }
            set
            {
                applicationName = value;
            }
        }

        internal string ApplicationVersion
        {
            get
            {
                return applicationVersion;
            }
            set
            {
                applicationVersion = value;
            }
        }

        internal int CharacterCount
        {
            get
            {
                // The int and bool getters report 0 or false for an unset value, which hides
                // whether it is unset; setting any of them makes the value non-null so it is
                // always written afterwards.
                return characterCount != null ? (int)characterCount : 0;
            }
            set
            {
                characterCount = value;
            }
        }

        internal int LastCharacterCount
        {
            get
            {
                return lastCharacterCount != null ? (int)lastCharacterCount : 0;
            }
            set
            {
                lastCharacterCount = value;
            }
        }

        internal string Company
        {
            get
            {
                return company;
            }
            set
            {
                company = value;
            }
        }

        internal string DigitalSignature
        {
            get
            {
                return digitalSignature;
            }
            set
            {
                digitalSignature = value;
            }
        }

        internal int DocumentSecurity
        {
            get
            {
                return documentSecurity != null ? (int)documentSecurity : 0;
            }
            set
            {
                documentSecurity = value;
            }
        }

        internal string HeadingPairs
        {
            get
            {
                return headingPairs;
            }
            set
            {
                headingPairs = value;
            }
        }

        internal IList<HeadingPair> HeadingPairsList
        {
            get
            {
                return headingPairsList;
            }
        }

        internal IList<string> TitlesOfPartsList
        {
            get
            {
                return titlesOfPartsList;
            }
        }

        internal bool HasHeadingPairs
        {
            get
            {
                return hasHeadingPairs;
            }
            set
            {
                hasHeadingPairs = value;
            }
        }

        internal bool HasTitlesOfParts
        {
            get
            {
                return hasTitlesOfParts;
            }
            set
            {
                hasTitlesOfParts = value;
            }
        }

        internal string HiddenSlideCount
        {
            get
            {
                return hiddenSlideCount;
            }
            set
            {
                hiddenSlideCount = value;
            }
        }

        internal string HyperlinkList
        {
            get
            {
                return hyperlinkList;
            }
            set
            {
                hyperlinkList = value;
            }
        }

        internal string RelativeHyperlinkBase
        {
            get
            {
                return relativeHyperlinkBase;
            }
            set
            {
                relativeHyperlinkBase = value;
            }
        }

        internal bool HyperlinksChanged
        {
            get
            {
                return hyperlinksChanged != null ? (bool)hyperlinksChanged : false;
            }
            set
            {
                hyperlinksChanged = value;
            }
        }

        internal int LineCount
        {
            get
            {
                return lineCount != null ? (int)lineCount : 0;
            }
            set
            {
                lineCount = value;
            }
        }

        internal bool LinksUpToDate
        {
            get
            {
                return linksUpToDate != null ? (bool)linksUpToDate : false;
            }
            set
            {
                linksUpToDate = value;
            }
        }

        internal string Manager
        {
            get
            {
                return manager;
            }
            set
            {
                manager = value;
            }
        }

        internal int MultimediaClipCount
        {
            get
            {
                return multimediaClipCount != null ? (int)multimediaClipCount : 0;
            }
            set
            {
                multimediaClipCount = value;
            }
        }

        internal int SlideCount
        {
            get
            {
                return slideCount != null ? (int)slideCount : 0;
            }
            set
            {
                slideCount = value;
            }
        }

        internal int NoteCount
        {
            get
            {
                return noteCount != null ? (int)noteCount : 0;
            }
            set
            {
                noteCount = value;
            }
        }

        internal int PageCount
        {
            get
            {
                return pageCount != null ? (int)pageCount : 0;
            }
            set
            {
                pageCount = value;
            }
        }

        internal int ParagraphCount
        {
            get
            {
                return paragraphCount != null ? (int)paragraphCount : 0;
            }
            set
            {
                paragraphCount = value;
            }
        }

        internal string PresentationFormat
        {
            get
            {
                return presentationFormat;
            }
            set
            {
                presentationFormat = value;
            }
        }

        internal bool EnableScaling
        {
            get
            {
                return enableScaling != null ? (bool)enableScaling : false;
            }
            set
            {
                enableScaling = value;
            }
        }

        internal bool IsSharedDocument
        {
            get
            {
                return isSharedDocument != null ? (bool)isSharedDocument : false;
            }
            set
            {
                isSharedDocument = value;
            }
        }

        internal string TemplateName
        {
            get
            {
                return templateName;
            }
            set
            {
                templateName = value;
            }
        }

        internal string PartTitles
        {
            get
            {
                return partTitles;
            }
            set
            {
                partTitles = value;
            }
        }

        internal long TotalTime
        {
            get
            {
                return totalTime != null ? (long)totalTime : 0;
            }
            set
            {
                totalTime = value;
            }
        }

        internal int WordCount
        {
            get
            {
                return wordCount != null ? (int)wordCount : 0;
            }
            set
            {
                wordCount = value;
            }
        }
    }
}
