namespace Independentsoft.Office
{
    /// <summary>
    /// Namespace URIs of the presentation markup.
    /// </summary>
    internal partial class Namespace
    {
        internal const string MC = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        internal const string P14 = "http://schemas.microsoft.com/office/powerpoint/2010/main";
        internal const string R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        internal const string DiagramDrawing = "http://schemas.openxmlformats.org/drawingml/2006/diagram";
        internal const string LockedCanvas = "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas";
        internal const string Picture = "http://schemas.openxmlformats.org/drawingml/2006/picture";
    }
}
