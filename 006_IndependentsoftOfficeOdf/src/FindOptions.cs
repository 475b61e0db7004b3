namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Settings for find and replace. The defaults are case sensitive, scope All and no result
	/// limit.
	/// </summary>
	public class FindOptions
	{
		private bool matchCase = true;
		private bool wholeWord;
		private bool useRegularExpressions;
		private bool useWildcards;
		private bool preserveFormatting = true;
		private SearchScope scope = SearchScope.All;
		/// <summary>
		/// Used as a cap on both Find results and Replace counts. A value of 0 or below disables
		/// the cap.
		/// </summary>
		private int maxResults;

		public FindOptions()
		{
		}

		public FindOptions(SearchScope scope)
		{
			this.scope = scope;
		}

		/// <summary>
		/// Creates a shallow copy of this options instance.
		/// </summary>
		public FindOptions Clone()
		{
			// Every field is a value type or enum, so this copy is fully independent of the
			// original.
			FindOptions copy = new FindOptions();

			copy.matchCase = matchCase;
			copy.wholeWord = wholeWord;
			copy.useRegularExpressions = useRegularExpressions;
			copy.useWildcards = useWildcards;
			copy.preserveFormatting = preserveFormatting;
			copy.scope = scope;
			copy.maxResults = maxResults;

			return copy;
		}

		/// <summary>
		/// Determines whether the search text comparison is case sensitive. Default is true.
		/// </summary>
		public bool MatchCase
		{
			get { return matchCase; }
			set { matchCase = value; }
		}

		/// <summary>
		/// Determines whether only whole words are matched. Default is false.
		/// </summary>
		public bool WholeWord
		{
			get { return wholeWord; }
			set { wholeWord = value; }
		}

		/// <summary>
		/// Determines whether the search text is treated as a regular expression pattern. Default is false.
		/// </summary>
		public bool UseRegularExpressions
		{
			get { return useRegularExpressions; }
			set { useRegularExpressions = value; }
		}

		/// <summary>
		/// Determines whether the search text uses wildcard characters. Default is false.
		/// </summary>
		public bool UseWildcards
		{
			get { return useWildcards; }
			set { useWildcards = value; }
		}

		/// <summary>
		/// Determines whether replacement content inherits the properties of the matched content. Default is true.
		/// </summary>
		public bool PreserveFormatting
		{
			get { return preserveFormatting; }
			set { preserveFormatting = value; }
		}

		/// <summary>
		/// Defines which parts of the document are searched. Default is SearchScope.All.
		/// </summary>
		public SearchScope Scope
		{
			get { return scope; }
			set { scope = value; }
		}

		/// <summary>
		/// Defines the maximum number of results to return. Zero means no limit. Default is zero.
		/// </summary>
		public int MaxResults
		{
			get { return maxResults; }
			set { maxResults = value; }
		}
	}
}
