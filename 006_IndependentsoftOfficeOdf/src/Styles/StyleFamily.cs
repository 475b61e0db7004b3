/*
 * Lists the style families for paragraphs, text, tables and their parts, drawings, charts and
 * more; NotSet is zero, the default, and is a separate member from None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StyleFamily
    {
        NotSet,
        Paragraph,
        Text,
        Section,
        Table,
        Column,
        Row,
        Cell,
        TablePage,
        Chart,
        Default,
        DrawingPage,
        Graphic,
        Presentation,
        Control,
        Ruby,
        None
    }
}
