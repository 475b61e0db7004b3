using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Underline character style.
	/// </summary>
    public enum UnderlinePattern
    {
        /// <summary>
        ///  Underline the run of text with a dashed line.
        /// </summary>
        Dashed,
        /// <summary>
        ///  Underline the run of text with a thick dash, double dot underline line. 
        /// </summary>
        ThickDashDotDot,
        /// <summary>
        ///  Underline the run of text with a thick dash, dot underline line. 
        /// </summary>
        ThickDashDot,
        /// <summary>
        /// Underline the run of text with a dashed thick underline line.
        /// </summary>
        ThickDashed,
        /// <summary>
        /// Underline the run of text with a long dashed line.
        /// </summary>
        LongDashed,
        /// <summary>
        /// Underline the run of text with a thick long dashed line. 
        /// </summary>
        ThickLongDashed,
        /// <summary>
        /// Underline the run of text with a dash, dot pattern line. 
        /// </summary>
        DashDot,
        /// <summary>
        /// Underline the run of text with a dash, double dot pattern line. 
        /// </summary>
        DashDotDot,
        /// <summary>
        /// Underline the run of text with a single dotted line.
        /// </summary>
        Dotted,
        /// <summary>
        /// Underline the run of text with a thick single dotted underline line.
        /// </summary>
        ThickDotted,
        /// <summary>
        /// Underline the run of text with a double underline.
        /// </summary>
        Double,
        /// <summary>
        /// Do not underline the run of text.
        /// </summary>
        None,
        /// <summary>
        /// Underline the run of text with a single solid underline line.
        /// </summary>
        Single,
        /// <summary>
        /// Underline the run of text with a thickened solid underline.
        /// </summary>
        Thick,
        /// <summary>
        /// Underline the run of text with a single wavy underline line.
        /// </summary>
        Wave,
        /// <summary>
        /// Underline the run of text with a double wave underline line. 
        /// </summary>
        DoubleWave,
        /// <summary>
        /// Underline the run of text with a heavy wave underline line.
        /// </summary>
        HeavyWave,
        /// <summary>
        /// Underline the text with a single solid line spanning the extent of the run's contents while underlining, skipping any non space characters. 
        /// </summary>
        NonSpaceCharactersOnly
    }
}
