// The error answer of the sign-in service (error, error_description), which 017's GraphClient.cs parses with
// Token.Parse and which is missing from the repo.
using System.IO;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	internal class Token
	{
		internal string Error;
		internal string ErrorDescription;

		internal static Token Parse(string json)
		{
			Token token = new Token();
			JsonObject root = new JsonParser(new StringReader(json)).Parse() as JsonObject;
			if (root != null)
			{
				token.Error = root.GetStringValue("error");
				token.ErrorDescription = root.GetStringValue("error_description");
			}
			return token;
		}
	}
}
