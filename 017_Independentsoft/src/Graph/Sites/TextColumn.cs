/*
 * Maps a text column definition between Graph JSON and public fields. The internal constructor
 * reads the values from a parsed object. ToCreateJson and ToUpdateJson both end in one serializer.
 * That serializer has two modes: with no property names it writes only values that differ from
 * their defaults, and with names it writes exactly those properties, whatever their values.
 */
namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Represents a column that supports storing text values.
    /// </summary>
    public class TextColumn : Column
    {
        public bool AllowMultipleLines;
        public bool AppendChangesToExistingText;
        public int LinesForEditing;
        public int MaxLength;
        /// <summary>
        /// This is also the fallback when the parsed textType is missing or unrecognised, because
        /// the switch has no default branch.
        /// </summary>
        public TextType TextType = TextType.Plain;

        public TextColumn() { }

        internal TextColumn(Json.Parser.JsonObject jsonObject)
        {
            AllowMultipleLines = jsonObject.GetBooleanValue("allowMultipleLines");
            AppendChangesToExistingText = jsonObject.GetBooleanValue("appendChangesToExistingText");
            LinesForEditing = jsonObject.GetIntValue("linesForEditing");
            MaxLength = jsonObject.GetIntValue("maxLength");

            // The matching is case-sensitive and ordinal, so "richtext" would leave TextType at
            // Plain.
            switch (jsonObject.GetStringValue("textType"))
            {
                case "plain":
                    TextType = TextType.Plain;
                    break;
                case "richText":
                    TextType = TextType.RichText;
                    break;
            }
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for adding operation.
        /// </summary>
        public override string ToCreateJson()
        {
            // Creating and updating share one format; passing no names leads to the full,
            // defaults-skipped output.
            return ToUpdateJson();
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for update operation.
        /// </summary>
        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for update operation.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            // An empty list selects full mode. List.Contains is case-sensitive, so a name like
            // "MaxLength" matches nothing, and a list of only such names gives "{}".
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "{";

            // In full mode, booleans are written only when true and integers only when positive.
            // For example, a new column with MaxLength = 255 yields maxLength and textType only.
            if (propertyNames.Contains("allowMultipleLines") || (propertyNames.Count == 0 && AllowMultipleLines != false))
            {
                json += Json.JsonUtil.ToJsonNameValue("allowMultipleLines", AllowMultipleLines);
            }

            if (propertyNames.Contains("appendChangesToExistingText") || (propertyNames.Count == 0 && AppendChangesToExistingText != false))
            {
                json += Json.JsonUtil.ToJsonNameValue("appendChangesToExistingText", AppendChangesToExistingText);
            }

            if (propertyNames.Contains("linesForEditing") || (propertyNames.Count == 0 && LinesForEditing > 0))
            {
                json += Json.JsonUtil.ToJsonNameValue("linesForEditing", LinesForEditing);
            }

            if (propertyNames.Contains("maxLength") || (propertyNames.Count == 0 && MaxLength > 0))
            {
                json += Json.JsonUtil.ToJsonNameValue("maxLength", MaxLength);
            }

            // In full mode textType is always written, even at its Plain default, unlike the other
            // four properties.
            if (propertyNames.Contains("textType") || propertyNames.Count == 0)
            {
                switch (TextType)
                {
                    case TextType.Plain:
                        json += Json.JsonUtil.ToJsonNameValue("textType", "plain");
                        break;
                    case TextType.RichText:
                        json += Json.JsonUtil.ToJsonNameValue("textType", "richText");
                        break;
                }
            }

            // This drops any comma left after the last pair before the closing brace, and also
            // works when no pair was written.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
