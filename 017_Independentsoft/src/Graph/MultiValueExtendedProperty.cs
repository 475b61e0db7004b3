/*
 * Represents an extended property that holds a list of strings. It is parsed from JSON whose id
 * string encodes either a named property, a numeric-id property or a MAPI tag. ToString writes it
 * back as an id/value JSON object.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class MultiValueExtendedProperty : ExtendedProperty
    {
        public IList<string> Values
        {
            get
            {
                return values;
            }
        }

        private readonly IList<string> values = new List<string>();

        public MultiValueExtendedProperty()
        {
        }

        public MultiValueExtendedProperty(ExtendedPropertyId id, IList<string> values)
        {
            Id = id;
            // The caller's list itself is stored, not copied, so later changes to it show in
            // Values. A null list leaves Values null, which ToString checks for.
            this.values = values;
        }

        internal MultiValueExtendedProperty(JsonObject json)
        {
            string id = json.GetStringValue("id");

            if (id != null)
            {
                // The id is split on spaces, and shapes other than the three below leave Id null.
                // For example, "<type> <set> String Color" becomes a named property with Name
                // Color.
                string[] items = id.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (items.Length == 4 && items[2] == "String")
                {
                    Id = new ExtendedPropertyName() { Type = EnumUtil.ParseExtendedPropertyType(items[0]), Set = items[1], Name = items[3] };
                }
                else if (items.Length == 4 && items[2] == "Integer")
                {
                    Id = new ExtendedPropertyNumericId() { Type = EnumUtil.ParseExtendedPropertyType(items[0]), Set = items[1], Id = int.Parse(items[3], CultureInfo.InvariantCulture) };
                }
                else if (items.Length == 2)
                {
                    // The tag may be hex with a 0x prefix or plain decimal.
                    long tag = items[1].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? long.Parse(items[1].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) : long.Parse(items[1], CultureInfo.InvariantCulture);
                    // The initializer runs after the constructor, so the type from the id string
                    // replaces any Type that MapiUtil derived from the tag.
                    Id = new MapiPropertyTag(tag) { Type = EnumUtil.ParseExtendedPropertyType(items[0]) };
                }
            }

            foreach (string item in json.GetStringArrayValues("value"))
            {
                Values.Add(item);
            }
        }

        public override string ToString()
        {
            string json = "{";

            if (Id != null)
            {
                json += JsonUtil.CreateStringProperty("id", Id.ToString());
            }

            if (Values != null)
            {
                json += JsonUtil.CreateStringArrayProperty("value", Values);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
