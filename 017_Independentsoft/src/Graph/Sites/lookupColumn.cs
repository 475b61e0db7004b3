/*
 * Holds the settings of a lookup column and converts them between parsed JSON and outgoing JSON
 * text. The internal constructor copies five keys out of a JsonObject. ToCreateJson and
 * ToUpdateJson walk the same five fields in the same order and append one Util fragment per chosen
 * field. They then trim trailing commas and close with a brace. The parameterless ToUpdateJson
 * passes null, which the list overload turns into an empty list meaning "choose fields by value"
 * rather than by name.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Provides extensible metadata for defining lookup column settings for a columnDefinition resource.
    /// </summary>
    public class LookupColumn : Column
    {
        /// <summary>True. Indicates whether the lookup column allows for multiple values.</summary>
        public bool AllowMultipleValues;
        /// <summary>Indicates whether values in the column may exceed the standard length limit.</summary>
        public bool AllowUnlimitedLength;
        /// <summary>The name of the lookup source column.</summary>
        public string ColumnName;
        /// <summary>The unique identifier of the list that contains the source column for the lookup.</summary>
        public string ListId;
        /// <summary>The unique identifier of the lookup source column in the target list, if the source column is a lookup column itself.</summary>
        public string PrimaryLookupColumnId;

        public LookupColumn()
        {

        }

        /// <summary>
        /// Copies each field from its camelCase key. What a missing key leaves behind depends on
        /// the JsonObject getters.
        /// </summary>
        internal LookupColumn(JsonObject json)
        {
            AllowMultipleValues = json.GetBooleanValue("allowMultipleValues");
            AllowUnlimitedLength = json.GetBooleanValue("allowUnlimitedLength");
            ColumnName = json.GetStringValue("columnName");
            ListId = json.GetStringValue("listId");
            PrimaryLookupColumnId = json.GetStringValue("primaryLookupColumnId");
        }

        /// <summary>
        /// Writes only the fields that differ from their defaults: each flag only when true and
        /// each string only when not null. For example, AllowMultipleValues true and ListId set,
        /// with all else at default, gives just the allowMultipleValues and listId fragments. With
        /// every field at its default the result is only the closing brace.
        /// </summary>
        public override string ToCreateJson()
        {
            string json = "";

            {
                {
                    

                    if (AllowMultipleValues)
                    {
                        json += Util.ToJson("allowMultipleValues", AllowMultipleValues);
                    }
                    if (AllowUnlimitedLength)
                    {
                        json += Util.ToJson("allowUnlimitedLength", AllowUnlimitedLength);
                    }
                    if (ColumnName != null)
                    {
                        json += Util.ToJson("columnName", ColumnName);
                    }
                    if (ListId != null)
                    {
                        json += Util.ToJson("listId", ListId);
                    }
                    if (PrimaryLookupColumnId != null)
                    {
                        json += Util.ToJson("primaryLookupColumnId", PrimaryLookupColumnId);
                    }

                  
                    // Removes any trailing commas so the last fragment does not leave one before
                    // the closing brace.
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }

        public override string ToUpdateJson()
        {
            // Passing null selects the value-based rule of the list overload, the same as passing
            // an empty list.
            return ToUpdateJson(null);
        }

        /// <summary>
        /// An empty list sends only true flags and non-null strings. A non-empty list sends exactly
        /// the named properties whatever their value, so naming a property is the way to send false
        /// or null.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "";

            {
                {

                    

                    // Because && binds tighter than ||, this reads as named OR (no names AND flag
                    // set). With propertyNames = ["columnName"] and AllowMultipleValues true, this
                    // flag is skipped and only columnName is written, even if it is null.
                    if (propertyNames.Contains("allowMultipleValues") || propertyNames.Count == 0 && AllowMultipleValues)
                    {
                        json += Util.ToUpdateJson("allowMultipleValues", AllowMultipleValues);
                    }

                    if (propertyNames.Contains("allowUnlimitedLength") || propertyNames.Count == 0 && AllowUnlimitedLength)
                    {
                        json += Util.ToUpdateJson("allowUnlimitedLength", AllowUnlimitedLength);
                    }

                    if (propertyNames.Contains("columnName") || propertyNames.Count == 0 && ColumnName != null)
                    {
                        json += Util.ToUpdateJson("columnName", ColumnName);
                    }

                    if (propertyNames.Contains("listId") || propertyNames.Count == 0 && ListId != null)
                    {
                        json += Util.ToUpdateJson("listId", ListId);
                    }

                    if (propertyNames.Contains("primaryLookupColumnId") || propertyNames.Count == 0 && PrimaryLookupColumnId != null)
                    {
                        json += Util.ToUpdateJson("primaryLookupColumnId", PrimaryLookupColumnId);
                    }

          
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }

        public override string ToString()
        {
            // Returns ColumnName, so the text is null when no source column name was set or read.
            return ColumnName;
        }
    }
}
