namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Wraps a set of properties. The array stays null until assigned.
	/// </summary>
	public class Prop
	{
		private Property[] property;

		public Prop()
		{
		}

		public Property[] Property
		{
			get{return property;}
			set{property = value;}
		}	
	}
}
