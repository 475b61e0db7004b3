namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Photo album frame shapes: seven frames numbered 0 to 6, with RectanglePhotoFrame as the zero
    /// default, and None at 7.
    /// </summary>
    public enum PhotoAlbumFrameShape
    {
        RectanglePhotoFrame,
        RoundedRectanglePhotoFrame,
        SimpleWhitePhotoFrame,
        SimpleBlackPhotoFrame,
        CompoundBlackPhotoFrame,
        CenterShadowPhotoFrame,
        SoftEdgePhotoFrame,
        None
    }
}
