/*
 * Represents one internet message header as a name and value pair. It is filled from a parsed JSON
 * object or set directly, and written back as JSON text for create or update requests.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class InternetMessageHeader : ICreatable, IUpdatable
    {
        public string Name;
        public string Value;
	
        public InternetMessageHeader()
	    {
	    }

	    internal InternetMessageHeader(JsonObject item)
	    {
		    Name = item.GetStringValue("name");
		    Value = item.GetStringValue("value");
	    }

	    public string ToCreateJson()
	    {
		    string json = "{";

            // Value is only written when Name is set, so a header with a null Name serializes as
            // {}.
            if (Name != null)
            {
                json += JsonFormatter.CreateProperty("name", Name);

                if (Value != null)
                {
                    json += JsonFormatter.CreateProperty("value", Value);
                }
            }

            // Drops a trailing comma, if any, before the object is closed.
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
		    if(propertyNames == null)
            {
			    propertyNames = new List<string>();
		    }

		    string json = "{";

		    // An explicit list names the properties to send even when they are null; with no list,
		    // only non-null fields are sent.
		    if(propertyNames.Contains("name") || ((propertyNames.Count == 0 && Name != null)))
            {
			    json += JsonFormatter.UpdateProperty("name", Name);
		    }

		    if(propertyNames.Contains("value") || ((propertyNames.Count == 0 &&  Value != null)))
            {
			    json += JsonFormatter.UpdateProperty("value", Value);
		    }

		    json = json.TrimEnd(',');

		    json += "}";

		    return json;
	    }

        public override string ToString()
	    {
		    return Name + ": " + Value;
	    }
    }
}
