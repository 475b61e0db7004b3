/*
 * Horizontal relation targets in page, frame and paragraph groups of four (0 to 11), then Char
 * (12) and None (13); the zero default is Page.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public enum HorizontalRelation
    {
        Page,
        PageContent,
        PageStartMargin,
        PageEndMargin,
        Frame,
        FrameContent,
        FrameStartMargin,
        FrameEndMargin,
        Paragraph,
        ParagraphContent,
        ParagraphStartMargin,
        ParagraphEndMargin,
        Char,
        None
    }
}
