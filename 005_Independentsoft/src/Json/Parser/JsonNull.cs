/*
 * JSON null literal; ToString yields "null". Equals and GetHashCode keep reference identity, so
 * two separate JsonNull instances are not equal.
 */
using System;

namespace Independentsoft.Json.Parser
{
    public class JsonNull : JsonValue
    {
        public JsonNull()
        {
            
        }

        public override string ToString()
        {
            return "null";
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            return false;
        }
    }
}
