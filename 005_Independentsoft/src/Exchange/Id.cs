namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a base class for other IDs
	/// </summary>
	public abstract class Id
	{
		/// <summary>
		/// Fields are internal so derived identifiers and their XML writers can set them directly.
		/// </summary>
		internal System.String id;
		internal System.String changeKey;

		/// <summary>
		/// Gets or sets the change key for the id. 
		/// </summary>
		public System.String ChangeKey
		{
			get{return changeKey;}
			set{changeKey = value;}
		}
	}
}
