namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Represents metadata for image files.
    /// </summary>
    public class ImageProperties
    {
        private readonly int width;
        private readonly int height;

        /// <summary>
        /// Gets the width of the image, in pixels.
        /// </summary>
        public int Width
        {
            get { return width; }
        }

        /// <summary>
        /// Gets the height of the image, in pixels.
        /// </summary>
        public int Height
        {
            get { return height; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageProperties" /> class.
        /// </summary>
        public ImageProperties()
        {
        }

        /// <summary>
        /// Missing or non-numeric width or height yields whatever GetIntValue returns for absent
        /// keys, so a zero size cannot be told apart from an absent one here.
        /// </summary>
        internal ImageProperties(Json.Parser.JsonObject e)
        {
            width = e.GetIntValue("width");
            height = e.GetIntValue("height");
        }
    }
}
