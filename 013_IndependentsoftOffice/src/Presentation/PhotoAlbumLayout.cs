namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Photo album layouts: seven layouts numbered 0 to 6, from OnePhotoPerSlide to
    /// FitPhotosToSlide, then None (7).
    /// </summary>
    public enum PhotoAlbumLayout
    {
        OnePhotoPerSlide,
        OnePhotoPerSlideWithTitle,
        TwoPhotosPerSlide,
        TwoPhotosPerSlideWithTitles,
        FourPhotosPerSlide,
        FourPhotosPerSlideWithTitles,
        FitPhotosToSlide,
        None
    }
}
