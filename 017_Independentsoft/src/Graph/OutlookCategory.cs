/*
 * Represents a named, colored category. The internal constructor reads id, name and color from
 * Graph JSON. ToCreateJson and ToUpdateJson build request bodies by appending JsonUtil fragments,
 * trimming trailing commas and closing the object. Id is only read, never written out.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class OutlookCategory : ICreatable, IUpdatable
    {
        public string Id { set; get; }

        public string DisplayName { set; get; }

        /// <summary>
        /// None marks an unset color. It is kept when the JSON color is null or empty, and it
        /// suppresses the color in both writers.
        /// </summary>
        public OutlookCategoryColor Color { set; get; } = OutlookCategoryColor.None;

        public OutlookCategory()
        {
        }

        public OutlookCategory(string displayName)
        {
            DisplayName = displayName;
        }

        public OutlookCategory(string displayName, OutlookCategoryColor color)
        {
            DisplayName = displayName;
            Color = color;
        }

        internal OutlookCategory(JsonObject json)
        {
            Id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");

            string color = json.GetStringValue("color");

            if (!string.IsNullOrEmpty(color))
            {
                Color = EnumUtil.ParseOutlookCategoryColor(color);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonUtil.CreateStringProperty("displayName", DisplayName);
            }

            if (Color != OutlookCategoryColor.None)
            {
                json += JsonUtil.CreateStringProperty("color", EnumUtil.OutlookCategoryColorToString(Color));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Only color is considered here. With no names it is sent when not None, and when "color"
        /// is listed it is sent even if None. Any other listed name, including displayName, adds
        /// nothing, so the result can be {}.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("color") || propertyNames.Count == 0 && Color != OutlookCategoryColor.None)
            {
                json += JsonUtil.UpdateStringProperty("color", EnumUtil.OutlookCategoryColorToString(Color));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
