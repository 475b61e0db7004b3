/*
 * Holds a team's Giphy, sticker and meme switches read from JSON. The booleans are copied as
 * given, and the content rating string is mapped to an enum through Utilities.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamFunSettings
    {
        public bool AllowGiphy;
        /// <summary>
        /// Starts at Strict and keeps it when the JSON yields no rating string.
        /// </summary>
        public GiphyContentRating GiphyContentRating = GiphyContentRating.Strict;
        public bool AllowStickersAndMemes;
        public bool AllowCustomMemes;

        public TeamFunSettings()
        {
        }

        internal TeamFunSettings(JsonObject json)
        {
            AllowGiphy = json.GetBooleanValue("allowGiphy");
            string giphyContentRating = json.GetStringValue("giphyContentRating");

            if (giphyContentRating != null)
            {
                GiphyContentRating = Utilities.GetGiphyContentRating(giphyContentRating);
            }            

            AllowStickersAndMemes = json.GetBooleanValue("allowStickersAndMemes");
            AllowCustomMemes = json.GetBooleanValue("allowCustomMemes");
        }
    }
}
