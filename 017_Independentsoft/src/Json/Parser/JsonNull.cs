using System;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Represents a Json null.
    /// </summary>
    public class JsonNull : JsonValue
    {
        /// <summary>
        /// Creates a new Json null.
        /// </summary>
        public JsonNull()
        {

        }
        
        /// <summary>
        /// Returns System.String that represents the Json null. 
        /// </summary>
        /// <returns>A System.String that represents the Json null.</returns>
        public override string ToString()
        {
            // Every instance gives the same text.
            return "null";
        }
		
		/// <summary>
        /// Serves as a hash function for this particular class.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
		public override int GetHashCode()
        {
            // The hash is the default one for the object, in line with Equals.
            return base.GetHashCode();
        }
		
        /// <summary>
        /// Determines whether two System.Object instances are equal.        
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>true if the specified System.Object is equal to the current instance; otherwise, false.</returns>	
        public override bool Equals(object obj)
		{
		    // Two separate JsonNull instances are never equal; only the same instance is.
		    if(Object.ReferenceEquals(this, obj))
            {
                return true;
            }
		   
			return false; 
		}
    }
}
