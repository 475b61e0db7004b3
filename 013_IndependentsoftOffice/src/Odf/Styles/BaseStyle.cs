/*
 * Shared base for named styles: it holds the common style:style attributes and a list of style
 * mappings, and it serializes them. Subclasses supply the clone methods and pass their own inner
 * XML to memberwiseToString. That method writes the set attributes, then the inner XML, then each
 * mapping, then the closing tag. The fields are internal so code in the same assembly can fill
 * them directly; Family has no public setter.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public abstract class BaseStyle : Style
    {
        /// <summary>
        /// The list is handed out directly, so callers add mappings through StyleMappings; each one
        /// is written after the inner XML, in list order.
        /// </summary>
        internal IList<StyleMapping> styleMappings = new List<StyleMapping>();

        public IList<StyleMapping> StyleMappings
        {
            get
            {
                return styleMappings;
            }
        }

        /// <summary>
        /// None means the family attribute is left out.
        /// </summary>
        internal StyleFamily family = StyleFamily.None;

        public StyleFamily Family
        {
            get
            {
                return family;
            }
        }

        internal string parentStyle;

        public string ParentStyle
        {
            get
            {
                return parentStyle;
            }

            set
            {
                parentStyle = value;
            }
        }

        internal string nextStyle;

        public string NextStyle
        {
            get
            {
                return nextStyle;
            }

            set
            {
                nextStyle = value;
            }
        }

        internal string listStyle;

        public string ListStyle
        {
            get
            {
                return listStyle;
            }

            set
            {
                listStyle = value;
            }
        }

        internal string masterPageName = null;

        public string MasterPageName
        {
            get
            {
                return masterPageName;
            }

            set
            {
                masterPageName = value;
            }
        }

        internal bool isAutoUpdateEnabled = false;

        public bool EnableAutoUpdate
        {
            get
            {
                return isAutoUpdateEnabled;
            }

            set
            {
                isAutoUpdateEnabled = value;
            }
        }

        internal string dataStyle;

        public string DataStyle
        {
            get
            {
                return dataStyle;
            }

            set
            {
                dataStyle = value;
            }
        }

        internal string styleClass;

        public string Class
        {
            get
            {
                return styleClass;
            }

            set
            {
                styleClass = value;
            }
        }

        /// <summary>
        /// -1 means no outline level; see how memberwiseToString treats it together with
        /// isDefaultStyle.
        /// </summary>
        internal int outlineNumberingLevel = -1;

        public int OutlineNumberingLevel
        {
            get
            {
                return outlineNumberingLevel;
            }

            set
            {
                outlineNumberingLevel = value;
            }
        }

        /// <summary>
        /// Kept apart from masterPageName and written as its own masterPage attribute when set.
        /// </summary>
        internal string masterPage;

        /// <summary>
        /// Only affects output when outlineNumberingLevel is unset, where it forces an empty
        /// default-outline-level attribute.
        /// </summary>
        internal bool isDefaultStyle;

        internal abstract override Style CloneStyle();

        internal abstract BaseStyle CloneBaseStyle();

        /// <summary>
        /// No inner XML is passed, so the element holds only the mappings.
        /// </summary>
        public override string ToString()
        {
            return memberwiseToString("");
        }

        /// <summary>
        /// name and display-name come from the inherited style and displayName fields. For example,
        /// name "Heading" with level 2 and empty xml gives &lt;style:style name="Heading"
        /// default-outline-level="2"&gt;&lt;/style:style&gt; when no other field or mapping is set.
        /// </summary>
        internal string memberwiseToString(string xml)
        {
            string x = "";

            if (style != null)
            {
                x += " name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(style) + "\"";
            }

            if (displayName != null)
            {
                x += " display-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(displayName) + "\"";
            }

            if (family != StyleFamily.None)
            {
                x += " family=\"" + OdfTypes.ToString(family) + "\"";
            }

            if (parentStyle != null)
            {
                x += " parent-style-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(parentStyle) + "\"";
            }

            if (nextStyle != null)
            {
                x += " next-style-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(nextStyle) + "\"";
            }

            if (listStyle != null)
            {
                x += " list-style-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(listStyle) + "\"";
            }

            if (masterPageName != null)
            {
                x += " master-page-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(masterPageName) + "\"";
            }

            if (isAutoUpdateEnabled)
            {
                x += " auto-update=\"true\"";
            }

            if (dataStyle != null)
            {
                x += " data-style-name=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(dataStyle) + "\"";
            }

            if (styleClass != null)
            {
                x += " class=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(styleClass) + "\"";
            }

            // Level 0 is written as "0". An unset level writes nothing, except for a default
            // style, which gets default-outline-level="".
            if (outlineNumberingLevel > -1)
            {
                x += " default-outline-level=\"" + outlineNumberingLevel.ToString() + "\"";
            }
            else if (isDefaultStyle)
            {
                x += " default-outline-level=\"\"";
            }

            if (masterPage != null)
            {
                x += " masterPage=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(masterPage) + "\"";
            }

            // Inner XML is inserted as given, without encoding, so callers must pass well-formed
            // markup.
            string ox = "<style:style" + x + ">";
            ox += xml;

            for (int i = 0; i < styleMappings.Count; i++)
            {
                ox += styleMappings[i].ToString();
            }

            ox += "</style:style>";
            return ox;
        }
    }
}
