namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of horizontal text alignments.    
    /// </summary>
    public enum HorizontalTextAlignment
    {
        /// <summary>
        /// Left is zero and the default value.
        /// </summary>
        Left,
        Justify,
        Center,
        Right,
        Distributed,
        None,
    }
}
