/*
 * Holds a locale code and a read-only display name for a user's language setting. The internal
 * constructor fills both values from a parsed JSON object. ToCreateJson and ToUpdateJson write
 * only the locale back out, as a JSON object string built by concatenation, and the value passes
 * through JsonEscape first. The display name is set only by the JSON constructor, so an instance
 * built in code has a null DisplayName, and ToString then returns null.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Users
{
    public class LocaleInfo : ICreatable, IUpdatable 
    {
        /// <summary>
        /// Read-only and assigned only by the JSON constructor, so it comes only from parsed data
        /// and is never serialized.
        /// </summary>
        private readonly string displayName;

        public string Locale;

        public string DisplayName { get { return displayName; } }

        public LocaleInfo()
        {
        }

        public LocaleInfo(string locale)
        {
            this.Locale = locale;
        }

        internal LocaleInfo(JsonObject obj) 
        {
            Locale = obj.GetStringValue("locale");
            displayName = obj.GetStringValue("displayName");        
        }

        public override string ToString()
        {
            return DisplayName;
        }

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

        public string ToCreateJson()
        {
            string data = "{";

            if(Locale != null)
            {
                data += String.Format("\"locale\":\"{0}\",", JsonEscape(Locale));
            }

            // Removes the comma left after the last property, and a null Locale yields "{}".
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);            
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if(propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string data = "{";

            // && binds tighter than ||. The locale is written when the caller names "locale", or
            // when no names are given and Locale is non-null. If "locale" is named while Locale is
            // null, the output is "locale":"".
            if(propertyNames.Contains("locale") || propertyNames.Count == 0 && Locale != null)
            {
                data += String.Format("\"locale\":\"{0}\",", JsonEscape(Locale));
            }

            data = data.TrimEnd(',');

            data += "}";

            return data;
        }
    }
}
