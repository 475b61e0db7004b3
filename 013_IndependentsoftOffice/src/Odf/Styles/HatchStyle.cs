/*
 * Hatch styles Single, Double and Triple, with None as value 3.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public enum HatchStyle
    {
        Single,
        Double,
        Triple,
        None
    }
}
