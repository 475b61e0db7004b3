namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of text roations.      
    /// </summary>
    public enum TextRotation
    {
        /// <summary>
        /// Zero is the first member and the default value.
        /// </summary>
        Zero,
        Ninety,
        OneHundredEighty,
        MinusNinety,
        None,
    }
}
