/*
 * Delimiter shape choices; an unassigned value reads as Centered.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum DelimiterShape
    {
        Centered,
        Match,
        None
    }
}
