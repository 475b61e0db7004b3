using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Abstract class for track change objects.
	/// </summary>
	public abstract class TrackChange : Markup
	{
		/// <summary>
		/// Author and date of the tracked change, kept here for all derived change types.
		/// </summary>
		internal string author;
		/// <summary>
		/// Defaults to DateTime.MinValue until it is set.
		/// </summary>
		internal DateTime date;

		/// <summary>
		/// Initializes a new instance of the TrackChange class.
		/// </summary>
		protected TrackChange()
		{
		}

		/// <summary>
		/// Specifies author responsible for the markup.
		/// </summary>
		public string Author
		{
			get
			{
				return author;
			}

			set
			{
				this.author = value;
			}
		}

		/// <summary>
		/// Specifies the date and time of the markup.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return date;
			}

			set
			{
				this.date = value;
			}
		}
	}
}
