using System;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Sixteen placeholder kinds from Body (0) to Title (15), then None (16); the zero default is
    /// Body, so an unset field reads as a body placeholder.
    /// </summary>
    public enum PlaceholderType
    {
        Body, 
        Chart, 
        ClipArt, 
        CenteredTitle, 
        Diagram, 
        DateAndTime, 
        Footer, 
        Header, 
        Media, 
        Object, 
        Picture, 
        SlideImage, 
        SlideNumber, 
        Subtitle, 
        Table, 
        Title, 
        None
    }
}
