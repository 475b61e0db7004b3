using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents a calendar group object.
    /// </summary>
    public class CalendarGroup : ICreatable, IUpdatable
    {
        /// <summary>
        /// Both values come only from responses and are never included in create or update JSON.
        /// </summary>
        private readonly string changeKey;
        private readonly string classId;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Id;
        
        /// <summary>
        /// Gets the version of the calendar group.
        /// </summary>
        public string ChangeKey 
        { 
            get
            {
                return changeKey;
            }
        }

        /// <summary>
        /// Gets the group ID.
        /// </summary>
        public string ClassId 
        { 
            get
            {
                return classId;
            }
        }

        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string Name;
     
        /// <summary>
        /// Initializes a new instance of the CalendarGroup class.
        /// </summary>
        public CalendarGroup()
        {            
        }

        /// <summary>
        /// Initializes a new instance of the CalendarGroup class with specified name.
        /// </summary>
        /// <param name="name">Group name.</param>
        public CalendarGroup(string name)
        {
            // Only null is rejected. An empty name is accepted, but ToCreateJson then omits it and
            // produces "{}".
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            Name = name;
        }

        internal CalendarGroup(JsonObject responseObject)
        {
            Id = responseObject.GetStringValue("id");
            changeKey = responseObject.GetStringValue("changeKey");
            classId = responseObject.GetStringValue("classId");
            Name = responseObject.GetStringValue("name");
        }
        
        /// <summary>
        /// Creates json string from calendar group object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToCreateJson()
        {
            string retVal = "{";

            // An empty name is skipped here, unlike ToUpdateJson, which writes "" for an empty,
            // non-null name.
            if (!string.IsNullOrEmpty(Name))
            {
                retVal += ", \"name\": " + Json.Parser.JsonString.Quote(Name);
            }

            retVal = retVal.Replace("{, ", "{");
            retVal += "}";
            return retVal;
        }
        
        /// <summary>
        /// Creates update json string from calendar group object.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Creates update json string from calendar group object for specified properties.
        /// </summary>
        /// <param name="propertyNames">List of properties.</param>
        /// <returns>Json string.</returns>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            string retVal = "{";

            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            // Listing name explicitly sends JSON null when Name is null. Without a list, a null
            // name leaves the body as "{}".
            if (propertyNames.Contains("name") || ((propertyNames.Count == 0 && Name != null)))
            {
                retVal += ", \"name\": " + (Name != null ? Json.Parser.JsonString.Quote(Name) : "null");
            }

            retVal = retVal.Replace("{, ", "{");
            retVal += "}";
            return retVal;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns null for a group created with the parameterless constructor.
            return Name;
        }
    }
}
