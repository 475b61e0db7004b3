/*
 * Converts a mailbox's settings between a parsed JSON object and JSON request text. The internal
 * constructor fills five fields from a JsonObject. ToCreateJson and ToUpdateJson build the text
 * back by concatenation: string values pass through JsonEscape, and nested settings objects are
 * written by their own ToCreateJson or ToUpdateJson.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// Every field is public and may be null; a null field is left out of create JSON and out of
    /// update JSON when no names are given.
    /// </summary>
    public class MailboxSettings : ICreatable, IUpdatable 
    {
        public string ArchiveFolder;
        public AutomaticRepliesSettings AutomaticRepliesSettings;
        public LocaleInfo Language;
        public string TimeZone;
        public WorkingHours WorkingHours;

        public MailboxSettings()
        {
        }

        /// <summary>
        /// Produces the inside of a JSON string literal, without the quotes; null gives an empty
        /// string, so a null value is written as "".
        /// </summary>
        private static string JsonEscape(string value)
        {
            if (value == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Each nested object is built only when its key holds an object; otherwise that field
        /// stays null.
        /// </summary>
        internal MailboxSettings(JsonObject obj) 
        {
            ArchiveFolder = obj.GetStringValue("archiveFolder");

            JsonObject automaticRepliesSettingsObject = obj.GetObjectValue("automaticRepliesSettings");

            if (automaticRepliesSettingsObject != null)
            {
                AutomaticRepliesSettings = new AutomaticRepliesSettings(automaticRepliesSettingsObject);
            }

            JsonObject languageObject = obj.GetObjectValue("language");

            if (languageObject != null)
            {
                Language = new LocaleInfo(languageObject);
            }

            TimeZone = obj.GetStringValue("timeZone");

            JsonObject workingHoursObject = obj.GetObjectValue("workingHours");

            if (workingHoursObject != null)
            {
                WorkingHours = new WorkingHours(workingHoursObject);
            }
        }

        /// <summary>
        /// Each written pair is followed by a comma; with every field null the result is "{}".
        /// </summary>
        public string ToCreateJson()
        {
            string data = "{";

            if(ArchiveFolder != null)
            {
                data += "\"archiveFolder\":\"" + JsonEscape(ArchiveFolder) + "\",";
            }

            if (AutomaticRepliesSettings != null)
            {
                data += "\"automaticRepliesSettings\":" + AutomaticRepliesSettings.ToCreateJson() + ",";
            }

            if (Language != null)
            {
                data += "\"language\":" + Language.ToCreateJson() + ",";
            }

            if(TimeZone != null)
            {
                data += "\"timeZone\":\"" + JsonEscape(TimeZone) + "\",";
            }

            if (WorkingHours != null)
            {
                data += "\"workingHours\":" + WorkingHours.ToCreateJson() + ",";
            }

            // Removes the comma left after the last pair, so {"timeZone":"UTC", becomes
            // {"timeZone":"UTC"}.
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With an empty or null list, every non-null field is written; with names given, only the
        /// listed ones are written, whatever their values.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is replaced by an empty one, so null and empty give the same output.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string data = "{";

            // && binds tighter than ||, so a listed name is always written, and an unlisted one
            // only when the list is empty and the field is set.
            if(propertyNames.Contains("archiveFolder") || propertyNames.Count == 0 && ArchiveFolder != null)
            {
                // A listed but null ArchiveFolder becomes "archiveFolder":"" rather than JSON
                // null, because JsonEscape returns an empty string for null; timeZone behaves the
                // same way.
                data += "\"archiveFolder\":\"" + JsonEscape(ArchiveFolder) + "\",";
            }

            // When the name is listed but the object is null, it is written as JSON null; the same
            // applies to language and workingHours.
            if (propertyNames.Contains("automaticRepliesSettings") || propertyNames.Count == 0 && AutomaticRepliesSettings != null)
            {
                data += "\"automaticRepliesSettings\":" + (AutomaticRepliesSettings != null ? AutomaticRepliesSettings.ToUpdateJson() : "null") + ",";
            }

            if(propertyNames.Contains("language") || propertyNames.Count == 0 && Language != null)
            {
                data += "\"language\":" + (Language != null ? Language.ToUpdateJson() : "null") + ",";
            }

            if(propertyNames.Contains("timeZone") || propertyNames.Count == 0 && TimeZone != null)
            {
                data += "\"timeZone\":\"" + JsonEscape(TimeZone) + "\",";
            }

            if (propertyNames.Contains("workingHours") || propertyNames.Count == 0 && WorkingHours != null)
            {
                data += "\"workingHours\":" + (WorkingHours != null ? WorkingHours.ToUpdateJson() : "null") + ",";
            }           
           
            // Yields "{}" when the list names none of the five properties.
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }
    }
}
