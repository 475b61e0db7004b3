using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Represents SharePoint list info object
    /// </summary>
    public class ListInfo : ICreatable , IUpdatable 
    {
        /// <summary>
        ///  If present, indicates whether content types are enabled for this list.
        /// </summary>
        public bool ContentTypesEnabled;
        /// <summary>
        ///  If present, indicates whether the list is hidden in the UI.
        /// </summary>
        public bool Hidden;
        /// <summary>
        /// ListTemplateType field.
        /// </summary>
        public ListTemplateType TemplateType = ListTemplateType.InvalidType;

        /// <summary>
        /// Initializes a new instance of the ListInfo class.
        /// </summary>
        public ListInfo()
        {
        }

        /// <summary>
        /// Boolean members that are absent take whatever GetBooleanValue returns. An absent
        /// template keeps InvalidType.
        /// </summary>
        internal ListInfo(JsonObject jsonObject)
        {
            ContentTypesEnabled = jsonObject.GetBooleanValue("contentTypesEnabled");
            Hidden = jsonObject.GetBooleanValue("hidden");
            string innerTemplateType = jsonObject.GetStringValue("template");
            if (innerTemplateType != null)
            {
                TemplateType = EnumParser.ParseListTemplateType(innerTemplateType);
            }
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToCreateJson()
        {
            string json = "";

            string innerJson = "";

            // Create sends the booleans only when they are true, so false is never stated
            // explicitly.
            if (ContentTypesEnabled)
            {
				innerJson += "\"" + "contentTypesEnabled" + "\":" + "" + JsonFormatter.ConvertToString(ContentTypesEnabled) + ",";
            }
            if (Hidden)
            {
				innerJson += "\"" + "hidden" + "\":" + "" + JsonFormatter.ConvertToString(Hidden) + ",";
            }
            // InvalidType marks "not set" and is never sent on create.
            if (TemplateType != ListTemplateType.InvalidType)
            {
				innerJson += "\"" + "template" + "\":" + "" + EnumParser.ToString(TemplateType) + ",";
            }

            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            string innerJson = "";

            // Update with an empty name list always sends both booleans, including false values,
            // which can reset them on the service.
            if ((propertyNames.Contains("contentTypesEnabled")) || (propertyNames.Count == 0))
            {
				innerJson += "\"" + "contentTypesEnabled" + "\":" + "" + JsonFormatter.ConvertToString(ContentTypesEnabled) + ",";
            }
            if ((propertyNames.Contains("hidden")) || (propertyNames.Count == 0))
            {
				innerJson += "\"" + "hidden" + "\":" + "" + JsonFormatter.ConvertToString(Hidden) + ",";
            }
            // An explicit "template" is written even when it is InvalidType.
            if ((propertyNames.Contains("template")) || (propertyNames.Count == 0 && TemplateType != ListTemplateType.InvalidType))
            {
				innerJson += "\"" + "template" + "\":" + "" + EnumParser.ToString(TemplateType) + ",";
            }
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }
    }
}
