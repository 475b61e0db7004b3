/*
 * Carries fifteen read-only string attributes that are filled only from a parsed JSON object and
 * can be written back as a JSON object string. The internal constructor copies each numbered key
 * into its field. ToCreateJson emits the non-null attributes, and ToUpdateJson emits either the
 * non-null attributes or an explicit list of named ones. Both emitters build the text by appending
 * "key":"value", pairs in attribute order 1 through 15 and then trimming the final comma. Because
 * the fields are readonly and have no setters, an instance made with the public constructor holds
 * only nulls and always serializes as "{}".
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Users
{
    public class OnPremisesExtensionAttributes : ICreatable, IUpdatable 
    {
        /// <summary>
        /// All fifteen fields are readonly and assigned only in the JSON constructor, so their
        /// values never change after construction.
        /// </summary>
        private readonly string extensionAttribute1;
        private readonly string extensionAttribute2;
        private readonly string extensionAttribute3;
        private readonly string extensionAttribute4;
        private readonly string extensionAttribute5;
        private readonly string extensionAttribute6;        
        private readonly string extensionAttribute7;
        private readonly string extensionAttribute8;
        private readonly string extensionAttribute9;
        private readonly string extensionAttribute10;
        private readonly string extensionAttribute11;
        private readonly string extensionAttribute12;
        private readonly string extensionAttribute13;
        private readonly string extensionAttribute14;
        private readonly string extensionAttribute15;

        /// <summary>
        /// Each property only returns its backing field, and there is no setter on any of the
        /// fifteen.
        /// </summary>
        public string ExtensionAttribute1 { get { return extensionAttribute1; } }

        public string ExtensionAttribute2 { get { return extensionAttribute2; } }

        public string ExtensionAttribute3 { get { return extensionAttribute3; } }

        public string ExtensionAttribute4 { get { return extensionAttribute4; } }

        public string ExtensionAttribute5 { get { return extensionAttribute5; } }

        public string ExtensionAttribute6 { get { return extensionAttribute6; } }

        public string ExtensionAttribute7 { get { return extensionAttribute7; } }

        public string ExtensionAttribute8 { get { return extensionAttribute8; } }

        public string ExtensionAttribute9 { get { return extensionAttribute9; } }

        public string ExtensionAttribute10 { get { return extensionAttribute10; } }

        public string ExtensionAttribute11 { get { return extensionAttribute11; } }

        public string ExtensionAttribute12 { get { return extensionAttribute12; } }

        public string ExtensionAttribute13 { get { return extensionAttribute13; } }

        public string ExtensionAttribute14 { get { return extensionAttribute14; } }

        public string ExtensionAttribute15 { get { return extensionAttribute15; } }

        /// <summary>
        /// Leaves every attribute null, and no member can set them afterwards.
        /// </summary>
        public OnPremisesExtensionAttributes()
        {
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

        /// <summary>
        /// Copies the string value of extensionAttribute1 through extensionAttribute15 into the
        /// fields of the same number. Each lookup is independent, so a missing key affects only its
        /// own field.
        /// </summary>
        internal OnPremisesExtensionAttributes(JsonObject obj) 
        {
            extensionAttribute1 = obj.GetStringValue("extensionAttribute1");
            extensionAttribute2 = obj.GetStringValue("extensionAttribute2");
            extensionAttribute3 = obj.GetStringValue("extensionAttribute3");
            extensionAttribute4 = obj.GetStringValue("extensionAttribute4");
            extensionAttribute5 = obj.GetStringValue("extensionAttribute5");
            extensionAttribute6 = obj.GetStringValue("extensionAttribute6");
            extensionAttribute7 = obj.GetStringValue("extensionAttribute7");
            extensionAttribute8 = obj.GetStringValue("extensionAttribute8");
            extensionAttribute9 = obj.GetStringValue("extensionAttribute9");
            extensionAttribute10 = obj.GetStringValue("extensionAttribute10");
            extensionAttribute11 = obj.GetStringValue("extensionAttribute11");
            extensionAttribute12 = obj.GetStringValue("extensionAttribute12");
            extensionAttribute13 = obj.GetStringValue("extensionAttribute13");
            extensionAttribute14 = obj.GetStringValue("extensionAttribute14");
            extensionAttribute15 = obj.GetStringValue("extensionAttribute15");
        }

        /// <summary>
        /// Appends one pair for each non-null attribute, in numeric order. For example, with only
        /// attributes 2 and 9 set, the text is
        /// {"extensionAttribute2":"a","extensionAttribute9":"b"}.
        /// </summary>
        public string ToCreateJson()
        {
            string data = "{";

            // Each block tests the property, not a list, so every null attribute is skipped in the
            // create JSON.
            if(ExtensionAttribute1 != null)
            {
                data += "\"extensionAttribute1\":\"" + JsonEscape(ExtensionAttribute1) + "\",";
            }

            if (ExtensionAttribute2 != null)
            {
                data += "\"extensionAttribute2\":\"" + JsonEscape(ExtensionAttribute2) + "\",";
            }

            if (ExtensionAttribute3 != null)
            {
                data += "\"extensionAttribute3\":\"" + JsonEscape(ExtensionAttribute3) + "\",";
            }

            if (ExtensionAttribute4 != null)
            {
                data += "\"extensionAttribute4\":\"" + JsonEscape(ExtensionAttribute4) + "\",";
            }

            if (ExtensionAttribute5 != null)
            {
                data += "\"extensionAttribute5\":\"" + JsonEscape(ExtensionAttribute5) + "\",";
            }

            if (ExtensionAttribute6 != null)
            {
                data += "\"extensionAttribute6\":\"" + JsonEscape(ExtensionAttribute6) + "\",";
            }

            if (ExtensionAttribute7 != null)
            {
                data += "\"extensionAttribute7\":\"" + JsonEscape(ExtensionAttribute7) + "\",";
            }

            if (ExtensionAttribute8 != null)
            {
                data += "\"extensionAttribute8\":\"" + JsonEscape(ExtensionAttribute8) + "\",";
            }

            if (ExtensionAttribute9 != null)
            {
                data += "\"extensionAttribute9\":\"" + JsonEscape(ExtensionAttribute9) + "\",";
            }

            if (ExtensionAttribute10 != null)
            {
                data += "\"extensionAttribute10\":\"" + JsonEscape(ExtensionAttribute10) + "\",";
            }

            if (ExtensionAttribute11 != null)
            {
                data += "\"extensionAttribute11\":\"" + JsonEscape(ExtensionAttribute11) + "\",";
            }

            if (ExtensionAttribute12 != null)
            {
                data += "\"extensionAttribute12\":\"" + JsonEscape(ExtensionAttribute12) + "\",";
            }

            if (ExtensionAttribute13 != null)
            {
                data += "\"extensionAttribute13\":\"" + JsonEscape(ExtensionAttribute13) + "\",";
            }

            if (ExtensionAttribute14 != null)
            {
                data += "\"extensionAttribute14\":\"" + JsonEscape(ExtensionAttribute14) + "\",";
            }

            if (ExtensionAttribute15 != null)
            {
                data += "\"extensionAttribute15\":\"" + JsonEscape(ExtensionAttribute15) + "\",";
            }

            // Only the last comma is left dangling, since each pair ends with one. Trimming it
            // keeps the object well formed, and with nothing appended the result is "{}".
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }

        /// <summary>
        /// Passes null, which the overload below treats the same as an empty list.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null list becomes an empty list first. This lets every check below call Contains and
        /// Count without a null test.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string data = "{";

            // && binds tighter than ||, so each block reads as "named, or (no names and
            // non-null)". With the list ["extensionAttribute3"] only the third pair is written,
            // even if it is null, and it appears as "extensionAttribute3":"". With an empty list,
            // every non-null attribute is written, as in ToCreateJson.
            if(propertyNames.Contains("extensionAttribute1") || propertyNames.Count == 0 && ExtensionAttribute1 != null)
            {
                data += "\"extensionAttribute1\":\"" + JsonEscape(ExtensionAttribute1) + "\",";
            }

            // Membership uses the list's Contains. For List<string> this is an exact,
            // case-sensitive string match, so "ExtensionAttribute2" would not select this
            // attribute.
            if(propertyNames.Contains("extensionAttribute2") || propertyNames.Count == 0 && ExtensionAttribute2 != null)
            {
                data += "\"extensionAttribute2\":\"" + JsonEscape(ExtensionAttribute2) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute3") || propertyNames.Count == 0 && ExtensionAttribute3 != null)
            {
                data += "\"extensionAttribute3\":\"" + JsonEscape(ExtensionAttribute3) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute4") || propertyNames.Count == 0 && ExtensionAttribute4 != null)
            {
                data += "\"extensionAttribute4\":\"" + JsonEscape(ExtensionAttribute4) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute5") || propertyNames.Count == 0 && ExtensionAttribute5 != null)
            {
                data += "\"extensionAttribute5\":\"" + JsonEscape(ExtensionAttribute5) + "\",";
            }

            // A name that appears twice in the list still produces one pair, because each
            // attribute is tested once.
            if(propertyNames.Contains("extensionAttribute6") || propertyNames.Count == 0 && ExtensionAttribute6 != null)
            {
                data += "\"extensionAttribute6\":\"" + JsonEscape(ExtensionAttribute6) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute7") || propertyNames.Count == 0 && ExtensionAttribute7 != null)
            {
                data += "\"extensionAttribute7\":\"" + JsonEscape(ExtensionAttribute7) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute8") || propertyNames.Count == 0 && ExtensionAttribute8 != null)
            {
                data += "\"extensionAttribute8\":\"" + JsonEscape(ExtensionAttribute8) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute9") || propertyNames.Count == 0 && ExtensionAttribute9 != null)
            {
                data += "\"extensionAttribute9\":\"" + JsonEscape(ExtensionAttribute9) + "\",";
            }

            // Output order always follows the attribute number, not the order of the names in the
            // list. ["extensionAttribute10","extensionAttribute1"] yields attribute 1 first.
            if(propertyNames.Contains("extensionAttribute10") || propertyNames.Count == 0 && ExtensionAttribute10 != null)
            {
                data += "\"extensionAttribute10\":\"" + JsonEscape(ExtensionAttribute10) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute11") || propertyNames.Count == 0 && ExtensionAttribute11 != null)
            {
                data += "\"extensionAttribute11\":\"" + JsonEscape(ExtensionAttribute11) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute12") || propertyNames.Count == 0 && ExtensionAttribute12 != null)
            {
                data += "\"extensionAttribute12\":\"" + JsonEscape(ExtensionAttribute12) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute13") || propertyNames.Count == 0 && ExtensionAttribute13 != null)
            {
                data += "\"extensionAttribute13\":\"" + JsonEscape(ExtensionAttribute13) + "\",";
            }

            if(propertyNames.Contains("extensionAttribute14") || propertyNames.Count == 0 && ExtensionAttribute14 != null)
            {
                data += "\"extensionAttribute14\":\"" + JsonEscape(ExtensionAttribute14) + "\",";
            }

            // Names matching none of the fifteen keys are ignored. A list holding only unknown
            // names therefore yields "{}", not the non-null attributes.
            if(propertyNames.Contains("extensionAttribute15") || propertyNames.Count == 0 && ExtensionAttribute15 != null)
            {
                data += "\"extensionAttribute15\":\"" + JsonEscape(ExtensionAttribute15) + "\",";
            }

            // As in ToCreateJson, this removes the comma after the final pair before closing the
            // object.
            data = data.TrimEnd(',');

            data += "}";

            return data;
        }
    }
}
