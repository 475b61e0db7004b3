/*
 * Subtraction break choices for math; the zero default is MinusMinus.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum BinarySubtractionBreak
    {
        MinusMinus,
        MinusPlus,
        PlusMinus,
        None
    }
}
