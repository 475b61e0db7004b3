/*
 * Hyphen rule choices; here None is first, so it is the zero default.
 */
namespace Independentsoft.Office.Word
{
	public enum HyphenRule
    {
        None,
        Normal,
        AddBefore,
        ChangeBefore,
        DeleteBefore,
        ChangeAfter,
        DeleteAndChange
    }
}
