/*
 * Underline types Single and Double, with None as value 2.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public enum UnderlineType
    {
        Single,
        Double,
        None
    }
}
