/*
 * Holds the build settings for one graphic on a slide: shape identifier, group number, expand flag
 * and an optional set of sub-elements. The reader constructor reads the attributes of a bldGraphic
 * element, then walks its children. It hands any bldSub child to BuildSubElements, which parses
 * it, and stops at the bldGraphic end. ToString always writes a start and end tag with exactly one
 * child: the sub-elements, or bldAsOne when there are none. Clone copies the sub-elements through
 * their own Clone, so the copy can be changed without affecting the original.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class BuildGraphic : BuildElement
    {
        /// <summary>
        /// Null means the graphic has no bldSub; ToString then writes bldAsOne in its place.
        /// </summary>
        private BuildSubElements buildSubElements;
        private string    shapeID;
        private bool      expandUI;
        /// <summary>
        /// -1 means no group, and grpId is written only for values of 0 or more.
        /// </summary>
        private long      groupID        = -1;

        public BuildGraphic()
        {
        }

        /// <summary>
        /// The reader must be on the bldGraphic start tag; on return it is on that element's end
        /// tag, or still on the start tag if the element was self-closing.
        /// </summary>
        internal BuildGraphic(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "bldGraphic";

            string name    = reader.XmlReader.GetAttribute("spid");
            string groupIDString = reader.XmlReader.GetAttribute("grpId");
            string expandUIString  = reader.XmlReader.GetAttribute("uiExpand");

            shapeID = name;

            if(groupIDString != null && groupIDString.Length > 0)
            {
                groupID = long.Parse(groupIDString);
            }

            if(expandUIString != null && expandUIString.Length > 0)
            {
                expandUI = Util.ParseBoolean(expandUIString);
            }

            // Each pass checks the current node for a bldSub start, then for the bldGraphic end,
            // and only then reads the next node. A self-closing bldGraphic therefore ends on the
            // first pass without reading further.
            while(true)
            {
                if(reader.XmlReader.LocalName == "bldSub" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    // The IsStartElement check keeps the bldSub end tag from starting a second
                    // parse; a later bldSub start would replace the earlier result.
                    if(reader.XmlReader.IsStartElement())
                    {
                        buildSubElements = new BuildSubElements(reader);
                    }
                }

                if((reader.XmlReader.LocalName == localName) && (reader.XmlReader.NamespaceURI == Namespace.P) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the build graphic.
        /// </summary>
        /// <returns>A copy of the current build graphic.</returns>
        public BuildGraphic Clone()
        {
            BuildGraphic build = new BuildGraphic();

            // The sub-elements are cloned rather than shared, so edits to the copy's BuildObject
            // do not reach the original.
            if(buildSubElements != null)
            {
                build.buildSubElements = buildSubElements.Clone();
            }

            build.groupID = this.groupID;
            build.shapeID = this.shapeID;
            build.expandUI = this.expandUI;

            return build;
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

            if(expandUI)
            {
                returnValue += "uiExpand=\"1\" ";
            }

            // Unlike the other build elements here, this one is written with a separate end tag
            // because it always contains one child element.
            string elementString = "<bldGraphic " + returnValue + ">";

            if(buildSubElements != null)
            {
                elementString += buildSubElements.ToString();
            }
            else
            {
                // Example: with no sub-elements and groupID 1, the output is <bldGraphic grpId="1"
                // ><bldAsOne/></bldGraphic>.
                elementString += "<bldAsOne/>";
            }

            elementString += "</bldGraphic>";

            return elementString;
        }

        public BuildSubElements BuildSubElements
        {
            get
            {
                return buildSubElements;
            } 
            set
            {
                buildSubElements = value;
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
