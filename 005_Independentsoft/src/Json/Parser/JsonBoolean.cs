/*
 * Immutable JSON boolean. ToString gives the lowercase literals, and equality and hashing follow
 * the wrapped bool.
 */
using System;

namespace Independentsoft.Json.Parser
{
    public class JsonBoolean : JsonValue
    {
        private bool value;

        public JsonBoolean(bool value)
        {
            this.value = value;
        }

        public bool Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return value ? "true" : "false";
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        /// <summary>
        /// True only for an object whose runtime type is exactly JsonBoolean and that holds the
        /// same value; subclasses fail the GetType check.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonBoolean other = (JsonBoolean)obj;

            return value == other.value;
        }
    }
}
