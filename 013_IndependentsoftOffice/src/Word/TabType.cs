using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Type of tab stop.
	/// </summary>
    public enum TabType
    {
        /// <summary>
        ///  Tab bar.
        /// </summary>
        Bar,
        /// <summary>
        /// Center tab stop.
        /// </summary>
        Center,
        /// <summary>
        /// Tab stop was cleared.
        /// </summary>
        Clear,
        /// <summary>
        /// Decimal tab stop.
        /// </summary>
        Decimal,
        /// <summary>
        /// Left tab stop.
        /// </summary>
        Left,
        /// <summary>
        ///  Tab stop to be included as often as necessary.
        /// </summary>
        List,
        /// <summary>
        /// Right tab stop.
        /// </summary>
        Right,
        /// <summary>
        /// Unspecified. 
        /// </summary>
        None
    }
}
