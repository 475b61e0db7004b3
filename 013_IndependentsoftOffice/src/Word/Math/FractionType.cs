using System;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Fraction layout styles. Bar and NoBar both stack the numerator over the denominator, and
	/// differ only in the line. Linear stays on one line.
	/// </summary>
	public enum FractionType
    {
		/// <summary>
        /// The equation is stacked as a numerator over a denominator using bar fraction.
		/// </summary>
		Bar,
		/// <summary>
        /// The equation is drawn as a numerator, a slash, and a denominator using linear fraction.
        /// </summary>
        Linear,
		/// <summary>
        /// The equation is stacked as a numerator over a denominator using noBar fraction.
		/// </summary>
		NoBar,
		/// <summary>
        ///  The equation is drawn as if the numerator and denominator form a diagonal using skewed fraction.
        /// </summary>
		Skewed,
		/// <summary>
        /// Unspecified.
		/// </summary>
		None
    }
}
