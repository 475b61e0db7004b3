namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextIndentLevelType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextIndentLevelType
    {
        None,
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8
    }
}
