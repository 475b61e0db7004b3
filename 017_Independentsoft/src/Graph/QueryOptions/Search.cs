/*
 * Builds the $search query option text from a raw query, a property and value pair, or a
 * condition's search string.
 */
using System;

namespace Independentsoft.Graph.QueryOptions
{
    public class Search
    {
        string query;
	
        public Search()
	    {
	    }

	    public Search(string query)
	    {
		    if(query == null)
            {
			    throw new ArgumentNullException("query");
		    }

		    this.query = query;
	    }

	    public Search(string propertyName, string propertyValue)
	    {
		    if(propertyName == null)
            {
			    throw new ArgumentNullException("propertyName");
		    }

		    if(propertyValue == null)
            {
			    throw new ArgumentNullException("propertyValue");
		    }

		    // Gives propertyName:value, with the value passed through Parameter.BuildStringValue.
		    query = propertyName + ":" + Parameter.BuildStringValue(propertyValue);
	    }

	    public Search(ICondition condition)
	    {
		    if(condition == null)
            {
			    throw new ArgumentNullException("condition");
		    }

		    query = condition.ToSearchString();
	    }

        /// <summary>
        /// With the parameterless constructor query is null, which concatenates as empty, giving
        /// $search="".
        /// </summary>
        public override string ToString()
	    {
		    return "$search=\"" + query + "\"";
	    }
    }
}
