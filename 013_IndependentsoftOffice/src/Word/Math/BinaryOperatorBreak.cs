using System;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
    /// Break settings for binary operators.
	/// </summary>
    public enum BinaryOperatorBreak
    {
        /// <summary>
        /// Where a binary operator is placed when an equation breaks.
        /// </summary>
        After,
        Before,
        Repeat,
        None
    }
}
