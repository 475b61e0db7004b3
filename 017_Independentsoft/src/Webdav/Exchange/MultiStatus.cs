namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Holds the responses of a multi-status reply, with its description, content range and state.
	/// Every member may be null until it is set.
	/// </summary>
	public class MultiStatus
	{
		private Response[] response;
		private string description;
		private ContentRange contentRange;
		private string state;
	
		public MultiStatus()
		{
		}

		public string Description
		{
			get{return description;}
			set{description = value;}
		}

		public Response[] Response
		{
			get{return response;}
			set{response = value;}
		}

		public ContentRange ContentRange
		{
			get
			{
				return contentRange;
			}
			set
			{
				contentRange = value;
			}
		}

		public string ContentState
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
	}
}
