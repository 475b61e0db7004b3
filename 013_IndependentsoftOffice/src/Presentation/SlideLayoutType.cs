using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Thirty-six slide layouts from Blank (0) to VerticalText (35), followed by None (36). The
    /// zero default is Blank, so an unset field reads as a blank layout, and stored integers change
    /// meaning if a member is inserted.
    /// </summary>
    public enum SlideLayoutType
    {
        Blank,
        Chart,
        ChartText,
        ClipArtText,
        ClipArtVerticalText,
        Custom,
        Diagram,
        FourObjects,
        MediaText,
        TitleObject,
        ObjectTwoObjects,
        ObjectText,
        /// <summary>
        /// Object (12) follows ObjectText (11), so value order does not follow name order.
        /// </summary>
        Object,
        ObjectOverText,
        ObjectCaptionText,
        PictureCaptionText,
        SectionHeader,
        Table,
        Title,
        TitleOnly,
        TwoColumnText,
        TwoObjects,
        TwoObjectsObject,
        TwoObjectsText,
        TwoObjectsOverText,
        TwoTextTwoObjects,
        Text,
        TextChart,
        TextClipArt,
        TextMedia,
        TextObject,
        TextTwoObjects,
        TextOverObject,
        VerticalTitleText,
        VerticalTitleTextOverChart,
        VerticalText,
        None
    }
}
