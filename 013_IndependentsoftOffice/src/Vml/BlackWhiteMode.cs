namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the black and white generation mode of the shape.        
    /// </summary>
    public enum BlackWhiteMode
    {
        /// <summary>
        /// Auto is zero and the default value. DoNotShow and Hide are separate members.
        /// </summary>
        Auto,
        Black,
        BlackTextAndLines,
        Color,
        GrayOutline,
        Grayscale,
        Hide,
        HighContrast,
        InverseGrayscale,
        LightGrayscale,
        DoNotShow,
        White,
        None,
    }
}
