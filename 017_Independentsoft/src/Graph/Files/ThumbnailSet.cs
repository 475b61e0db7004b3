/*
 * Groups up to four Thumbnail objects, keyed "large", "medium", "small" and "source" in JSON, each
 * parsed by Thumbnail's internal constructor. Any key whose object is absent leaves the matching
 * property null, so callers must check each size before using it.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class ThumbnailSet
    {
        private readonly Thumbnail large;
        private readonly Thumbnail medium;
        private readonly Thumbnail small;
        private readonly Thumbnail source;

        public Thumbnail Large
        {
            get { return large; }
        }

        public Thumbnail Medium
        {
            get { return medium; }
        }

        public Thumbnail Small
        {
            get { return small; }
        }

        public Thumbnail Source
        {
            get { return source; }
        }

        public ThumbnailSet()
        {
        }

        internal ThumbnailSet(JsonObject e)
        {
            JsonObject largeObject = e.GetObjectValue("large");
            
            if (largeObject != null)
            {
                // Each size is handled on its own, so a missing "large" does not stop the later
                // sizes from being read.
                large = new Thumbnail(largeObject);
            }


            JsonObject mediumObject = e.GetObjectValue("medium");

            if (mediumObject != null)
            {
                medium = new Thumbnail(mediumObject);
            }


            JsonObject smallObject = e.GetObjectValue("small");

            if (smallObject != null)
            {
                small = new Thumbnail(smallObject);
            }


            JsonObject sourceObject = e.GetObjectValue("source");

            if (sourceObject != null)
            {
                // Source is read the same way as the sized entries and is not derived from them.
                source = new Thumbnail(sourceObject);
            }
        }
    }
}
