/*
 * Holds three optional settings of a numbering level, a three-state flag, an indent and a space,
 * and ToString writes them as attributes of a single element. Nothing is parsed here: values are
 * set through the properties, and Clone copies them into a new instance.
 */
namespace Independentsoft.Office.Word.Numbering
{
    using Independentsoft.Office;
    using System;
    
    [Serializable]
    public class LegacyNumberingLevel
    {
        /// <summary>
        /// -1 marks indent and space as unset; ToString writes each one only when it is 0 or more.
        /// </summary>
        private int indent = -1;
        private int space = -1;
        /// <summary>
        /// Starts as False, which ToString writes explicitly, so a new instance carries the flag
        /// attribute. Only values other than True or False leave the flag out.
        /// </summary>
        private ExtendedBoolean useLegacy = ExtendedBoolean.False;

        public LegacyNumberingLevel()
        {
        }

        public LegacyNumberingLevel Clone()
        {
            LegacyNumberingLevel level = new LegacyNumberingLevel();
            level.indent = indent;
            level.space = space;
            level.useLegacy = useLegacy;

            return level;
        }

        public override string ToString()
        {
            string attributes = "";

            if (useLegacy == ExtendedBoolean.True)
            {
                attributes += StringTable.Get(35776);
            }
            else if (useLegacy == ExtendedBoolean.False)
            {
                attributes += StringTable.Get(35792);
            }

            if (indent > -1)
            {
                attributes += StringTable.Get(35745) + indent.ToString() + StringTable.Get(24950);
            }

            if (space > -1)
            {
                attributes += StringTable.Get(35767) + space.ToString() + StringTable.Get(24950);
            }

            return StringTable.Get(35718) + attributes + StringTable.Get(23685);
        }

        public ExtendedBoolean UseLegacy
        {
            get
            {
                return useLegacy;
            }
            set
            {
                useLegacy = value;
            }
        }

        public int Indent
        {
            get
            {
                return indent;
            }
            set
            {
                indent = value;
            }
        }

        public int Space
        {
            get
            {
                return space;
            }
            set
            {
                space = value;
            }
        }
    }
}
