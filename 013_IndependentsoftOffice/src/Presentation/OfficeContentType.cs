namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Relationship types of the parts a slide refers to.
    /// </summary>
    internal class OfficeContentType
    {
        internal const string vmlDrawingPart = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";
    }
}
