/*
 * Character spacing compression modes; the zero default is DoNotCompress, not None.
 */
namespace Independentsoft.Office.Word
{
	public enum CharacterSpacing
    {
        DoNotCompress,
        CompressPunctuation,
        CompressPunctuationAndJapaneseKana,
        None
    }
}
