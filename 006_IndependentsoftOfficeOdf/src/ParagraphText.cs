/*
 * Joins the text of successive content locations into one string and records the inclusive
 * character range each piece occupies, so a span of the joined text can be mapped back to the
 * elements that produced it. Text caches the builder's contents on first access, so every Add must
 * come before Text is first read; later Adds do not change it. GetPositions answers range queries
 * over the recorded positions.
 */
using System.Collections.Generic;
using Independentsoft.Office.Odf.Fields;
using System.Text;

namespace Independentsoft.Office.Odf
{
    internal class ParagraphText
    {
        IContentElement textHost;
        ContentStory story;
        ContentStoryRoot root;
        string text;
        /// <summary>
        /// Kept in Add order. Each entry starts where the previous one ended, so Start and End
        /// never decrease along the list, and GetPositions relies on this.
        /// </summary>
        IList<TextNodePosition> positions = new List<TextNodePosition>();
        StringBuilder builder = new StringBuilder();

        internal ParagraphText(IContentElement textHost, ContentStory story, ContentStoryRoot root)
        {
            this.textHost = textHost;
            this.story = story;
            this.root = root;
        }

        internal IContentElement TextHost
        {
            get
            {
                return textHost;
            }
        }

        internal ContentStory Story
        {
            get
            {
                return story;
            }
        }

        internal ContentStoryRoot Root
        {
            get
            {
                return root;
            }
        }

        internal IList<TextNodePosition> Positions
        {
            get
            {
                return positions;
            }
        }

        internal string Text
        {
            get
            {
                if (text == null)
                {
                    text = builder.ToString();
                }

                return text;
            }
        }

        internal void Add(ContentLocation location)
        {
            string value = TextNodePosition.GetValue(location.Element);
            TextNodePosition position = new TextNodePosition();
            position.Element = location.Element;
            position.Location = location;
            position.AttributedTextLocation = location.AttributedTextLocation;
            position.Start = builder.Length;
            // End is inclusive. With 5 characters already built and value "abc", Start is 5 and
            // End is 7; an empty value gets an End one less than its Start.
            position.End = builder.Length + value.Length - 1;
            positions.Add(position);
            builder.Append(value);
        }

        internal IList<TextNodePosition> GetPositions(int start, int length)
        {
            IList<TextNodePosition> result = new List<TextNodePosition>();
            if (length < 1 || positions.Count == 0)
            {
                return result;
            }

            // Inclusive end of the requested span; for example, start 4 and length 5 give end 8.
            int end = start + length - 1;
            int low = 0;
            int high = positions.Count - 1;
            int first = -1;
            // Binary search for the lowest index whose End reaches start. With pieces 0-2, 3-7 and
            // 8-9 and start 4, it finds index 1.
            while (low <= high)
            {
                int mid = low + ((high - low) / 2);
                if (positions[mid].End >= start)
                {
                    first = mid;
                    high = mid - 1;
                }
                else
                {
                    low = mid + 1;
                }
            }

            if (first < 0)
            {
                return result;
            }

            for (int i = first; i < positions.Count; i++)
            {
                TextNodePosition position = positions[i];
                // Pieces are ordered, so once one begins after end, no later one can overlap. In
                // the example above, index 2 (Start 8) is still kept.
                if (position.Start > end)
                {
                    break;
                }

                if (position.End >= start)
                {
                    result.Add(position);
                }
            }

            return result;
        }
    }
}
