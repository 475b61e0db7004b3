/*
 * Replaces text across a Word document's headers, footers and body. The private pass gathers
 * content elements from the requested areas. For each paragraph, simple field or smart tag it
 * joins the run texts into one string, recording where each text piece starts and ends. Wherever a
 * match crosses from one piece into the next, it merges those pieces, then replaces inside each
 * piece, so a match split across runs is still found. The public overloads take a run or a list of
 * runs as the replacement, default the area to all, and pass the work to ReplaceWithRuns.
 */
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Sections;
using System;
using System.Collections.Generic;



namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Applies each oldValue/newValue pair in list order to every gathered element, editing the
        /// Text objects in place rather than building new content.
        /// </summary>
        private void InternalReplace(IList<string> oldValue, IList<string> newValue, ReplaceIn replaceIn)
        {
            if(oldValue == null)
            {
                throw new ArgumentNullException("oldValue");
            }

            if (newValue == null)
            {
                throw new ArgumentNullException("newValue");
            }

            // Pairs are matched by position, so both lists must be the same length; two empty
            // lists pass and change nothing.
            if(oldValue.Count != newValue.Count)
            {
                throw new ArgumentException("The number of oldValue array elements should be equal with the number of newValue array elements");
            }

            // Header and footer elements are queued before body elements, and all are processed in
            // that order.
            IList<IContentElement> contentElements = new List<IContentElement>();

            // HeadersAndFooters gathers only these parts and Body gathers only the body, while All
            // gathers both.
            if (replaceIn == ReplaceIn.All || replaceIn == ReplaceIn.HeadersAndFooters)
            {
                IList<Section> sections = GetSections();

                for (int i = 0; i < sections.Count; ++i)
                {
                    if(sections[i].Header != null)
                    {
                        foreach (IContentElement element in sections[i].Header.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (sections[i].FirstPageHeader != null)
                    {
                        foreach (IContentElement element in sections[i].FirstPageHeader.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (sections[i].EvenPageHeader != null)
                    {
                        foreach (IContentElement element in sections[i].EvenPageHeader.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (sections[i].Footer != null)
                    {
                        foreach (IContentElement element in sections[i].Footer.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (sections[i].FirstPageFooter != null)
                    {
                        foreach (IContentElement element in sections[i].FirstPageFooter.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (sections[i].EvenPageFooter != null)
                    {
                        foreach (IContentElement element in sections[i].EvenPageFooter.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }
                }

                // The section held on body is read separately, so its six header and footer parts
                // are gathered in addition to those from GetSections.
                if (body != null && body.Section != null)
                {
                    if (body.Section.Header != null)
                    {
                        foreach (IContentElement element in body.Section.Header.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (body.Section.FirstPageHeader != null)
                    {
                        foreach (IContentElement element in body.Section.FirstPageHeader.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (body.Section.EvenPageHeader != null)
                    {
                        foreach (IContentElement element in body.Section.EvenPageHeader.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (body.Section.Footer != null)
                    {
                        foreach (IContentElement element in body.Section.Footer.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (body.Section.FirstPageFooter != null)
                    {
                        foreach (IContentElement element in body.Section.FirstPageFooter.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }

                    if (body.Section.EvenPageFooter != null)
                    {
                        foreach (IContentElement element in body.Section.EvenPageFooter.GetContentElements())
                        {
                            contentElements.Add(element);
                        }
                    }
                }
            }

            // Body elements come from GetContentElements on the document itself.
            if (replaceIn == ReplaceIn.Body || replaceIn == ReplaceIn.All)
            {
                foreach (IContentElement element in GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            foreach (IContentElement contentElement in contentElements)
            {
                // Any other kind of element is left untouched.
                if(contentElement is Paragraph || contentElement is SimpleField || contentElement is SmartTag)
                {
                    IList<IParagraphContent> oldContentList = null;

                    if (contentElement is Paragraph)
                    {
                        oldContentList = ((Paragraph)contentElement).Content;
                    }
                    else if (contentElement is SimpleField)
                    {
                        oldContentList = ((SimpleField)contentElement).Content;
                    }
                    else if (contentElement is SmartTag)
                    {
                        oldContentList = ((SmartTag)contentElement).Content;
                    }

                    // Each entry ties one Text object to its inclusive Start..End range within
                    // content, the joined text of the element.
                    IList<ParagraphContent> paragraphContentList = new List<ParagraphContent>();

                    string content = "";

                    for (int i = 0; i < oldContentList.Count; ++i)
                    {
                        // Only Text inside runs, either placed directly in the content or nested
                        // in InsertedRunContent, adds to content. Other items add nothing, so text
                        // on either side of them counts as adjacent.
                        if (oldContentList[i] is Run)
                        {
                            Run run = (Run)oldContentList[i];
                            for (int k = 0; k < run.Content.Count; ++k)
                            {
                                if (run.Content[k] is Text)
                                {
                                    Text text = (Text)run.Content[k];

                                    ParagraphContent paragraphContent = new ParagraphContent();
                                    paragraphContent.Text = text;
                                    paragraphContent.Start = content.Length;
                                    // End is inclusive: "Hel" at offset 0 spans 0..2. An empty
                                    // Text gets End = Start - 1, so no match can start inside it.
                                    paragraphContent.End = content.Length + text.Value.Length - 1;

                                    paragraphContentList.Add(paragraphContent);

                                    content += text.Value;
                                }
                            }
                        }
                        else if(oldContentList[i] is InsertedRunContent)
                        {
                            InsertedRunContent inserted = (InsertedRunContent)oldContentList[i];
                            for (int k = 0; k < inserted.Content.Count; ++k)
                            {
                                if (inserted.Content[k] is Run)
                                {
                                    Run run = (Run)inserted.Content[k];
                                    for (int l = 0; l < run.Content.Count; ++l)
                                    {
                                        if (run.Content[l] is Text)
                                        {
                                            Text text = (Text)run.Content[l];

                                            ParagraphContent paragraphContent = new ParagraphContent();
                                            paragraphContent.Text = text;
                                            paragraphContent.Start = content.Length;
                                            paragraphContent.End = content.Length + text.Value.Length - 1;

                                            paragraphContentList.Add(paragraphContent);

                                            content += text.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Pairs run one after another on the already updated text, so ("a","b")
                    // followed by ("b","c") turns "a" into "c".
                    for (int i = 0; i < oldValue.Count; ++i)
                    {
                        // Identical pairs would change nothing. An empty search string would match
                        // at every position, so both are skipped.
                        if(oldValue[i] == newValue[i] || oldValue[i].Length == 0)
                        {
                            continue;
                        }

                        IList<Occurence> occurenceList = new List<Occurence>();
                        int index = -1;
                        int end = -1;

                        // Each search starts just past the previous match, so matches do not
                        // overlap: "aa" in "aaaa" gives 0..1 and 2..3.
                        while (end < content.Length)
                        {
                            index = content.IndexOf(oldValue[i], end + 1);

                            if (index == -1)
                            {
                                break;
                            }

                            end = index + oldValue[i].Length - 1;
                            Occurence occurence = new Occurence(index, end);
                            occurenceList.Add(occurence);
                        }

                        // Merges adjacent pieces until no match starts in one piece and runs past
                        // its end.
                        for(int k=0; k < paragraphContentList.Count - 1; ++k)
                        {
                            ParagraphContent firstParagraphContent = paragraphContentList[k];
                            ParagraphContent secondParagraphContent = paragraphContentList[k+1];

                            for (int l = 0; l < occurenceList.Count; ++l)
                            {
                                Occurence occurence = occurenceList[l];
                                // Example: pieces "Hel" (0..2) and "lo" (3..4), searching "ello",
                                // give the match 1..4. It starts inside the first piece and ends
                                // past 2, so the pieces merge into "Hello" (0..4).
                                if(occurence.FirstIndex >= firstParagraphContent.Start && occurence.FirstIndex <= firstParagraphContent.End && occurence.SecondIndex > firstParagraphContent.End)
                                {
                                    firstParagraphContent.Text.Value = firstParagraphContent.Text.Value + secondParagraphContent.Text.Value;
                                    firstParagraphContent.End = secondParagraphContent.End;

                                    // The second Text is emptied but stays in its run. The merged
                                    // text therefore takes on the formatting of the first piece's
                                    // run.
                                    secondParagraphContent.Text.Value = "";
                                    paragraphContentList.RemoveAt(k + 1);
                                    // Setting k to -1 restarts the scan at the first pair after
                                    // the loop increment, because removing an entry shifts the
                                    // later indices. A match spanning three pieces is merged in
                                    // two rounds.
                                    k = -1;
                                    break;
                                }
                            }
                        }


                        // Replacement changes piece lengths, so content and every Start/End are
                        // rebuilt for the next pair's search.
                        content = "";

                        for (int k = 0; k < paragraphContentList.Count; ++k)
                        {
                            ParagraphContent paragraphContent = paragraphContentList[k];

                            // String.Replace changes every match inside the piece. After the
                            // merging above, each match found lies wholly inside one piece.
                            paragraphContent.Text.Value = paragraphContent.Text.Value.Replace(oldValue[i], newValue[i]);

                            paragraphContent.Start = content.Length;
                            paragraphContent.End = content.Length + paragraphContent.Text.Value.Length - 1;
                            content += paragraphContent.Text.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches all areas, the same as passing ReplaceIn.All.
        /// </summary>
        public void Replace(string text, Run run)
        {
            Replace(text, run, ReplaceIn.All);
        }

        /// <summary>
        /// Wraps the single run in a one-item list so the list overload does the work.
        /// </summary>
        public void Replace(string text, Run run, ReplaceIn replaceIn)
        {
            IList<Run> runs = new List<Run>();
            runs.Add(run);

            Replace(text, runs, replaceIn);
        }

        /// <summary>
        /// Uses ReplaceIn.All as the default area.
        /// </summary>
        public void Replace(string text, IList<Run> runs)
        {
            Replace(text, runs, ReplaceIn.All);
        }

        /// <summary>
        /// Passes the text, runs and area unchanged to ReplaceWithRuns.
        /// </summary>
        public void Replace(string text, IList<Run> runs, ReplaceIn replaceIn)
        {
            ReplaceWithRuns(text, runs, replaceIn);
        }
    }
}
