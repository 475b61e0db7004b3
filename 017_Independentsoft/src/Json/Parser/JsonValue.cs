namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Represents a generic Json value.
    /// </summary>
    public abstract class JsonValue
    {
        /// <summary>
        /// Creates a new Json value.
        /// </summary>
        protected JsonValue()
        {

        }
    }
}
