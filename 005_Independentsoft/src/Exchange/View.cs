/*
 * Base for query views. It holds the result limit and makes each subclass render itself as XML
 * under an element name the caller gives.
 */
namespace Independentsoft.Exchange
{
	public abstract class View
	{
		/// <summary>
		/// CalendarView writes this only when it is above zero.
		/// </summary>
		internal int maxEntriesReturned = 0;

		#region public

		public int MaxEntriesReturned
		{
			get
			{
				return this.maxEntriesReturned;
			}
			set
			{
				this.maxEntriesReturned = value;
			}
		}
		#endregion

		internal abstract string ToXml(string localName);
	}
}
