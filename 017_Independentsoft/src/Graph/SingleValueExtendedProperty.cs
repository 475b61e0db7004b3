/*
 * Holds one extended property as an identifier plus a value kept as text. The typed constructors
 * format numbers, booleans and dates with the invariant culture, so the text does not vary with
 * the machine's locale. The internal constructor rebuilds the identifier from the space-separated
 * id string of a parsed JSON object. ToString writes the pair back as a JSON object.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph
{
    public class SingleValueExtendedProperty : ExtendedProperty
    {
        public string Value;

        public SingleValueExtendedProperty()
        {
        }

        public SingleValueExtendedProperty(ExtendedPropertyId id, string value)
        {
            Id = id;
            Value = value;
        }

        public SingleValueExtendedProperty(ExtendedPropertyId id, long value)
        {
            Id = id;
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        public SingleValueExtendedProperty(ExtendedPropertyId id, double value)
        {
            Id = id;
            // Invariant formatting keeps a dot as the decimal separator, so 1.5 stays "1.5" even
            // under a culture that writes "1,5".
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        public SingleValueExtendedProperty(ExtendedPropertyId id, bool value)
        {
            Id = id;
            // bool.ToString yields "True" or "False", with a capital first letter.
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        public SingleValueExtendedProperty(ExtendedPropertyId id, DateTime value)
        {
            Id = id;
            // Converted to UTC before formatting so the trailing Z is accurate; "fff" gives
            // milliseconds.
            Value = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
        }

        internal SingleValueExtendedProperty(Json.Parser.JsonObject item)
        {
            string id = item.GetStringValue("id");
            if (id != null)
            {
                // Removing empty entries means repeated spaces do not create extra parts. A name
                // containing a space gives more than four parts and matches none of the cases
                // below, which leaves Id unassigned.
                string[] parts = id.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 4 && parts[2] == "Name")
                {
                    ExtendedPropertyName propertyName = new ExtendedPropertyName();
                    propertyName.Type = parts[0].ToKnownType();
                    propertyName.Set = parts[1];
                    propertyName.Name = parts[3];
                    Id = propertyName;
                }
                else if (parts.Length == 4 && parts[2] == "Id")
                {
                    ExtendedPropertyNumericId numericId = new ExtendedPropertyNumericId();
                    numericId.Type = parts[0].ToKnownType();
                    numericId.Set = parts[1];
                    // The fourth part is read as hexadecimal; for example, "1A" becomes 26.
                    numericId.Id = Convert.ToInt32(parts[3], 16);
                    Id = numericId;
                }
                else if (parts.Length == 2)
                {
                    // A two-part id is treated as a property tag: the second part is parsed as
                    // hexadecimal, and the first part is passed alongside it.
                    Id = new MapiPropertyTag(Convert.ToInt32(parts[1], 16), parts[0]);
                }
            }

            Value = item.GetStringValue("value");
        }

        public override string ToString()
        {
            string json = "{";

            if (Id != null)
            {
                // The text from Id.ToString() is placed between literal quotes without passing
                // through Quote, while the value below is quoted. With neither set, the result is
                // "{}".
                json += "\"id\":\"" + Id.ToString() + "\",";
            }

            if (Value != null)
            {
                json += "\"value\":" + Json.Parser.JsonString.Quote(Value) + ",";
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
