#region Imports


#endregion

namespace Independentsoft.Exchange
{
	/// <summary>  
	/// The FractionalPageView element is used to view paginated search results based on the positional percentage
	/// of an entry within view. 
	/// </summary>
	public class FractionalPageView : PageView
	{
		/// <summary>
		/// Both fields start at 0 when the parameterless constructor is used, so 0/0 is written
		/// unless they are set.
		/// </summary>
		private int numerator;
        private int denominator;

		/// <summary>Constructs object.</summary>
		public FractionalPageView()
		{
		}

        /// <summary>Constructs object.</summary>
        /// <param name="numerator">Specifies the numerator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</param>
        /// <param name="denominator">Specifies the denominator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</param>
        public FractionalPageView(int numerator, int denominator)
        {
            this.numerator = numerator;
            this.denominator = denominator;
        }

        /// <summary>Constructs object.</summary>
        /// <param name="numerator">Specifies the numerator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</param>
        /// <param name="denominator">Specifies the denominator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</param>
        /// <param name="maxEntriesReturned">Specifies the maximum number of table rows that are returned in the search result.</param>
        public FractionalPageView(int numerator, int denominator, int maxEntriesReturned)
        {
            this.numerator   = numerator;
            this.denominator = denominator;
            this.MaxEntriesReturned = maxEntriesReturned;
        }
        
        /// <summary>
        /// Emits a self-closing element, for example 1, 4 and a maximum of 50 give Numerator="1"
        /// Denominator="4" MaxEntriesReturned="50".
        /// </summary>
        internal override string ToXml(string nodeName)
        {
            string xml = "<t:" + nodeName;

            // Zero or a negative maximum leaves the attribute out rather than asking for no rows.
            if (MaxEntriesReturned > 0)
            {
                xml += " MaxEntriesReturned=\"" + MaxEntriesReturned.ToString() + "\"";
            }

            // Only negative values are skipped, so zero is still written; set -1 to omit an
            // attribute.
            if (numerator > -1)
            {
                xml += " Numerator=\"" + numerator.ToString() + "\"";
            }

            // No check keeps the denominator above zero or the numerator below it; whatever is set
            // is sent as is.
            if (denominator > -1)
            {
                xml += " Denominator=\"" + denominator.ToString() + "\"";
            }

            xml += "/>";
            return xml;
        }
        /// <summary>Specifies the numerator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</summary>	
		public int Numerator
		{
			get{ return numerator; }
			set{ numerator = value; }
		}
        /// <summary>Specifies the denominator of the fraction that is used to calculate the position of the start of the paginated view in the results rowset.</summary>	
		public int Denominator
		{
			get{ return denominator; }
			set{ denominator = value; }
		}
    }
}
