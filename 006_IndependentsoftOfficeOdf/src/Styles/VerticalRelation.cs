/*
 * Lists the vertical relations to a page, frame, paragraph, character, line or text; NotSet is
 * zero, the default, and is a separate member from None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalRelation
    {
        NotSet,
        Page,
        PageContent,
        Frame,
        FrameContent,
        Paragraph,
        ParagraphContent,
        Char,
        Line,
        BaseLine,
        Text,
        None
    }
}
