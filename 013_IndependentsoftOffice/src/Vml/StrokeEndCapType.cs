namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of end cup arrow types.   
    /// </summary>
    public enum StrokeEndCapType
    {
        /// <summary>
        /// Flat is zero and the default value.
        /// </summary>
        Flat,
        Round,
        Square,

        None,
    }
}
