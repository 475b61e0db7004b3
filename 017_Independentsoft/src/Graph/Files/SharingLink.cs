/*
 * Represents a sharing link both as read from a JSON response and as a request body to create or
 * change one. The internal constructor fills every field from a response. Callers can then set the
 * public fields Type, Scope, Password and ExpirationTime, while the other fields stay read-only.
 * ToCreateJson and ToUpdateJson serialize only those writable fields, each by appending properties
 * to "{", trimming the trailing comma and closing the brace.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Graph;

namespace Independentsoft.Graph.Files
{
    public class SharingLink : ICreatable, IUpdatable
    {
        private readonly Identity application;
        private readonly bool preventsDownload = false;
        public SharingLinkType Type;
        /// <summary>
        /// None marks an unset scope; both serializers leave it out unless an update names "scope"
        /// explicitly.
        /// </summary>
        public SharingLinkScope Scope = SharingLinkScope.None;
        private readonly string webHtml;
        private readonly string webUrl;
        public string Password;
        public DateTime ExpirationTime;

        public Identity Application
        {
            get { return application; }
        }

        public bool PreventsDownload
        {
            get { return preventsDownload; }
        }

        public string WebHtml
        {
            get { return webHtml; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public SharingLink()
        {
        }

        internal SharingLink(JsonObject e)
        {
            JsonObject applicationObject = e.GetObjectValue("application");

            if (applicationObject != null)
            {
                application = new Identity(applicationObject);
            }

            preventsDownload = e.GetBooleanValue("preventsDownload");

            string typeString = e.GetStringValue("type");

            if (typeString != null)
            {
                Type = typeString.ToSharingLinkType();
            }

            string scopeString = e.GetStringValue("scope");

            if (scopeString != null)
            {
                Scope = scopeString.ToSharingLinkScope();
            }

            webHtml = e.GetStringValue("webHtml");
            webUrl = e.GetStringValue("webUrl");
            Password = e.GetStringValue("password");
            ExpirationTime = e.GetDateTimeValue("expirationDateTime");
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Type is always written, even when it was never assigned, so a created link always
            // carries a type.
            json = json + JsonUtil.CreateProperty("type", Type.ToSharingLinkTypeString());

            if (Password != null)
            {
                json = json + JsonUtil.CreateProperty("password", Password);
            }

            // Only a time later than DateTime.MinValue is sent; a field never assigned keeps the
            // default MinValue and is skipped.
            if (ExpirationTime.CompareTo(DateTime.MinValue) > 0)
            {
                json = json + JsonUtil.CreateProperty("expirationDateTime", ExpirationTime);
            }

            if (Scope != SharingLinkScope.None)
            {
                json = json + JsonUtil.CreateProperty("scope", Scope.ToSharingLinkScopeString());
            }

            // TrimEnd drops any commas left after the last appended property so the object closes
            // as valid JSON; with only type written, the braces hold that single property.
            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is treated as empty, which selects the default set: type always, and the
            // other fields only when they hold a value.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if ((propertyNames.Contains("type")) || (propertyNames.Count == 0))
            {
                json = json + JsonUtil.UpdateProperty("type", Type.ToSharingLinkTypeString());
            }

            // A named property is written regardless of its value, so naming "password" while
            // Password is null still passes null to UpdateProperty.
            if ((propertyNames.Contains("password")) || ((propertyNames.Count == 0) && (Password != null)))
            {
                json = json + JsonUtil.UpdateProperty("password", Password);
            }

            if ((propertyNames.Contains("expirationDateTime")) || ((propertyNames.Count == 0) && (ExpirationTime.CompareTo(DateTime.MinValue) > 0)))
            {
                json = json + JsonUtil.UpdateProperty("expirationDateTime", ExpirationTime);
            }

            if ((propertyNames.Contains("scope")) || ((propertyNames.Count == 0) && (Scope != SharingLinkScope.None)))
            {
                json = json + JsonUtil.UpdateProperty("scope", Scope.ToSharingLinkScopeString());
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
        }
    }
}
