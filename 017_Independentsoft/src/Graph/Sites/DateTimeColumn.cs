using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    ///  DateTimeColumn type defines the custom type of a column instance.
    /// </summary>
    public class DateTimeColumn : Column
    {
        /// <summary>
        ///  DateTimeFormat field.
        /// </summary>
        public DateTimeFormat Format = DateTimeFormat.None;
        /// <summary>
        ///  DateTimeDisplayAs field.
        /// </summary>
        public DateTimeDisplayAs DisplayAs = DateTimeDisplayAs.Default;

        /// <summary>
        /// Initializes a new instance of the DateTimeColumn class.
        /// </summary>
        public DateTimeColumn()
        {
        }

        /// <summary>
        /// Members that are absent keep their field defaults, which are DateTimeFormat.None and
        /// DateTimeDisplayAs.Default.
        /// </summary>
        internal DateTimeColumn(JsonObject jsonObject)
        {
            string format = jsonObject.GetStringValue("format");
            if (format != null)
            {
                Format = EnumParser.ParseDateTimeFormat(format);
            }
            string displayAs = jsonObject.GetStringValue("displayAs");
            if (displayAs != null)
            {
                DisplayAs = EnumParser.ParseDateTimeDisplayAs(displayAs);
            }
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToCreateJson()
        {
            string json = "";

            string innerJson = "";

            // None means "not set" and is never sent on create. DisplayAs has no such marker and
            // is always written.
            if (Format != DateTimeFormat.None)
            {
				innerJson += "\"" + "format" + "\":" + "" + EnumParser.ToString(Format) + ",";
            }
			// EnumParser output is inserted without quotes added here, so any quoting has to come
			// from EnumParser.ToString.
			innerJson += "\"" + "displayAs" + "\":" + "" + EnumParser.ToString(DisplayAs) + ",";

            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            string innerJson = "";

            // If "format" is named explicitly, it is written even when it is None.
            if ((propertyNames.Contains("format")) || (propertyNames.Count == 0 && Format != DateTimeFormat.None))
            {
				innerJson += "\"" + "format" + "\":" + "" + EnumParser.ToString(Format) + ",";
            }
            // With an empty name list, displayAs is always sent, because it has no unset value.
            if ((propertyNames.Contains("displayAs")) || (propertyNames.Count == 0))
            {
				innerJson += "\"" + "displayAs" + "\":" + "" + EnumParser.ToString(DisplayAs) + ",";
            }
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }
    }
}
