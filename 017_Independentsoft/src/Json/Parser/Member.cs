namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// One name/value pair of a JSON object.
    /// </summary>
    public class Member
    {
        private string name;
        private JsonValue value;

        public Member(string name, JsonValue value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public JsonValue Value
        {
            get
            {
                return value;
            }
        }

        public override string ToString()
        {
            return JsonString.Quote(name) + ":" + (value != null ? value.ToString() : "null");
        }
    }
}
