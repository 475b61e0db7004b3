/*
 * Horizontal justification choices for math; the zero default is Center.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum HorizontalJustification
    {
        Center,
        Left,
        Right,
        None
    }
}
