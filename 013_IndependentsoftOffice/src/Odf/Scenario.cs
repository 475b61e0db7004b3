using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Spreadsheet scenario properties.
    /// </summary>
    public class Scenario
    {
        /// <summary>
        /// Initializes a new instance of the Scenario class.
        /// </summary>
        public Scenario()
        {
        }

        /// <summary>
        /// Builds a scenario from the reader positioned on a table:scenario start tag; parsing
        /// leaves the reader on that element's end tag, or on the tag itself when it is empty.
        /// </summary>
        internal Scenario(XmlReaderManager reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderManager reader)
        {
            ranges = reader.GetAttribute("cell-range-address", OdfNamespace.TABLE);
            comment = reader.GetAttribute("comment", OdfNamespace.TABLE);

            String borderColorString = reader.GetAttribute("border-color", OdfNamespace.TABLE);
            String isActiveString = reader.GetAttribute("is-active", OdfNamespace.TABLE);
            String displayBorderString = reader.GetAttribute("display-border", OdfNamespace.TABLE);
            String copyBackString = reader.GetAttribute("copy-back", OdfNamespace.TABLE);
            String copyStylesString = reader.GetAttribute("copy-styles", OdfNamespace.TABLE);
            String copyFormulasString = reader.GetAttribute("copy-formulas", OdfNamespace.TABLE);
            String protectedString = reader.GetAttribute("protected", OdfNamespace.TABLE);

            // An absent or empty attribute leaves the field at its default, so a blank
            // border-color stays null and is not written back.
            if (borderColorString != null && borderColorString.Length > 0)
            {
                borderColor = borderColorString;
            }

            // Only a present, non-empty value changes a flag; otherwise the flag keeps its false
            // default.
            if (isActiveString != null && isActiveString.Length > 0)
            {
                isActive = OdfUtility.ParseBoolean(isActiveString);
            }

            if (displayBorderString != null && displayBorderString.Length > 0)
            {
                displayBorder = OdfUtility.ParseBoolean(displayBorderString);
            }

            if (copyBackString != null && copyBackString.Length > 0)
            {
                copyBack = OdfUtility.ParseBoolean(copyBackString);
            }

            if (copyStylesString != null && copyStylesString.Length > 0)
            {
                copyStyles = OdfUtility.ParseBoolean(copyStylesString);
            }

            if (copyFormulasString != null && copyFormulasString.Length > 0)
            {
                copyFormulas = OdfUtility.ParseBoolean(copyFormulasString);
            }

            if (protectedString != null && protectedString.Length > 0)
            {
                isProtected = OdfUtility.ParseBoolean(protectedString);
            }

            // Skips any child content until the reader sits on the closing table:scenario tag, or
            // on the start tag itself when it is self-closing. The loop has no end-of-stream exit,
            // so a missing closing tag keeps it reading past the element.
            while (true)
            {
                if (reader.LocalName == "scenario" && reader.NamespaceURI == OdfNamespace.TABLE)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Copies every field. All of them are strings or booleans, so the clone shares no mutable
        /// state with this instance.
        /// </summary>
        public Scenario Clone()
        {
            Scenario clone = new Scenario();

            clone.borderColor = borderColor;
            clone.comment = comment;
            clone.copyBack = copyBack;
            clone.copyStyles = copyStyles;
            clone.copyFormulas = copyFormulas;
            clone.displayBorder = displayBorder;
            clone.isActive = isActive;
            clone.isProtected = isProtected;
            clone.ranges = ranges;

            return clone;
        }

        /// <summary>
        /// Writes a self-closing table:scenario element, so any child content skipped during
        /// parsing is not reproduced.
        /// </summary>
        public override String ToString()
        {
            String xml = "";

            if (ranges != null)
            {

                xml = xml + " table:cell-range-address=\"" + OdfUtility.ParseString(ranges) + "\"";
            }

            // Flags are written only when true. A false flag is omitted, and reading it back gives
            // the same false default, so a round trip keeps the value.
            if (isActive)
            {

                xml = xml + " table:is-active=\"true\"";
            }

            if (displayBorder)
            {

                xml = xml + " table:display-border=\"true\"";
            }

            // Null strings are omitted entirely, while an empty string set through the property is
            // still written as an empty attribute.
            if (borderColor != null)
            {

                xml = xml + " table:border-color=\"" + OdfUtility.ParseString(borderColor) + "\"";
            }

            if (copyBack)
            {

                xml = xml + " table:copy-back=\"true\"";
            }

            if (copyStyles)
            {

                xml = xml + " table:copy-styles=\"true\"";
            }

            if (copyFormulas)
            {

                xml = xml + " table:copy-formulas=\"true\"";
            }

            if (comment != null)
            {

                xml = xml + " table:comment=\"" + OdfUtility.ParseString(comment) + "\"";
            }

            if (isProtected)
            {

                xml = xml + " table:protected=\"true\"";
            }

            // With no field set the result is "<table:scenario/>".
            return "<table:scenario" + xml + "/>";
        }

        /// <summary>
        /// Gets or sets the cell range address that defines the sheet area affected by the scenario.
        /// </summary>
        public String Ranges
        {
            get
            { return ranges; }
            set
            { ranges = value; }
        }

        /// <summary>
        /// Gets or sets a value represinting if the scenario is active.
        /// </summary>
        public bool IsActive
        {
            get
            { return isActive; }
            set
            { isActive = value; }
        }

        /// <summary>
        /// Gets or sets a value represinting if a border should be displayed 
        /// around the specified scenario area.
        /// </summary>
        public bool DisplayBorder
        {
            get
            { return displayBorder; }
            set
            { displayBorder = value; }
        }    

        /// <summary>
        /// Gets or sets a value representing the border color.
        /// </summary>
        public String BorderColor
        {
            get
            { return borderColor; }
            set
            { borderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value representing if the cell contents should be copied.
        /// If CopyBack is set to false, the cell contents will not be copied to the scenario ranges. 
        /// </summary>
        public bool CopyBack
        {
            get
            { return copyBack; }
            set
            { copyBack = value; }
        }

        /// <summary>
        /// Gets or sets a value representing if the cell styles should be copied.
        /// </summary>
        public bool CopyStyles
        {
            get
            { return copyStyles; }
            set
            { copyStyles = value; }
        }

        /// <summary>
        /// Gets or sets a value representing if the cell formulas should be copied.
        /// </summary>
        public bool CopyFormulas
        {
            get
            { return copyFormulas; }
            set
            { copyFormulas = value; }
        }

        /// <summary>
        /// Gets or sets a comment.
        /// </summary>
        public String Comment
        {
            get
            { return comment; }
            set
            { comment = value; }
        }     

        /// <summary>
        /// Gets or sets a value representing if the scenario is protected.
        /// </summary>
        public bool IsProtected
        {
            get
            { return isProtected; }
            set
            { isProtected = value; }
        }

        private String ranges = null;
        private bool isActive = false;
        private bool displayBorder = false;
        private String borderColor = null;
        private bool copyBack = false;
        private bool copyStyles = false;
        private bool copyFormulas = false;
        private String comment = null;
        private bool isProtected = false;
    }
}
