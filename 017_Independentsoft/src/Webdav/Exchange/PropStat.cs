/*
 * Plain holder pairing one Prop with the status string and response description reported for it;
 * the setters store values as given, with no checks or parsing.
 */
namespace Independentsoft.Webdav.Exchange
{
	public class PropStat
	{
		private Prop prop;
		private string status;
		private string responseDescription;
		
		public PropStat()
		{
		}

		public string ResponseDescription
		{
			get
			{
				return responseDescription;
			}
			set
			{
				responseDescription = value; 
			}
		}

		public string Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value; 
			}
		}

		public Prop Prop 
		{
			get
			{
				return prop;
			}
			set
			{
				prop = value; 
			}
		}
	}
}
