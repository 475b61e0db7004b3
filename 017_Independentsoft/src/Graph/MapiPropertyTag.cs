/*
 * Identifies an extended property by numeric MAPI tag plus value type and formats it as the type
 * name followed by the hex tag.
 */
using System;
using System.Globalization;


namespace Independentsoft.Graph
{
    public class MapiPropertyTag : ExtendedPropertyId
    {
        public int Tag { set; get; }

        public ExtendedPropertyType Type { set; get; } = ExtendedPropertyType.String;

        public MapiPropertyTag()
        {
        }
        
        public MapiPropertyTag(long tag)
        {
            // Values up to 65535 are taken as the bare tag and keep the String type. Larger values
            // carry the tag in their upper 16 bits, so 0x0037001F gives Tag 0x37, and MapiUtil
            // derives Type from the full value.
            if (tag <= 65535)
            {
                Tag = (int)tag;
            }
            else
            {
                Tag = (int)(tag >> 16);
                Type = MapiUtil.GetExtendedPropertyType(tag);
            }
        }

        public MapiPropertyTag(int tag, string type)
        {
            Tag = tag;
            Type = EnumUtil.ParseExtendedPropertyType(type);
        }

        public MapiPropertyTag(int tag, ExtendedPropertyType type)
        {
            Tag = tag;
            Type = type;
        }
        
        public override string ToString()
        {
            return EnumUtil.ExtendedPropertyTypeToString(Type) + " " + Tag.ToString("x", CultureInfo.InvariantCulture);
        }
    }
}
