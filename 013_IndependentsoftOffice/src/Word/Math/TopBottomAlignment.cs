/*
 * Top or bottom alignment choices; the zero default is Top.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum TopBottomAlignment
    {
        Top,
        Bottom,
        None
    }
}
