/*
 * Abstract base of the JSON value types; its protected constructor means only subclasses can
 * create instances.
 */
namespace Independentsoft.Json.Parser
{
    public abstract class JsonValue
    {
        protected JsonValue()
        {
            
        }
    }
}
