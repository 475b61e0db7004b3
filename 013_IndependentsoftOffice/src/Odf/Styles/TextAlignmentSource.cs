/*
 * Text alignment sources Fix and ValueType, with None as value 2.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public enum TextAlignmentSource
    {
        Fix,
        ValueType,
        None
    }
}
