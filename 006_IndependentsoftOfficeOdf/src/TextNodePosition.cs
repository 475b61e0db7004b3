using System;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Ties one text-bearing element to its container location. Start and End hold its character
    /// range.
    /// </summary>
    internal class TextNodePosition
    {
        private IContentElement element;
        private ContentLocation location;
        private ContentLocation attributedTextLocation;
        private int start;
        private int end;

        internal TextNodePosition()
        {
        }

        //An element occupies text only if its value participates in the document text -- Text,
        //Space, Tab, and LineBreak. Anything else is structure (a bookmark, a field) and is skipped.
        internal static bool IsTextElement(IContentElement element)
        {
            return element is Text || element is Space || element is Tab || element is LineBreak;
        }

        //The text an element contributes. Space is the spaces it stands for, at least one.
        internal static string GetValue(IContentElement element)
        {
            if (element is Text)
            {
                string value = ((Text)element).Value;
                return value == null ? "" : value;
            }

            if (element is Space)
            {
                int count = ((Space)element).Count;
                // A count of zero or below still counts as one space, so every Space element adds
                // text.
                if (count < 1)
                {
                    count = 1;
                }

                return new String(' ', count);
            }

            if (element is Tab)
            {
                return "\t";
            }

            if (element is LineBreak)
            {
                return "\n";
            }

            return "";
        }

        internal IContentElement Element
        {
            get { return element; }
            set { element = value; }
        }

        internal string Value
        {
            get { return GetValue(element); }
        }

        //Only a Text element is editable.
        internal bool IsEditable
        {
            get { return element is Text; }
        }

        internal ContentLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        internal ContentLocation AttributedTextLocation
        {
            get { return attributedTextLocation; }
            set { attributedTextLocation = value; }
        }

        internal int Start
        {
            get { return start; }
            set { start = value; }
        }

        internal int End
        {
            get { return end; }
            set { end = value; }
        }
    }
}
