/*
 * Decodes the type half of a 32-bit property tag into PropertyType; it only reads and has no way
 * back to a number. The low 16 bits are split into a 12-bit base type and a 4-bit upper part. Any
 * nonzero upper part selects the Multiple variant of the base type.
 */
using System;

namespace Independentsoft.Msg
{
    /// <summary>
    /// Identifies the property type.
    /// </summary>
    public enum PropertyType
    {
        None, 
        Unspecified,
        Null,
        Integer16,
        Integer32,
        Floating32,
        Floating64,
        Currency,
        FloatingTime,
        ErrorCode,
        Boolean,
        Object,
        Integer64,
        String8,
        String,
        Time,
        Guid,
        Binary,	
        MultipleInteger16,
        MultipleInteger32,
        MultipleFloating32,
        MultipleFloating64,
        MultipleCurrency,
        MultipleFloating,
        MultipleFloatingTime,
        MultipleInteger64,
        MultipleString8,
        MultipleString,
        MultipleTime,
        MultipleGuid,
        MultipleBinary			
    }

    internal static class PropertyTypeHelper
    {
        internal static PropertyType GetPropertyType(uint status)
        {
            // Keeps only the low 16 bits (65535 is 0xFFFF), so the upper half of the tag never
            // affects the result; 0x0037001F gives 0x001F.
            ushort type = (ushort)(status & 65535);
            // Masking with 4095 (0xFFF) drops the top four bits; 0x1003 gives base type 3.
            ushort baseType = (ushort)(type & 4095);

            // 61440 is 0xF000, the top four bits of the 16. If any of them is set, the Multiple
            // branch is taken, so 0x1003 yields MultipleInteger32 and 0x0003 yields Integer32.
            if ((type & 61440) == 0)
            {
                switch (baseType)
                {
                    case 2:
                        return PropertyType.Integer16;
                    case 3:
                        return PropertyType.Integer32;
                    case 4:
                        return PropertyType.Floating32;
                    case 5:
                        return PropertyType.Floating64;
                    case 6:
                        return PropertyType.Currency;
                    case 7:
                        return PropertyType.FloatingTime;
                    case 11:
                        return PropertyType.Boolean;
                    case 13:
                        return PropertyType.Object;
                    case 20:
                        return PropertyType.Integer64;
                    case 30:
                        return PropertyType.String8;
                    case 31:
                        return PropertyType.String;
                    case 64:
                        return PropertyType.Time;
                    case 72:
                        return PropertyType.Guid;
                    case 258:
                        return PropertyType.Binary;
                    // Base types with no case, for example 1 or 10, fall back to String rather
                    // than None.
                    default:
                        return PropertyType.String;
                }
            }
            else
            {
                switch (baseType)
                {
                    case 2:
                        return PropertyType.MultipleInteger16;
                    case 3:
                        return PropertyType.MultipleInteger32;
                    case 4:
                        return PropertyType.MultipleFloating32;
                    case 5:
                        return PropertyType.MultipleFloating64;
                    case 6:
                        return PropertyType.MultipleCurrency;
                    case 7:
                        return PropertyType.MultipleFloatingTime;
                    case 20:
                        return PropertyType.MultipleInteger64;
                    case 30:
                        return PropertyType.MultipleString8;
                    case 31:
                        return PropertyType.MultipleString;
                    case 64:
                        return PropertyType.MultipleTime;
                    case 72:
                        return PropertyType.MultipleGuid;
                    case 258:
                        return PropertyType.MultipleBinary;
                    // An unlisted base type with a high bit set falls back to MultipleString in
                    // the same way. There are no Multiple cases for Boolean (11) or Object (13),
                    // so those also land here.
                    default:
                        return PropertyType.MultipleString;
                }
            }
        }
    }
}
