namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an object used by clients and servers to send additional (non-standard) header field information in a message.
	/// </summary>
	public class InternetMessageHeader
	{

		string name;
		string val;

		/// <summary>
		/// Initializes a new instance of the <see cref="InternetMessageHeader"/> class.
		/// </summary>
		public InternetMessageHeader()
		{
		}



		/// <summary>
		/// Initializes a new instance of the <see cref="InternetMessageHeader"/> class.
		/// </summary>
		/// <param name="name">The name of the header.</param>
		/// <param name="value">The value of the header.</param>
		public InternetMessageHeader(string name, string value)
		{
			this.name = name;
			this.val = value;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Returns an empty string when there is no name, so a value without a name is never
			// written.
			string rtn = "";

			if (name != null)
			{
				// Produces "Name: value". With a name and a null value the result is "Name: " with
				// the trailing space.
				rtn += name + ": ";

				if (val != null)
				{
					rtn += val;
				}
			}

			return rtn;
		}

		/// <summary>
		/// The name of the header.
		/// </summary>
		public string Name
		{
			// Setting Name to null makes ToString return an empty string.
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The value of the header.
		/// </summary>
		public string Value
		{
			// Null is allowed; ToString then writes only the name and separator.
			get { return val; }
			set { val = value; }
		}
	}
}
