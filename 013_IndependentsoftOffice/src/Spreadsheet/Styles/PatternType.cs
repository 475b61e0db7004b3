/*
 * Lists fill pattern kinds; unlike most enums here, both None (18) and NotDefined (19) come last,
 * so the default value is DarkDown at 0.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of pattern types.
    /// </summary>
    public enum PatternType
    {
        DarkDown,
        DarkGray,
        DarkGrid,
        DarkHorizontal,
        DarkTrellis,
        DarkUp,
        DarkVertical,
        Gray0625,
        Gray125,
        LightDown,
        LightGray,
        LightGrid,
        LightHorizontal,
        LightTrellis,
        LightUp,
        LightVertical,
        MediumGray,
        Solid,
        None,
        NotDefined,
    }
}
