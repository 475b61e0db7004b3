namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of vertical text alignments.     
    /// </summary>
    public enum VerticalTextAlignment
    {
        /// <summary>
        /// Top is zero and the default value.
        /// </summary>
        Top,
        Justify,
        Center,
        Bottom,
        Distributed,
        None,
    }
}
