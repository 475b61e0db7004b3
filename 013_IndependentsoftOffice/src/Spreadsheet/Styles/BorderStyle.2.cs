/*
 * Lists border styles with None first, so None is 0 and is also the default value of an unassigned
 * BorderStyle; SlantDashDot is 13.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of border styles.        
    /// </summary>
    public enum BorderStyle
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair,
        MediumDashed,
        DashDot,
        MediumDashDot,
        DashDotDot,
        MediumDashDotDot,
        SlantDashDot,
    }
}
