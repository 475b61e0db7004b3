/*
 * Holds a length as a number plus a unit, parsed from text such as "1.5in" or "50%" and written
 * back out by ToString. A number field of double.MinValue means no value was parsed, and ToString
 * then falls back to the original text, or to an empty string when there was none. Clone copies
 * the number, unit and original text into a new instance.
 */
using System.Globalization;

namespace Independentsoft.Office.Odf;

public class Size
{
    /// <summary>
    /// The original text from the string constructor, kept so input with no recognized unit can
    /// still be written back unchanged.
    /// </summary>
    private string raw = null;
    /// <summary>
    /// double.MinValue is the unset marker that ToString tests for.
    /// </summary>
    private double size = double.MinValue;
    private Unit unit = Unit.Point;

    public Size()
    {
    }

    public Size(double size, Unit unit)
    {
        this.size = size;
        this.unit = unit;
    }

    /// <summary>
    /// Units are tried in a fixed order, and the first whose text appears after the first character
    /// wins. That unit's text is then cut off the end, so "1.5in" gives 1.5 in inches. A number
    /// part that double.Parse cannot read throws.
    /// </summary>
    public Size(string size)
    {
        if (size != null)
        {
            raw = size;

            // The keyword "thin" is stored as 0.25 points, so ToString writes the number back
            // rather than the keyword.
            if (size == "thin")
            {
                this.size = 0.25;
                unit = Unit.Point;
            }
            else if (size.IndexOf("in") > 0)
            {
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Inch;
                }
            }
            else if (size.IndexOf("pt") > 0)
            {
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Point;
                }
            }
            else if (size.IndexOf("px") > 0)
            {
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Pixel;
                }
            }
            else if (size.IndexOf("%") > 0)
            {
                // The percent sign is one character, so only one is removed: "50%" gives 50.
                size = size.Substring(0, size.Length - 1);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Percentage;
                }
            }
            else if (size.IndexOf("pc") > 0)
            {
                // Picas (12 points each), so "12pc" is written back as "12pc".
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Pica;
                }
            }
            else if (size.IndexOf("cm") > 0)
            {
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Centimeter;
                }
            }
            else if (size.IndexOf("mm") > 0)
            {
                size = size.Substring(0, size.Length - 2);

                if (size.Length > 0)
                {
                    this.size = double.Parse(size, CultureInfo.InvariantCulture);
                    unit = Unit.Millimeter;
                }
            }
        }
    }
    
    public Size Clone()
    {
        Size copy = new()
        {
            size = size,
            unit = unit,
            raw = raw
        };

        return copy;
    }

    public override string ToString()
    {
        // A parsed or assigned number takes priority over the raw text. The format keeps up to 15
        // decimals and drops trailing zeros, so 2.50 is written as "2.5" followed by the unit's
        // text.
        if (size > double.MinValue)
        {
            return size.ToString("0.###############", CultureInfo.InvariantCulture) + EnumUtil.ParseUnit(unit);
        }
        if (raw != null)
        {
            return raw;
        }

        return "";
    }

    public double Value
    {
        get
        {
            return size;
        }
        // Assigning double.MinValue makes ToString fall back to the raw text.
        set
        {
            size = value;
        }
    }

    public Unit Unit
    {
        get
        {
            return unit;
        }
        set
        {
            unit = value;
        }
    }
}
