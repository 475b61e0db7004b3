/*
 * Stores a thumbnail's URL, height and width read from JSON, with the defaults null, 0 and 0 when
 * built by the parameterless constructor.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class Thumbnail
    {
        private readonly string url;
        private readonly int height;
        private readonly int width;

        public string Url
        {
            get { return url; }
        }

        public int Height
        {
            get { return height; }
        }

        public int Width
        {
            get { return width; }
        }

        public Thumbnail()
        {
        }

        internal Thumbnail(JsonObject e)
        {
            url = e.GetStringValue("url");
            height = e.GetIntValue("height");
            width = e.GetIntValue("width");
        }

        public override string ToString()
        {
            // Returns the raw URL, so the result is null when none was read.
            return url;
        }
    }
}
