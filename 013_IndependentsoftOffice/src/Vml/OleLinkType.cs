namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of ole link types.  
    /// </summary>
    public enum OleLinkType
    {
        /// <summary>
        /// BitmapImage is zero and the default value.
        /// </summary>
        BitmapImage,
        EnhancedMetafileImage,
        OtherImage,        
        None
    }
}
