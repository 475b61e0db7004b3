/*
 * Represents a phone number with a type, read from Graph JSON by the internal constructor and
 * written back by ToCreateJson and ToUpdateJson. ToString returns the bare number.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class Phone : ICreatable, IUpdatable
    {
        public string Number { set; get; }

        /// <summary>
        /// Other is the default and is the value kept when the JSON has no type.
        /// </summary>
        public PhoneType Type { set; get; } = PhoneType.Other;

        public Phone()
        {
        }

        public Phone(string number)
        {
            Number = number;
        }

        public Phone(string number, PhoneType type)
        {
            Number = number;
            Type = type;
        }

        internal Phone(JsonObject json)
        {
            Number = json.GetStringValue("number");

            string type = json.GetStringValue("type");

            if (type != null)
            {
                Type = EnumUtil.ParsePhoneType(type);
            }
        }

        /// <summary>
        /// The number is skipped when null, but the type is always written, so even a new Phone()
        /// produces a type property.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (Number != null)
            {
                json += JsonUtil.CreateStringProperty("number", Number);
            }

            json += JsonUtil.CreateStringProperty("type", EnumUtil.PhoneTypeToString(Type));
            
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
        
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a null or empty list, number is sent when not null and type when not Other. A
        /// non-empty list sends only the listed keys, so naming "type" sends Other too, and naming
        /// "number" can send a null number.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("number") || propertyNames.Count == 0 && Number != null)
            {
                json += JsonUtil.UpdateStringProperty("number", Number);
            }

            if (propertyNames.Contains("type") || propertyNames.Count == 0 && Type != PhoneType.Other)
            {
                json += JsonUtil.UpdateStringProperty("type", EnumUtil.PhoneTypeToString(Type));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Number;
        }
   }
}
