namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Text effect form fields.
	/// </summary>
    public enum TextEffect
    {
        /// <summary>
        /// Animated text effect for a run; None means no animation.
        /// </summary>
        BlackDashedLine,
        MarchingRedAnts,
        Lights,
        None,
        Shimmer,
        SparklingLights,
        BlinkingBackground
    }
}
