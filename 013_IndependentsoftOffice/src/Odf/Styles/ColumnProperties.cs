/*
 * Holds the column formatting of a table column style (width, relative width, optimal-width flag,
 * and breaks before and after) and moves it between an ODF element and fields. Parse reads the
 * current element's attributes and then advances the reader to that element's end. ToString writes
 * the fields back as one self-closing element, emitting only the attributes that differ from their
 * unset markers. Clone copies every field and gives the copy its own Size.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ColumnProperties
    {
        private Size width;
        /// <summary>
        /// useOptimalWidthSpecified tells an explicit false apart from an absent attribute. Parse
        /// and the UseOptimalWidth setter set it, and ToString writes the flag only when it is
        /// true.
        /// </summary>
        private bool useOptimalWidth = false;
        private bool useOptimalWidthSpecified = false;
        /// <summary>
        /// -1 means unset. ToString writes the attribute only for values above -1, so 0 is still
        /// written.
        /// </summary>
        private int relativeWidth = -1;
        /// <summary>
        /// Break.None means no break and is never serialized.
        /// </summary>
        private Break breakBefore = Break.None;
        private Break breakAfter = Break.None;

        public ColumnProperties()
        {
        }

        internal ColumnProperties(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string widthString = reader.Reader.GetAttribute(StyleTagColumnProperties.ATT_ColumnWidth, StyleTagColumnProperties.NamespaceURI);
            string relativeWidthString = reader.Reader.GetAttribute(StyleTagColumnProperties.ATT_RelativeColumnWidth, StyleTagColumnProperties.NamespaceURI);
            string useOptimalWidthString = reader.Reader.GetAttribute(StyleTagColumnProperties.ATT_UseOptimalColumnWidth, StyleTagColumnProperties.NamespaceURI);
            // Unlike the other three attributes, the break attributes are looked up in the FoTag
            // namespace.
            string breakBeforeString = reader.Reader.GetAttribute(StyleTagColumnProperties.ATT_BreakBefore, FoTag.NamespaceURI);
            string breakAfterString = reader.Reader.GetAttribute(StyleTagColumnProperties.ATT_BreakAfter, FoTag.NamespaceURI);

            if (widthString != null && widthString.Length > 0)
            {
                width = new Size(widthString);
            }

            if (relativeWidthString != null && relativeWidthString.Length > 0)
            {
                // Trim strips '*' from both ends, so a stored value of "3*" reaches Util.ParseInt
                // as "3" and gives 3.
                relativeWidthString = relativeWidthString.Trim(new char[] { '*' });

                relativeWidth = Util.ParseInt(relativeWidthString);
            }

            if (useOptimalWidthString != null && useOptimalWidthString.Length > 0)
            {
                useOptimalWidth = Util.ParseBoolean(useOptimalWidthString);
                useOptimalWidthSpecified = true;
            }

            if (breakBeforeString != null && breakBeforeString.Length > 0)
            {
                breakBefore = EnumUtil.ParseBreak(breakBeforeString);
            }

            if (breakAfterString != null && breakAfterString.Length > 0)
            {
                breakAfter = EnumUtil.ParseBreak(breakAfterString);
            }

            // This skips to the element's end tag, or stops at once when the element is empty. The
            // caller's loop then carries on from that node.
            while (!(reader.Reader.LocalName == StyleTagColumnProperties.LocalName && reader.Reader.NamespaceURI == StyleTagColumnProperties.NamespaceURI && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                reader.Reader.Read();
            }
        }

        public ColumnProperties Clone()
        {
            ColumnProperties copy = new ColumnProperties();
            copy.useOptimalWidthSpecified = useOptimalWidthSpecified;
            copy.useOptimalWidth = useOptimalWidth;
            copy.relativeWidth = relativeWidth;
            copy.breakBefore = breakBefore;
            copy.breakAfter = breakAfter;

            // A null width stays null in the copy. Otherwise the Size is cloned so the two objects
            // do not share it.
            if (width != null)
            {
                copy.width = width.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Attributes are written in a fixed order: width, relative width, optimal width, break
        /// before, break after. For example, relativeWidth 3 with all else unset gives one
        /// attribute with the value 3*.
        /// </summary>
        public override String ToString()
        {
            string str = "";

            if (width != null)
            {
                str += " " + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.ATT_ColumnWidth) + "=\"" + width.ToString() + "\"";
            }

            if (relativeWidth > -1)
            {
                // The '*' suffix puts back the form that Parse trimmed off.
                str += " " + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.ATT_RelativeColumnWidth) + "=\"" + relativeWidth.ToString() + "*\"";
            }

            if (useOptimalWidthSpecified == true)
            {
                str += " " + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.ATT_UseOptimalColumnWidth) + "=\"" + (useOptimalWidth ? "true" : "false") + "\"";
            }

            if (breakBefore != Break.None)
            {
                str += " " + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.ATT_BreakBefore) + "=\"" + breakBefore.ToStringValue() + "\"";
            }

            if (breakAfter != Break.None)
            {
                str += " " + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.ATT_BreakAfter) + "=\"" + breakAfter.ToStringValue() + "\"";
            }

            return "<" + StyleTagColumnProperties.ToLocalName(StyleTagColumnProperties.LocalName) + str + "/>";
        }

        /// <summary>
        /// The whole serialized string is compared with the NullString constant. ColumnStyle uses
        /// this test to leave the element out.
        /// </summary>
        internal static bool IsNullString(string str)
        {
            return str == StyleTagColumnProperties.NullString;
        }

        public Size Width
        {
            get { return width; }

            set { width = value; }
        }

        /// <summary>
        /// Setting -1 removes the attribute from the output again.
        /// </summary>
        public int RelativeWidth
        {
            get { return relativeWidth; }

            set { relativeWidth = value; }
        }

        public bool UseOptimalWidth
        {
            get { return useOptimalWidth; }

            // Any assignment, even false, marks the flag as specified, so ToString will then
            // always write it.
            set { useOptimalWidth = value; useOptimalWidthSpecified = true; }
        }

        public Break BreakBefore
        {
            get { return breakBefore; }

            set { breakBefore = value; }
        }

        public Break BreakAfter
        {
            get { return breakAfter; }

            set { breakAfter = value; }
        }
    }
}
