/*
 * Holds a choice column's settings (whether free text is allowed, how choices display, and the
 * list of choices), parsed from JSON or set by the caller. Both writers return them as a JSON
 * object body for create or update. The Choices list is created once and only its reference is
 * exposed, so callers fill it in place.
 */
namespace Independentsoft.Graph.Sites
{
    public class ChoiceColumn : Column
    {
        public bool AllowTextEntry;
        public ChoicesDisplayAs DisplayAs;

        private readonly System.Collections.Generic.IList<ChoiceColor> choices = new System.Collections.Generic.List<ChoiceColor>();
        public System.Collections.Generic.IList<ChoiceColor> Choices { get { return choices; } }

        public ChoiceColumn()
        {
        }

        internal ChoiceColumn(Json.Parser.JsonObject objectValue)
        {
            this.AllowTextEntry = objectValue.GetBooleanValue("allowTextEntry");

            // Each entry of the choices string array is converted through
            // TypeConverter.ToChoiceColor and appended in array order.
            foreach (string value in objectValue.GetStringArrayValues("choices"))
            {
                Choices.Add(TypeConverter.ToChoiceColor(value));
            }

            string displayAs = objectValue.GetStringValue("displayAs");

            if (displayAs != null)
            {
                this.DisplayAs = TypeConverter.ToChoicesDisplayAs(displayAs);
            }
        }

        /// <summary>
        /// allowTextEntry is written only when true and choices only when the list is non-empty, so
        /// false and an empty list are never sent on create. displayAs is always written, using the
        /// enum's default value if it was never set.
        /// </summary>
        public override string ToCreateJson()
        {
            string json = "{";

            if (this.AllowTextEntry)
            {
                json += Json.JsonUtil.CreateBooleanProperty("allowTextEntry", this.AllowTextEntry);
            }

            if (Choices.Count > 0)
            {
                json += Json.JsonUtil.CreateArrayProperty("choices", Choices);
            }

            json += Json.JsonUtil.CreateProperty("displayAs", TypeConverter.ToString(this.DisplayAs));

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With no names, a false allowTextEntry and an empty Choices are left out, while displayAs
        /// is always included. To send false or an empty list, name "allowTextEntry" or "choices"
        /// explicitly.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("allowTextEntry") || (propertyNames.Count == 0 && this.AllowTextEntry))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("allowTextEntry", this.AllowTextEntry);
            }

            if (propertyNames.Contains("choices") || (propertyNames.Count == 0 && Choices.Count > 0))
            {
                json += Json.JsonUtil.UpdateArrayProperty("choices", Choices);
            }

            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                json += Json.JsonUtil.UpdateProperty("displayAs", TypeConverter.ToString(this.DisplayAs));
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
