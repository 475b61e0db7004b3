/*
 * Holds the build settings of one diagram animation element (bldDgm): shape id, group id, build
 * type and a UI-expand flag. The internal constructor fills the fields from an XML reader
 * positioned on the element's start tag. ToString writes the same fields back as a self-closing
 * p:bldDgm tag. Unset values are marked by sentinels (shape id null, group id -1, type None, flag
 * false) and are left out of the output. Clone copies all four fields into a new instance.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class BuildDiagram : BuildElement
    {
        private string    shapeID;
        private bool      expandUI;
        /// <summary>
        /// None marks an unset type; ToString writes the type attribute only for other values.
        /// </summary>
        private DiagramBuildType type    = DiagramBuildType.None;
        /// <summary>
        /// -1 means no group id; ToString writes grpId only when the value is 0 or more, so any
        /// negative value is dropped from the output.
        /// </summary>
        private long      groupID        = -1;

        public BuildDiagram()
        {
        }

        internal BuildDiagram(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read first, while the reader is still on the start tag, because
        /// GetAttribute reads from the current node and the skip loop below moves the reader past
        /// it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "bldDgm";

            string name    = reader.XmlReader.GetAttribute("spid");
            string typeString   = reader.XmlReader.GetAttribute("type");
            string groupIDString = reader.XmlReader.GetAttribute("grpId");
            string expandUIString  = reader.XmlReader.GetAttribute("uiExpand");

            shapeID = name;

            if(typeString != null && typeString.Length > 0)
            {
                type = Independentsoft.Office.EnumConverter.ParseDiagramBuildType(typeString);
            }

            if(groupIDString != null && groupIDString.Length > 0)
            {
                // long.Parse throws on text that is not an integer, so a malformed grpId stops
                // parsing of this element with an exception.
                groupID = long.Parse(groupIDString);
            }

            if(expandUIString != null && expandUIString.Length > 0)
            {
                expandUI = Util.ParseBoolean(expandUIString);
            }

            // Skips any child content until the closing bldDgm tag. For a self-closing tag
            // IsEmptyElement is already true, so the reader does not move and stays on that tag
            // for the caller.
            while(!((reader.XmlReader.LocalName == localName) && (reader.XmlReader.NamespaceURI == Namespace.P) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the build diagram.
        /// </summary>
        /// <returns>A copy of the current build diagram.</returns>
        public BuildDiagram Clone()
        {
            return new BuildDiagram
            {
                type    = this.type,
                groupID       = this.groupID,
                shapeID       = this.shapeID,
                expandUI      = this.expandUI
            };
        }

        /// <summary>
        /// Clones the build element.
        /// </summary>
        /// <returns>A copy of the current build element.</returns>
        public override BuildElement CloneBuildElement()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the entire content of any object of this class in well-formed XML format.
        /// </summary>
        /// <returns>Any text in well-formed XML format</returns>
        public override string ToString()
        {
            string returnValue = "";

            if(shapeID != null)
            {
                returnValue += "spid=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(shapeID) + "\" ";
            }

            if(this.groupID > -1)
            {
                returnValue += "grpId=\"" + this.groupID.ToString() + "\" ";
            }

            // A false flag produces no attribute rather than uiExpand="0", so false and absent
            // read back the same way.
            if(expandUI)
            {
                returnValue += "uiExpand=\"1\" ";
            }

            if(type != DiagramBuildType.None)
            {
                returnValue += "type=\"" + Independentsoft.Office.EnumConverter.FormatDiagramBuildType(type) + "\" ";
            }

            return "<p:bldDgm " + returnValue + "/>";
        }

        public DiagramBuildType Type
        {
            get
            {
                return type;
            } 
            set
            {
                type = value;
            }
        }

        public long GroupID
        {
            get
            {
                return groupID;
            } 
            set
            {
                groupID = value;
            }
        }

        public string ShapeID
        {
            get
            {
                return shapeID;
            } 
            set
            {
                shapeID = value;
            }
        }

        public bool ExpandUI
        {
            get
            {
                return expandUI;
            } 
            set
            {
                expandUI = value;
            }
        }
    }
}
