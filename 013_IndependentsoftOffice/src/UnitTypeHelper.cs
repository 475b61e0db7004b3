/*
 * Maps unit strings to UnitType values and back with exact, case-sensitive string comparisons; the
 * private constructor leaves only the static methods usable.
 */
using Independentsoft.Office;

internal class UnitTypeHelper
{
    private UnitTypeHelper()
    {
    }

    /// <summary>
    /// Returns false only for three fixed strings; any other value, null included, counts as not
    /// special.
    /// </summary>
    internal static bool IsNotSpecialValue(string s)
    {
        if(s == jv.vtr(25189) || s == jv.vtr(27151) || s == jv.vtr(25211))
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Tests nine fixed strings in turn; anything unmatched, null included, falls back to
    /// EnglishMetricUnit instead of failing.
    /// </summary>
    internal static UnitType ParseUnitType(string s)
    {
        if(s == jv.vtr(25215))
        {
            return UnitType.Pixel;
        }
        else if(s == jv.vtr(25212))
        {
            return UnitType.Point;
        }
        else if(s == jv.vtr(25201))
        {
            return UnitType.Inch;
        }
        else if(s == jv.vtr(25206))
        {
            return UnitType.Percentage;
        }
        else if(s == jv.vtr(25204))
        {
            return UnitType.Millimeter;
        }
        else if(s == jv.vtr(25161))
        {
            return UnitType.Centimeter;
        }
        else if (s == jv.vtr(25166))
        {
            return UnitType.Em;
        }
        else if (s == jv.vtr(25155))
        {
            return UnitType.Ex;
        }
        else if (s == jv.vtr(25152))
        {
            return UnitType.Pica;
        }
        return UnitType.EnglishMetricUnit;
    }
    
    /// <summary>
    /// Returns the same string ParseUnitType matches for each of the nine units, so those
    /// round-trip; EnglishMetricUnit and any other value give an empty string.
    /// </summary>
    internal static string ToUnitString(UnitType ut)
    {
        switch(ut)
        {
            case UnitType.Pixel: return jv.vtr(25215);
            case UnitType.Point: return jv.vtr(25212);
            case UnitType.Inch: return jv.vtr(25201);
            case UnitType.Percentage: return jv.vtr(25206);
            case UnitType.Millimeter: return jv.vtr(25204);
            case UnitType.Centimeter: return jv.vtr(25161);
            case UnitType.Em: return jv.vtr(25166);
            case UnitType.Ex: return jv.vtr(25155);
            case UnitType.Pica: return jv.vtr(25152);
            default: return "";
        }
    }
}
