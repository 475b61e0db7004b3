/*
 * Lists indexed colors with implicit values in declaration order, so each member's integer is its
 * position: Black is 0, White is 1 and None is 48.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of indexed color.   
    /// </summary>
    public enum IndexedColor
    {
        Black,
        White,
        Red,
        Lime,
        Blue,
        Yellow,
        Magenta,
        Cyan,
        Maroon,
        Green,
        Navy,
        Olive,
        Purple,
        Teal,
        Silver,
        Gray,
        Argb009999FF,
        Plum,
        AntiqueWhite,
        LightTurquoise,
        Argb00660066,
        Argb00FF8080,
        Argb000066CC,
        PowderBlue,
        SkyBlue,
        LightGreen,
        LightYellow,
        PaleBlue,
        Rose,
        Lavender,
        Tan,
        LightBlue,
        Aqua,
        Argb0099CC00,
        Gold,
        LightOrange,
        Orange,
        BlueGray,
        Gray40,
        DarkTeal,
        SeaGreen,
        DarkGreen,
        OliveGreen,
        Brown,
        Indigo,
        Gray80,
        /// <summary>
        /// The two system entries come after the palette colors, at 46 and 47; adding a member
        /// before them or before None renumbers them too.
        /// </summary>
        SystemForeground,
        SystemBackground,

        None,
    }
}
