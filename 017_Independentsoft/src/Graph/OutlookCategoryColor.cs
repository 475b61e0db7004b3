namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents the color theme to distinguish your categories in UI.
    /// </summary>
    public enum OutlookCategoryColor
    {
        /// <summary>
        /// Red.
        /// </summary>
        Red,

        /// <summary>
        /// Orange.
        /// </summary>
        Orange,

        /// <summary>
        /// Brawn.
        /// </summary>
        Brown,

        /// <summary>
        /// Yellow.
        /// </summary>
        Yellow,

        /// <summary>
        /// Green.
        /// </summary>
        Green,

        /// <summary>
        /// Teal.
        /// </summary>
        Teal,

        /// <summary>
        /// Olive.
        /// </summary>
        Olive,

        /// <summary>
        /// Blue.
        /// </summary>
        Blue,

        /// <summary>
        /// Purple.
        /// </summary>
        Purple,

        /// <summary>
        /// Cranberry.
        /// </summary>
        Cranberry,

        /// <summary>
        /// Steel.
        /// </summary>
        Steel,

        /// <summary>
        /// Dark Steel.
        /// </summary>
        DarkSteel,

        /// <summary>
        /// Gray.
        /// </summary>
        Gray,

        /// <summary>
        /// Dark Gray.
        /// </summary>
        DarkGray,

        /// <summary>
        /// Black.
        /// </summary>
        Black,

        /// <summary>
        /// Dark Red.
        /// </summary>
        DarkRed,

        /// <summary>
        /// Dark Orange.
        /// </summary>
        DarkOrange,

        /// <summary>
        /// Dark Brawn.
        /// </summary>
        DarkBrown,

        /// <summary>
        /// Dark Yellow.
        /// </summary>
        DarkYellow,

        /// <summary>
        /// Dark Green
        /// </summary>
        DarkGreen,

        /// <summary>
        /// Dark Teal.
        /// </summary>
        DarkTeal,

        /// <summary>
        /// Dark Olive.
        /// </summary>
        DarkOlive,

        /// <summary>
        /// Dark Blue.
        /// </summary>
        DarkBlue,

        /// <summary>
        /// Dark Purple.
        /// </summary>
        DarkPurple,

        /// <summary>
        /// Dark Cranberry.
        /// </summary>
        DarkCranberry,

        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
