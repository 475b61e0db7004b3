namespace Independentsoft.Office
{
    /// <summary>
    /// Namespace URIs of the package markup.
    /// </summary>
    internal partial class Namespace
    {
        internal const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        internal const string SpreadsheetMain = Main;
        internal const string Drawing = "http://schemas.openxmlformats.org/drawingml/2006/main";
        internal const string DrawingMain = Drawing;
        internal const string DrawingML = Drawing;
        internal const string drawingml = Drawing;
        internal const string A = Drawing;
        internal const string DrawingNamespace = Drawing;
        internal const string C = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        internal const string Chart = C;
        internal const string DrawingMLChart = C;
        internal const string Cdr = "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing";
        internal const string ChartDrawing = Cdr;
        internal const string SpreadsheetDrawing = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
        internal const string P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        internal const string APPLICATION_PROPERTIES = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";

        private Namespace()
        {
        }
    }
}
