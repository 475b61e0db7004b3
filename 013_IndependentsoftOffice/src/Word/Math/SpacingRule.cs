/*
 * Math spacing rules; the zero default is One, with None last.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum SpacingRule
    {
        One,
        OneAndHalf,
        Two,
        Exactly,
        Multiple,
        None
    }
}
