/*
 * Shared base for style:style elements. It keeps the attributes common to the style families plus
 * a list of style:map children. Its internal ToString(innerXml) builds the element so that markup
 * passed in lands between the opening tag and the mappings. Subclasses supply both clone methods,
 * and family can only be assigned inside the assembly, so the public Family property is read-only.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public abstract class BaseStyle : Style
    {
        internal StyleFamily family;
        internal string parentStyle;
        internal string nextStyle;
        internal string listStyle;
        internal string masterPageName;
        internal bool enableAutoUpdate;
        internal string dataStyle;
        internal string className;
        internal IList<StyleMapping> styleMappings = new List<StyleMapping>();
        /// <summary>
        /// -1 means no default outline level. outlineLevelEmpty lets an explicitly empty attribute
        /// be written back when no level is set.
        /// </summary>
        internal int outlineNumberingLevel = -1;
        internal string linkedStyleName;
        internal bool outlineLevelEmpty;

        protected BaseStyle()
        {
        }

        internal abstract override Style CloneStyle();

        internal abstract BaseStyle CloneBaseStyle();

        /// <summary>
        /// A style without a name yields an empty string instead of markup. A named style is
        /// written with no inner content.
        /// </summary>
        public override string ToString()
        {
            if (name == null || name.Length == 0)
            {
                return "";
            }

            return ToString("");
        }

        /// <summary>
        /// Writes the attributes in a fixed order, then innerXml verbatim without escaping, then
        /// each mapping's own markup, then the closing tag. For a style named "Body" with family
        /// None, no other fields and no mappings, the result is &lt;style:style
        /// style:name="Body"&gt;&lt;/style:style&gt;.
        /// </summary>
        internal string ToString(string innerXml)
        {
            string value = "";

            if (name != null)
            {
                value += " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }
            if (displayName != null)
            {
                value += " style:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }
            if (family != StyleFamily.None)
            {
                value += " style:family=\"" + EnumUtil.ParseStyleFamily(family) + "\"";
            }
            if (parentStyle != null)
            {
                value += " style:parent-style-name=\"" + Util.EncodeEscapeCharacters(parentStyle) + "\"";
            }
            if (nextStyle != null)
            {
                value += " style:next-style-name=\"" + Util.EncodeEscapeCharacters(nextStyle) + "\"";
            }
            if (listStyle != null)
            {
                value += " style:list-style-name=\"" + Util.EncodeEscapeCharacters(listStyle) + "\"";
            }
            if (masterPageName != null)
            {
                value += " style:master-page-name=\"" + Util.EncodeEscapeCharacters(masterPageName) + "\"";
            }
            // auto-update is written only when true, since false is the default and is omitted.
            if (enableAutoUpdate)
            {
                value += " style:auto-update=\"true\"";
            }
            if (dataStyle != null)
            {
                value += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(dataStyle) + "\"";
            }
            if (className != null)
            {
                value += " style:class=\"" + Util.EncodeEscapeCharacters(className) + "\"";
            }
            // A level of 0 or more takes precedence over the empty flag. The empty attribute is
            // written only when the level is below 0 and outlineLevelEmpty is set.
            if (outlineNumberingLevel > -1)
            {
                value += " style:default-outline-level=\"" + outlineNumberingLevel.ToString() + "\"";
            }
            else if(outlineLevelEmpty)
            {
                value += " style:default-outline-level=\"\"";
            }
            // Written with the loext prefix rather than the style prefix used by the other
            // attributes.
            if (linkedStyleName != null)
            {
                value += " loext:linked-style-name=\"" + Util.EncodeEscapeCharacters(linkedStyleName) + "\"";
            }

            string result = "<style:style" + value + ">";

            result += innerXml;

            for (int i = 0; i < styleMappings.Count; i++)
            {
                result += styleMappings[i].ToString();
            }

            result += "</style:style>";

            return result;
        }

        /// <summary>
        /// The list is returned directly, so callers add or remove mappings on this style itself.
        /// </summary>
        public IList<StyleMapping> StyleMappings
        {
            get { return styleMappings; }
        }

        public StyleFamily Family
        {
            get { return family; }
        }

        public string ParentStyle
        {
            get { return parentStyle; }
            set { parentStyle = value; }
        }

        public string NextStyle
        {
            get { return nextStyle; }
            set { nextStyle = value; }
        }

        public string ListStyle
        {
            get { return listStyle; }
            set { listStyle = value; }
        }

        public string MasterPageName
        {
            get { return masterPageName; }
            set { masterPageName = value; }
        }

        public bool EnableAutoUpdate
        {
            get { return enableAutoUpdate; }
            set { enableAutoUpdate = value; }
        }

        public string DataStyle
        {
            get { return dataStyle; }
            set { dataStyle = value; }
        }

        public string Class
        {
            get { return className; }
            set { className = value; }
        }

        public int OutlineNumberingLevel
        {
            get { return outlineNumberingLevel; }
            set { outlineNumberingLevel = value; }
        }
    }
}
