namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of vertical text anchors.     
    /// </summary>
    public enum VerticalTextAnchor
    {
        /// <summary>
        /// Top is zero and the default value. Every ordinal, including the Baseline members,
        /// depends on this order.
        /// </summary>
        Top,
        Middle,
        Bottom,
        TopCenter,
        MiddleCenter,
        BottomCenter,
        TopBaseline,
        BottomBaseline,
        TopCenterBaseline,
        BottomCenterBaseline,

        None,
    }
}
