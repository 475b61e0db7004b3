namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Diagram build steps Background and Shape, with None as value 2.
    /// </summary>
    public enum DiagramAnimationBuildStep
    {
        Background,
        Shape,
        None
    }
}
