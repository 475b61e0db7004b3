namespace Independentsoft.Office
{
    /// <summary>
    /// Namespace URIs of the wordprocessing markup.
    /// </summary>
    internal partial class Namespace
    {
        internal const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        internal const string M = "http://schemas.openxmlformats.org/officeDocument/2006/math";
        internal const string WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        internal const string V = "urn:schemas-microsoft-com:vml";
        internal const string O = "urn:schemas-microsoft-com:office:office";
        internal const string W10 = "urn:schemas-microsoft-com:office:word";
        internal const string W14 = "http://schemas.microsoft.com/office/word/2010/wordml";
        internal const string WP14 = "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing";
        internal const string W15 = "http://schemas.microsoft.com/office/word/2012/wordml";
        internal const string Wpg = "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup";
        internal const string X = "urn:schemas-microsoft-com:office:excel";
        internal const string Wpc = "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas";
        internal const string Cx = "http://schemas.microsoft.com/office/drawing/2014/chartex";
        internal const string Cx1 = "http://schemas.microsoft.com/office/drawing/2015/9/8/chartex";
        internal const string Wpi = "http://schemas.microsoft.com/office/word/2010/wordprocessingInk";
        internal const string Wne = "http://schemas.microsoft.com/office/word/2006/wordml";
        internal const string Wps = "http://schemas.microsoft.com/office/word/2010/wordprocessingShape";
        internal const string A14 = "http://schemas.microsoft.com/office/drawing/2010/main";
    }
}
