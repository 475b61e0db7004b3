namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Slide size types; Film35mm is the zero default, Custom is 8, the three screen ratios are 13
    /// to 15, and None is 16.
    /// </summary>
    public enum SlideSizeType
    {
        Film35mm,
        A3,
        A4,
        B4ISO,
        B4JIS,
        B5ISO,
        B5JIS,
        Banner,
        Custom,
        HagakiCard,
        Ledger,
        Letter,
        Overhead,
        Screen16x10,
        Screen16x9,
        Screen4x3,
        None
    }
}
