/*
 * Math script choices; a zero-initialized value is DoubleStruck, with None last.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum Script
    {
        DoubleStruck,
        Fraktur,
        Monospace,
        Roman,
        SansSerif,
        Script,
        None
    }
}
