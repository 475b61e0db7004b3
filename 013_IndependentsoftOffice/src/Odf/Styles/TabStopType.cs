/*
 * Tab stop kinds; Char is 3 and None is 4, and the zero default is Left.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public enum TabStopType
    {
        Left,
        Center,
        Right,
        Char,
        None
    }
}
