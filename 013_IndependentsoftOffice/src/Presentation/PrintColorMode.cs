namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Print color modes BlackWhite, Color and Grayscale, with None as value 3.
    /// </summary>
    public enum PrintColorMode
    {
        BlackWhite,
        Color,
        Grayscale,
        None
    }
}
