/*
 * Holds who shared an item, with what scope and when, read from a JSON object by the internal
 * constructor; the public parameterless constructor leaves every value at its default.
 */
using System;
using Independentsoft.Json.Parser;
using Independentsoft.Graph;

namespace Independentsoft.Graph.Files
{
    public class Shared
    {
        /// <summary>
        /// Stays None when the JSON has no "scope" string, because the constructor only overwrites
        /// it when a non-null string is returned.
        /// </summary>
        private readonly SharedScope scope = SharedScope.None;
        private readonly IdentitySet owner;
        private readonly IdentitySet sharedBy;
        private readonly DateTime time;

        public IdentitySet Owner
        {
            get { return owner; }
        }

        public SharedScope Scope
        {
            get { return scope; }
        }

        public IdentitySet SharedBy
        {
            get { return sharedBy; }
        }

        public DateTime Time
        {
            get { return time; }
        }

        public Shared()
        {
        }

        internal Shared(JsonObject e)
        {
            // Nested objects are wrapped in an IdentitySet only when present, so Owner and
            // SharedBy can be null after parsing.
            JsonObject ownerObject = e.GetObjectValue("owner");

            if (ownerObject != null)
            {
                owner = new IdentitySet(ownerObject);
            }

            string scopeString = e.GetStringValue("scope");

            if (scopeString != null)
            {
                scope = scopeString.ToSharedScope();
            }

            JsonObject sharedByObject = e.GetObjectValue("sharedBy");

            if (sharedByObject != null)
            {
                sharedBy = new IdentitySet(sharedByObject);
            }

            time = e.GetDateTimeValue("sharedDateTime");
        }
    }
}
