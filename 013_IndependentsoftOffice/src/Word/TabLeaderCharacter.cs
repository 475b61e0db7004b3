namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Leader character displayed between the current and next custom tab stops. Modern textual documents commonly have the table of contents have each row be made up of: heading text, tab stop leader, page number.
	/// </summary>
    public enum TabLeaderCharacter
    {
		/// <summary>
        /// Dot character in tab leader.
		/// </summary>
		Dot,
		/// <summary>
        ///  Heavy line character used as leader character.
		/// </summary>
		Heavy,
		/// <summary>
        /// Hyphen character used as leader character.
		/// </summary>
		Hyphen,
		/// <summary>
        ///  Centered dot used as leader character.
		/// </summary>
		CenteredDot,
		/// <summary>
        /// No leader character specified.
		/// </summary>
		None,
		/// <summary>
        ///  Underscore character used as leader character.
		/// </summary>
        Underscore
    }
}
