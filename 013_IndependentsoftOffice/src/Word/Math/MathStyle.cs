/*
 * Math style choices; the zero default is Bold, not Plain.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
	public enum MathStyle
    {
        Bold,
        BoldItalic,
        Italic,
        Plain,
        None
    }
}
