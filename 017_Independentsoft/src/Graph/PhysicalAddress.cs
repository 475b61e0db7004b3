/*
 * Holds the parts of a postal address and converts it to and from the JSON form used by the Graph
 * service. The internal constructor fills the fields from a parsed JSON object. ToCreateJson and
 * ToUpdateJson build JSON text by appending one "key":value, pair per chosen field and then
 * trimming the final comma. Create output skips null or empty fields. Update output is driven
 * either by a caller's list of property names or, when that list is empty, by which fields are
 * non-null.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
    public class PhysicalAddress : ICreatable, IUpdatable
    {
        public string City;
        public string Country;
        public string PostalCode;
        public string PostOfficeBox;
        public string State;
        public string Street;
        /// <summary>
        /// None means no type is chosen, and in that case the type key is left out of create output
        /// and out of update output unless the update names it explicitly.
        /// </summary>
        public PhysicalAddressType Type = PhysicalAddressType.None;

        public PhysicalAddress()
        { 
        }

        internal PhysicalAddress(Json.Parser.JsonObject item)
        {
            City = item.GetStringValue("city");
            Country = item.GetStringValue("countryOrRegion");
            PostalCode = item.GetStringValue("postalCode");
            PostOfficeBox = item.GetStringValue("postOfficeBox");
            State = item.GetStringValue("state");
            Street = item.GetStringValue("street");
            // Type keeps its None default when the parsed object yields a null type string, so
            // only a present value is converted.
            string type = item.GetStringValue("type");
            if (type != null)
            {
                Type = type.ToPhysicalAddressType();
            }
        }

        public string ToCreateJson()
        {
            // Every member is written with a trailing comma, and the TrimEnd below strips the last
            // one. If no field is set, the text is just "{", which becomes "{}". With only City
            // set to A, the text goes from {"city":"A", to {"city":"A"}.
            string json = "{";
            if (!string.IsNullOrEmpty(City))
            {
                json += "\"city\":" + Json.Parser.JsonString.Quote(City) + ",";
            }
            if (!string.IsNullOrEmpty(Country))
            {
                json += "\"countryOrRegion\":" + Json.Parser.JsonString.Quote(Country) + ",";
            }
            if (!string.IsNullOrEmpty(PostalCode))
            {
                json += "\"postalCode\":" + Json.Parser.JsonString.Quote(PostalCode) + ",";
            }
            if (!string.IsNullOrEmpty(PostOfficeBox))
            {
                json += "\"postOfficeBox\":" + Json.Parser.JsonString.Quote(PostOfficeBox) + ",";
            }
            if (!string.IsNullOrEmpty(State))
            {
                json += "\"state\":" + Json.Parser.JsonString.Quote(State) + ",";
            }
            if (!string.IsNullOrEmpty(Street))
            {
                json += "\"street\":" + Json.Parser.JsonString.Quote(Street) + ",";
            }
            if (Type != PhysicalAddressType.None)
            {
                // The enum code is wrapped in literal quotes here rather than passed through
                // Quote.
                json += "\"type\":\"" + Type.ToCode() + "\",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;

        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is replaced by a new empty one, which selects the fall-back mode below,
            // so the caller's list is not modified.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";
            // Because && binds tighter than ||, a key is written when its name is listed, whatever
            // its value, or when the list is empty and the field is non-null. Once any name is
            // listed, unlisted fields are left out even if set. Unlike ToCreateJson, an empty
            // string is sent here.
            if (propertyNames.Contains("city") || propertyNames.Count == 0 && City != null)
            {
                json += "\"city\":" + Json.Parser.JsonString.Quote(City) + ",";
            }
            if (propertyNames.Contains("countryOrRegion") || propertyNames.Count == 0 && Country != null)
            {
                json += "\"countryOrRegion\":" + Json.Parser.JsonString.Quote(Country) + ",";
            }
            if (propertyNames.Contains("postalCode") || propertyNames.Count == 0 && PostalCode != null)
            {
                json += "\"postalCode\":" + Json.Parser.JsonString.Quote(PostalCode) + ",";
            }
            if (propertyNames.Contains("postOfficeBox") || propertyNames.Count == 0 && PostOfficeBox != null)
            {
                json += "\"postOfficeBox\":" + Json.Parser.JsonString.Quote(PostOfficeBox) + ",";
            }
            if (propertyNames.Contains("state") || propertyNames.Count == 0 && State != null)
            {
                json += "\"state\":" + Json.Parser.JsonString.Quote(State) + ",";
            }
            if (propertyNames.Contains("street") || propertyNames.Count == 0 && Street != null)
            {
                json += "\"street\":" + Json.Parser.JsonString.Quote(Street) + ",";
            }
            if (propertyNames.Contains("type") || propertyNames.Count == 0 && Type != PhysicalAddressType.None)
            {
                json += "\"type\":\"" + Type.ToCode() + "\",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
