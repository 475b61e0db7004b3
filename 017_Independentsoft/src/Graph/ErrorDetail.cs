/*
 * Read-only error detail whose target and code come from the parsed "target" and "code" keys; the
 * parameterless constructor leaves both null.
 */
namespace Independentsoft.Graph
{
	public class ErrorDetail
    {
        private readonly string target;
        private readonly string code;

        public string Target
        {
            get { return target; }
        }

        public string Code
        {
            get { return code; }
        }

        public ErrorDetail()
        {
        }

        internal ErrorDetail(Json.Parser.JsonObject jsonObject)
        {
            target = jsonObject.GetStringValue("target");
            code = jsonObject.GetStringValue("code");
        }
    }   
}
