/*
 * Models a workbook chart. The internal constructor copies the id, name and the four position and
 * size numbers from JSON. Type, SourceData and SeriesBy are set by the caller for requests. Both
 * serializers build the same body: they always write type and seriesBy and add sourceData only
 * when it is non-null.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Workbooks
{
    public class Chart : ICreatable, IUpdatable
    {
        public string Id;
        public string Name;
        public double Height;
        public double Left;
        public double Top;
        public double Width;
        public string SourceData;
        /// <summary>
        /// Left unassigned, SeriesBy holds the enum's zero value, and that value is still written
        /// into create and update bodies.
        /// </summary>
        public ChartSeriesBy SeriesBy;
        /// <summary>
        /// Invalid is the starting value, and it is written as is when no type is assigned before
        /// serializing.
        /// </summary>
        public ChartType Type = ChartType.Invalid;


        public Chart()
        {

        }

        internal Chart(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");

            Height = jsonObject.GetDoubleValue("height");
            Left = jsonObject.GetDoubleValue("left");
            Top = jsonObject.GetDoubleValue("top");
            Width = jsonObject.GetDoubleValue("width");
        }

        public string ToCreateJson()
        {
            string createJson = "{";

            createJson += "\"type\": \"" + Type.ToString() + "\",";

            if (SourceData != null)
            {
                // SourceData is escaped so that quotes or backslashes in the value cannot break
                // the string literal.
                createJson += "\"sourceData\": \"" + EscapeJsonString(SourceData) + "\",";
            }

            createJson += "\"seriesBy\": \"" + SeriesBy.ToString() + "\",";

            createJson = createJson.TrimEnd(new char[] { ',' });
            createJson += "}";
            return createJson;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Produces the same body as ToCreateJson, with type and seriesBy always present. A null
        /// list is first replaced by an empty one.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string updateJson = "{";

            updateJson += "\"type\": \"" + Type.ToString() + "\",";

            if (SourceData != null)
            {
                updateJson += "\"sourceData\": \"" + EscapeJsonString(SourceData) + "\",";
            }

            updateJson += "\"seriesBy\": \"" + SeriesBy.ToString() + "\",";

            // Removes the comma after seriesBy, which is always the last fragment written.
            updateJson = updateJson.TrimEnd(new char[] { ',' });
            updateJson += "}";
            return updateJson;
        }

        private static string EscapeJsonString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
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
    }
}
