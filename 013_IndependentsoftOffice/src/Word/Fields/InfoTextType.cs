/*
 * Info field text kinds; the zero default is AutoText, with None last.
 */
namespace Independentsoft.Office.Word.Fields
{
	public enum InfoTextType
    {
        AutoText,
        LiteralText,
        None

    }
}
