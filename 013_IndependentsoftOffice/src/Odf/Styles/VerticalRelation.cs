/*
 * Vertical relation targets; Page is the zero default, and None (10) follows Char, Line, BaseLine
 * and Text.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalRelation
    {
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
