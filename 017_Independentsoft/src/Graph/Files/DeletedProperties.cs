/*
 * Wraps the single "state" string of a deleted item's JSON; ToString returns that state, which is
 * null when it was never set.
 */
namespace Independentsoft.Graph.Files
{
	public class DeletedProperties
	{
		private readonly string state;

		public string State
		{
			get { return state; }
		}

		public DeletedProperties()
		{
		}

		internal DeletedProperties(Independentsoft.Json.Parser.JsonObject json)
		{
			state = json.GetStringValue("state");
		}

		public override string ToString()
		{
			return State;
		}
	}
}
