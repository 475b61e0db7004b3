namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text alignments.    
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// Left is zero and the default value.
        /// </summary>
        Left,
        Right,
        Center,
        Justify,
        LetterJustify,
        StretchJustify,

        None,
    }
}
