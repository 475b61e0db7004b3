namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Character formatting read from an HTML style attribute, applied to the runs of an imported
    /// HTML element.
    /// </summary>
    internal class InlineCss
    {
        internal bool Bold;
        internal bool Italic;
        internal bool Underline;
        internal bool Strikethrough;
        internal string Color;
        internal string BackgroundColor;
        internal string FontName;
        internal int FontSize;
        internal string VerticalAlign;

        // Each nested HTML element formats its runs from its own copy of the inherited formatting.
        internal InlineCss Copy()
        {
            return (InlineCss)MemberwiseClone();
        }
    }
}
