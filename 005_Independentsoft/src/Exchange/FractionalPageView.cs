/*
 * Builds the IndexedPageView request fragment that asks for a page starting at a fraction of the
 * result set. Numerator and denominator start at 0, and zero is still written out. Only negative
 * values are left out of the XML.
 */
namespace Independentsoft.Exchange
{
	public class FractionalPageView : PageView
	{
		int numerator;
		int denominator;

		public FractionalPageView() 
		{
		}

		public FractionalPageView(int numerator, int denominator) 
		{
			this.numerator = numerator;
			this.denominator = denominator;
		}

		public FractionalPageView(int numerator, int denominator, int maxEntriesReturned)
		{
			this.numerator = numerator;
			this.denominator = denominator;
			this.maxEntriesReturned = maxEntriesReturned;
		}

		/// <summary>
		/// Adds each attribute only when its value passes its check. For example, numerator 1,
		/// denominator 3 and maxEntriesReturned 0 give BasePoint, then Numerator="1" and
		/// Denominator="3", with no MaxEntriesReturned attribute.
		/// </summary>
		internal override string GetIndexedPagingString(string basePoint)
		{
			string pageViewString = "<m:IndexedPageView BasePoint=\"" + basePoint + "\"";

			if (maxEntriesReturned > 0)
			{
				pageViewString += " MaxEntriesReturned=\"" + maxEntriesReturned + "\"";
			}

			if (numerator > -1)
			{
				pageViewString += " Numerator=\"" + numerator + "\"";
			}

			if ( denominator > -1)
			{
				pageViewString += " Denominator=\"" + denominator + "\"";
			}

			pageViewString += "/>";

			return pageViewString;
		}

		public int Numerator
		{
			get { return numerator; }
			set { numerator = value; }
		}

		public int Denominator
		{
			get { return denominator; }
			set { denominator = value; }
		}
	}
}
