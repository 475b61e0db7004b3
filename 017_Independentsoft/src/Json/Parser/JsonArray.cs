using System;
using System.Collections.Generic;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Represents a Json array.
    /// </summary>
    public class JsonArray : JsonValue
    {
        IList<JsonValue> values = new List<JsonValue>();

        /// <summary>
        /// Creates a new Json array.
        /// </summary>
        public JsonArray()
        {

        }
        
        /// <summary>
        /// Values.
        /// </summary>
        public IList<JsonValue> Values
        {
            get
            { 
                return values;
            }
        }
                
        /// <summary>
        /// Returns System.String that represents a Json array. 
        /// </summary>
        /// <returns>A System.String that represents a Json array.</returns>
        public override string ToString()
        {
            // Elements are joined with commas and no spaces. For example, values 1, 2 and 3
            // produce [1,2,3], and an empty array produces [].
            string s = "";
            
            s += "[";
			
            for (int i = 0; i < values.Count; i++)
			{
			    s += values[i].ToString();
			    
			    if (i < values.Count - 1)
	            {
	                s += ",";
	            }
			}
            
            s += "]";
            return s;
        }
		
		/// <summary>
        /// Serves as a hash function for this particular collection.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
        {
            // The hash comes from the list instance, not from its elements.
            return values.GetHashCode();
        }
		
        /// <summary>
        /// Determines whether two System.Object instances are equal.        
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>true if the specified System.Object is equal to the current instance; otherwise, false.</returns>	
		public override bool Equals(object obj)
		{
		    if(Object.ReferenceEquals(this, obj))
            {
                return true;
            }
		    
			if (obj == null)
			{
				return false; 
			}
            
            if(this.GetType() != obj.GetType())
            {
                return false;
            }
            
            JsonArray value = (JsonArray)obj;
            
            // Compares the two underlying lists with the list type's own Equals.
            return this.values.Equals(value.values);
		}
    }
}
