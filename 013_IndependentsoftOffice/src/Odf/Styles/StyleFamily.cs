/*
 * Style families: fifteen named families precede None (15), and Default (9) is a family value, not
 * the enum's zero default, which is Paragraph.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StyleFamily
    {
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
