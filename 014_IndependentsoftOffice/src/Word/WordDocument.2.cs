/*
 * Replaces text in a Word document even when the searched string is split across several Text
 * nodes in neighbouring runs. ReplaceAcrossRuns gathers content elements from section headers and
 * footers, the body, or both, depending on the ReplaceIn value. For each paragraph, simple field
 * or smart tag it joins the run texts into one string and records where each Text node sits in it.
 * It merges Text nodes wherever a match crosses a node boundary, then replaces inside each node.
 * The public Replace overloads use ReplaceIn.All when no scope is given, wrap a single run in a
 * list, and hand the text and runs to ReplaceWithRuns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Applies each searchedText[i] to replacedText[i] pair in order, so a later pair sees the
        /// output of earlier ones. Text nodes are changed in place: merged nodes keep their first
        /// node's formatting, and absorbed nodes are left empty.
        /// </summary>
        private void ReplaceAcrossRuns(IList<string> searchedText, IList<string> replacedText, ReplaceIn replaceIn)
        {
            // Both lists must be non-null and the same length, because the pairs are matched by
            // index.
            if (searchedText == null)
            {
                throw new ArgumentNullException(StringTable.GetString(88207));
            }

            if (replacedText == null)
            {
                throw new ArgumentNullException(StringTable.GetString(88215));
            }

            if (searchedText.Count != replacedText.Count)
            {
                throw new ArgumentException(StringTable.GetString(88223));
            }


            // Collects candidate elements from the selected scopes into one flat list, so the
            // matching below runs once over every source.
            IList<IContentElement> elements = new List<IContentElement>();

            // Headers and footers are read from every section returned by GetSections, and also
            // from the body's own Section. For each section the order is default, first-page and
            // even-page header, then the same three footers.
            if(replaceIn == ReplaceIn.HeadersAndFooters || replaceIn == ReplaceIn.All)
            {
				IList<Sections.Section> sections = GetSections();

				for(int i = 0; i < sections.Count; i++)
				{
                    if(sections[i].Header != null)
                    {
                        foreach (IContentElement element in sections[i].Header.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }

                    if (sections[i].FirstPageHeader != null)
                    {
                        foreach (IContentElement element in sections[i].FirstPageHeader.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }

                    if (sections[i].EvenPageHeader != null)
                    {
                        foreach (IContentElement element in sections[i].EvenPageHeader.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }

                    if (sections[i].Footer != null)
                    {
                        foreach (IContentElement element in sections[i].Footer.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }

                    if (sections[i].FirstPageFooter != null)
                    {
                        foreach (IContentElement element in sections[i].FirstPageFooter.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }

                    if (sections[i].EvenPageFooter != null)
                    {
                        foreach (IContentElement element in sections[i].EvenPageFooter.GetContentElements())
                        {
                            elements.Add(element);
                        }
                    }                
                }

				if(this.documentBody != null)
				{

                if(this.documentBody.Section != null)
                {


                        if (this.documentBody.Section.Header != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.Header.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }

                        if (this.documentBody.Section.FirstPageHeader != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.FirstPageHeader.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }

                        if (this.documentBody.Section.EvenPageHeader != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.EvenPageHeader.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }

                        if (this.documentBody.Section.Footer != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.Footer.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }

                        if (this.documentBody.Section.FirstPageFooter != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.FirstPageFooter.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }

                        if (this.documentBody.Section.EvenPageFooter != null)
                        {
                            foreach (IContentElement element in this.documentBody.Section.EvenPageFooter.GetContentElements())
                            {
                                elements.Add(element);
                            }
                        }


                }

				}
            }


			// Body elements are added after any header and footer elements when the scope is All.
			if(replaceIn == ReplaceIn.All || replaceIn == ReplaceIn.Body)
			{
				foreach (IContentElement element in this.GetContentElements())
				{
					elements.Add(element);
				}
			}

                foreach (IContentElement element in elements)
            {

                // Only paragraphs, simple fields and smart tags expose a paragraph-content list
                // that can hold runs. Any other element type is skipped.
                if (!(element is Paragraph) && !(element is Fields.SimpleField) && !(element is CustomMarkup.SmartTag))
                {
                    continue;
                }

                IList<IParagraphContent> contentList = null;

                if (element is Paragraph)
                {
                    contentList = ((Paragraph)element).Content;
                }
                else if (element is Fields.SimpleField)
                {
                    contentList = ((Fields.SimpleField)element).Content;
                }
                else if (element is CustomMarkup.SmartTag)
                {
                    contentList = ((CustomMarkup.SmartTag)element).Content;
                }

                // allText maps each Text node to its inclusive character range in the joined
                // string all. For example, texts "He" and "llo" give ranges 0–1 and 2–4, and all
                // becomes "Hello".
                IList<TextSegment> allText = new List<TextSegment>();
                string all = "";



                // Text is read from direct runs and from runs nested one level inside
                // InsertedRunContent. Other paragraph content adds nothing to all.
                for (int paragraphContentIndex = 0; paragraphContentIndex < contentList.Count; paragraphContentIndex++)
                {
                    if (contentList[paragraphContentIndex] is Run)
                    {
                        Run run = (Run)contentList[paragraphContentIndex];
                        for (int runContentIndex = 0; runContentIndex < run.Content.Count; runContentIndex++)
                        {
                            if (run.Content[runContentIndex] is Text)
                            {
                                Text text = (Text)run.Content[runContentIndex];
                                TextSegment item = new TextSegment();
                                item.SearchedText = text;
                                item.FirstLetterIndex = all.Length;
                                // An empty Text gets LastLetterIndex one less than
                                // FirstLetterIndex, so no match can start inside it.
                                item.LastLetterIndex = all.Length + text.Value.Length - 1;
                                allText.Add(item);
                                all += text.Value;
                            }
                        }
                        // A Run needs no further checks, so the loop moves on to the next content
                        // item.
                        continue;
                    }

                    if (contentList[paragraphContentIndex] is InsertedRunContent)
                    {
                        InsertedRunContent insertedRunContent = (InsertedRunContent)contentList[paragraphContentIndex];
                        for (int runContentIndex = 0; runContentIndex < insertedRunContent.Content.Count; runContentIndex++)
                        {
                            if (insertedRunContent.Content[runContentIndex] is Run)
                            {
                                Run run = (Run)insertedRunContent.Content[runContentIndex];
                                for (int textIndex = 0; textIndex < run.Content.Count; textIndex++)
                                {
                                    if (run.Content[textIndex] is Text)
                                    {
                                        Text text = (Text)run.Content[textIndex];
                                        TextSegment item = new TextSegment();
                                        item.SearchedText = text;
                                        item.FirstLetterIndex = all.Length;
                                        item.LastLetterIndex = all.Length + text.Value.Length - 1;
                                        allText.Add(item);
                                        all += text.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                for (int i = 0; i < searchedText.Count; i++)
                {
                    // Pairs whose search string is null or empty, or equals its replacement, are
                    // skipped. This avoids an endless empty match and pointless edits.
                    if (searchedText[i] == replacedText[i] || string.IsNullOrEmpty(searchedText[i]))
                    {
                        continue;
                    }


                    // Each MatchRange stores the inclusive start and end of one occurrence in all.
                    IList<MatchRange> intervals = new List<MatchRange>();

                    int startIndex = -1;
                    int length = -1;

                    // Searching resumes one past the previous match's end, so matches never
                    // overlap. For "ab" in "abab", the loop finds 0–1, then 2–3, then searches
                    // from 4, gets -1 and stops.
                    while (true)
                    {
                        startIndex = all.IndexOf(searchedText[i], length + 1);
                        if (startIndex != -1)
                        {
                            length = startIndex + searchedText[i].Length - 1;
                            MatchRange interval = new MatchRange(startIndex, length);
                            intervals.Add(interval);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // If a match starts in one Text node and ends past it, the next node's text is
                    // folded into the current node. The whole match then lies inside a single Text
                    // where string.Replace can find it.
                    for (int itemIndex = 0; itemIndex < allText.Count - 1; itemIndex++)
                    {
                        TextSegment item = allText[itemIndex];
                        TextSegment nextItem = allText[itemIndex + 1];
                        for (int intervalIndex = 0; intervalIndex < intervals.Count; intervalIndex++)
                        {
                            MatchRange interval = intervals[intervalIndex];
                            // With "He" (0–1), "llo" (2–4) and a match of "ell" at 1–3, the start
                            // 1 falls in 0–1 and the end 3 goes past 1, so the nodes are merged.
                            if (interval.StartIndex >= item.FirstLetterIndex && interval.StartIndex <= item.LastLetterIndex && interval.EndIndex > item.LastLetterIndex)
                            {
                                // The current node takes the joined text and extended range. The
                                // absorbed node is emptied rather than removed from its run, so
                                // its text is not duplicated, and it is dropped from allText.
                                item.SearchedText.Value = item.SearchedText.Value + nextItem.SearchedText.Value;
                                item.LastLetterIndex = nextItem.LastLetterIndex;
                                nextItem.SearchedText.Value = "";
                                allText.RemoveAt(itemIndex + 1);
                                // Setting the index to -1 restarts the scan at 0 after the loop
                                // increment, because a merged node may still end before its match
                                // does and need another merge.
                                itemIndex = -1;
                                break;
                            }
                        }
                    }

                    // Once every match sits inside one node, a plain per-node Replace performs the
                    // substitution.
                    for (int itemIndex = 0; itemIndex < allText.Count; itemIndex++)
                    {
                        TextSegment item = allText[itemIndex];
                        item.SearchedText.Value = item.SearchedText.Value.Replace(searchedText[i], replacedText[i]);
                    }
                }
            }


        }

        /// <summary>
        /// Searches the headers, footers and body.
        /// </summary>
        public void Replace(string text, Run run)
        {
            Replace(text, run, ReplaceIn.All);
        }

        /// <summary>
        /// Wraps the single run in a one-element list so every overload ends in the list-based
        /// form.
        /// </summary>
        public void Replace(string text, Run run, ReplaceIn replaceIn)
        {
            IList<Run> runs = new List<Run>();
            runs.Add(run);
            Replace(text, runs, replaceIn);
        }

        public void Replace(string text, IList<Run> runs)
        {
            Replace(text, runs, ReplaceIn.All);
        }

        /// <summary>
        /// Passes the search text, the replacement runs and the scope to ReplaceWithRuns, which
        /// performs the run-based replacement.
        /// </summary>
        public void Replace(string text, IList<Run> runs, ReplaceIn replaceIn)
        {
            ReplaceWithRuns(text, runs, replaceIn);
        }

    }
}
