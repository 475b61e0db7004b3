using System;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Limit location for a Summation, Product or integration. 
	/// </summary>
    public enum LimitLocation
    {
		/// <summary>
        /// The equation is displayed with the subscript and superscript on the same level.
		/// </summary>
		SubscriptSuperscript,
		/// <summary>
        /// The equation is displayed with the subscript and superscript under and over the same level element respectively (employs vertical zone splitting).
		/// </summary>
		UnderOver,
		/// <summary>
        /// Not specified.
		/// </summary>
        None
    }
}
