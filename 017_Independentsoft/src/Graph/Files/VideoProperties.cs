/*
 * Holds a video's bitrate, duration, height and width read from JSON by the internal constructor;
 * the parameterless constructor leaves all four at zero.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class VideoProperties
    {
        private readonly int bitrate;
        private readonly long duration;
        private readonly int height;
        private readonly int width;

        public int Bitrate
        {
            get { return bitrate; }
        }

        public long Duration
        {
            get { return duration; }
        }

        public int Height
        {
            get { return height; }
        }

        public int Width
        {
            get { return width; }
        }

        public VideoProperties()
        {
        }

        internal VideoProperties(JsonObject e)
        {
            bitrate = e.GetIntValue("bitrate");
            // Duration alone is read as a long, through GetLongValue, while the other three values
            // use GetIntValue.
            duration = e.GetLongValue("duration");
            height = e.GetIntValue("height");
            width = e.GetIntValue("width");
        }
    }
}
