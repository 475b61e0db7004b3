/*
 * Base for default styles. It holds the style family and wraps inner XML from subclasses in a
 * style:default-style element, adding a style:family attribute unless the family is None.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public abstract class DefaultStyle
    {
        internal StyleFamily family = StyleFamily.None;

        public override String ToString()
        {
            return ToString("");
        }

        /// <summary>
        /// Inner XML is inserted as given; with family None the element has no attributes.
        /// </summary>
        internal string ToString(string innerXml)
        {
            string familyString = "";

            if (family != StyleFamily.None)
            {
                familyString = " style:family=\"" + EnumUtil.ParseStyleFamily(family) + "\"";
            }

            return "<style:default-style" + familyString + ">" + innerXml + "</style:default-style>";
        }

        public StyleFamily Family
        {
            get
            {
                return this.family;
            }
            set
            {
                this.family = value;
            }
        }

    }
}
