namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Transform types Image and Point, with None as value 2.
    /// </summary>
    public enum BehaviorTransformType
    {
        Image,
        Point,
        None
    }
}
