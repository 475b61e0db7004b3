namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Options for finding and replacing text in a workbook.
	/// </summary>
	public class FindOptions
	{
		/// <summary>
		/// Searches are case-sensitive unless this is turned off, and replacements keep formatting
		/// by default.
		/// </summary>
		private bool matchCase = true;
		private bool wholeWord;
		private bool useRegularExpressions;
		private bool useWildcards;
		private bool preserveFormatting = true;
		private SearchScope scope = SearchScope.All;
		/// <summary>
		/// Zero or a negative value means no limit; the visitor checks the limit only when it is
		/// greater than zero.
		/// </summary>
		private int maxResults;

		/// <summary>
		/// Creates a default FindOptions object.
		/// </summary>
		public FindOptions()
		{

		}

		/// <summary>
		/// Creates a FindOptions object based on the specified scope.
		/// </summary>
		/// <param name="scope">Content scope to be searched. The default is <see cref="SearchScope.All"/>.</param>
		public FindOptions(SearchScope scope)
		{
			this.scope = scope;
		}

		/// <summary>
		/// Creates a copy of the FindOptions.
		/// </summary>
		/// <returns>The newly created copy.</returns>
		public FindOptions Clone()
		{
			// All fields are value types, so this member-wise copy is fully independent of the
			// original.
			return new FindOptions()
			{
				matchCase = this.matchCase,
				wholeWord = this.wholeWord,
				useRegularExpressions = this.useRegularExpressions,
				useWildcards = this.useWildcards,
				preserveFormatting = this.preserveFormatting,
				scope = this.scope,
				maxResults = this.maxResults
			};
		}

		/// <summary>
		/// Indicates whether search should be case-sensitive.
		/// </summary>
		public bool MatchCase
		{
			get
			{
				return this.matchCase;
			}
			set
			{
				this.matchCase = value;
			}
		}

		/// <summary>
		/// Indicates whether search should only match whole words.
		/// </summary>
		public bool WholeWord
		{
			get
			{
				return this.wholeWord;
			}
			set
			{
				this.wholeWord = value;
			}
		}

		/// <summary>
		/// Indicates whether search text should be interpreted as a regular expression.
		/// </summary>
		public bool UseRegularExpressions
		{
			get
			{
				return this.useRegularExpressions;
			}
			set
			{
				this.useRegularExpressions = value;
			}
		}

		/// <summary>
		/// Indicates whether search text should be interpreted as a wildcard pattern.
		/// </summary>
		public bool UseWildcards
		{
			get
			{
				return this.useWildcards;
			}
			set
			{
				this.useWildcards = value;
			}
		}

		/// <summary>
		/// Indicates whether replacement should preserve the formatting of the matched content.
		/// </summary>
		public bool PreserveFormatting
		{
			get
			{
				return this.preserveFormatting;
			}
			set
			{
				this.preserveFormatting = value;
			}
		}

		/// <summary>
		/// The content scope to be searched.
		/// </summary>
		public SearchScope Scope
		{
			get
			{
				return this.scope;
			}
			set
			{
				this.scope = value;
			}
		}

		/// <summary>
		/// Maximum number of results to return.
		/// </summary>
		public int MaxResults
		{
			get
			{
				return this.maxResults;
			}
			set
			{
				this.maxResults = value;
			}
		}
	}
}
