/*
 * Represents a startswith condition on a property, rendered as startswith(name, 'value') for both
 * search and display.
 */
using System;

namespace Independentsoft.Graph.QueryOptions
{
    public class StartsWith : ICondition
    {
	    string propertyName;
	    string propertyValue;

	    public StartsWith(string propertyName, string propertyValue)
	    {
		    if(propertyName == null)
            {
			    throw new ArgumentNullException("propertyName");
		    }

		    if(propertyValue == null)
            {
			    throw new ArgumentNullException("propertyValue");
		    }

		    this.propertyName = propertyName;
		    // The value is quoted once here, after BuildStringValue, so ToString only joins the
		    // stored parts.
		    this.propertyValue = "'" + Parameter.BuildStringValue(propertyValue) + "'";
	    }

        public string ToSearchString()
	    {
		    return ToString();
	    }

        public override string ToString()
	    {
		    return "startswith(" + propertyName + ", " + propertyValue + ")";
	    }
    }
}
