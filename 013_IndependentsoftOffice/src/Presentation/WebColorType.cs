namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Web color types; BlackTextOnWhite is 0 and None is 5.
    /// </summary>
    public enum WebColorType
    {
        BlackTextOnWhite,
        Browser,
        PresentationAccent,
        PresentationText,
        WhiteTextOnBlack,
        None
    }
}
