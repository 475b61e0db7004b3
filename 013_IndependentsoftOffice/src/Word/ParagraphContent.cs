namespace Independentsoft.Office.Word
{
    /// <summary>
    /// A Text element of a paragraph with the inclusive range of its characters within the
    /// paragraph's concatenated text, as Replace uses it to join matches that cross Text elements.
    /// </summary>
    internal class ParagraphContent
    {
        internal Text Text;
        internal int Start;
        internal int End;
    }
}
