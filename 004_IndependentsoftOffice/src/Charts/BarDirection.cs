namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents bar direction type. Determines whether the bars are depicted horizontally or vertically.     
    /// </summary>
    public enum BarDirection { Bar, Column, None }
}
