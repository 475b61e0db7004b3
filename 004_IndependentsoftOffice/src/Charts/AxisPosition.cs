namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents axis position type.
    /// </summary>
    public enum AxisPosition { Bottom, Left, Right, Top, None }
}
