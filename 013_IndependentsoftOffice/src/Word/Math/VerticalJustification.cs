/*
 * Vertical justification choices for math; the zero default is Top.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum VerticalJustification
    {
        Top,
        Center,
        Bottom,
        None
    }
}
