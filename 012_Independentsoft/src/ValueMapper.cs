/*
 * Maps five specific integer inputs to fixed integer outputs through a static switch.
 */
using System.Collections.Generic;

internal class ValueMapper
{
    internal static Dictionary<string, int> CodeTable;

    static internal int MapValue(int value)
    {
        switch (value)
        {
            case 145:
                return 48;
            case 148:
                return 21;
            case 152:
                return 61;
            case 153:
                return 56;
            case 156:
                return 41;
            // Any other input, including zero and negatives, returns -1, so callers can detect an
            // unmapped value.
            default:
                return -1;
        }
    }

}
