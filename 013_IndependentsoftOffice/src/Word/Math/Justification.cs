/*
 * Math justification choices; a zero-initialized value is Center, with None last.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum Justification
    {
        Center,
        CenterGroup,
        Left,
        Right,
        None
    }
}
