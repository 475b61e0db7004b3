namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of absolute position tab positioning bases.         
    /// </summary>
    public enum AbsolutePositionTabPositioningBase
    {
        /// <summary>
        /// There is no None member, so the default value is Indent.
        /// </summary>
        Indent,
        Margin,

    }
}
