namespace Independentsoft.Office.Word.Fields
{
	/// <summary>
	/// Field character types. A complex field runs Start, then instruction text, then Separator,
	/// then result text, then End. Separator is optional.
	/// </summary>
	public enum ComplexFieldCharacterType
   {
       /// <summary>
       /// Specifies a beginning position of a field.	
       /// </summary>
       Start,
       /// <summary>
       /// Specifies the end position of a field.
       /// </summary>
       End,
       /// <summary>
       /// Delimits the instruction text and display text content for a field.
       /// </summary>
       Separator,
       /// <summary>
       /// Unspecified.
       /// </summary>
	   None
   }
}
