/*
 * Stores the build options for one embedded chart on a slide: a shape identifier, a group number,
 * an expand flag, a background animation flag and a chart build type. Reading and writing mirror
 * each other. The reader-based constructor takes the spid, grpId, uiExpand, animBg and type
 * attributes of a bldOleChart element and then moves to its end. ToString writes a self-closing
 * bldOleChart element that holds only the attributes whose fields differ from their unset values.
 * Clone copies every field into a new instance, and CloneBuildElement exposes that copy through
 * the shared base type.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class BuildEmbeddedChart : BuildElement
    {
        /// <summary>
        /// False by default; a false value is never written, and a true value becomes animBg="1".
        /// </summary>
        private bool      animateBackground;
        private string    shapeID;
        private bool      expandUI;
        private EmbeddedChartBuildType type    = EmbeddedChartBuildType.None;
        /// <summary>
        /// -1 stands for no group and suppresses grpId on output; any value from 0 up is written as
        /// is.
        /// </summary>
        private long      groupID        = -1;

        public BuildEmbeddedChart()
        {
        }

        /// <summary>
        /// Expects the reader on the bldOleChart start tag and leaves it on that element's last
        /// node.
        /// </summary>
        internal BuildEmbeddedChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "bldOleChart";

            string name    = reader.XmlReader.GetAttribute("spid");
            string animateBackgroundString = reader.XmlReader.GetAttribute("animBg");
            string typeString   = reader.XmlReader.GetAttribute("type");
            string groupIDString = reader.XmlReader.GetAttribute("grpId");
            string expandUIString  = reader.XmlReader.GetAttribute("uiExpand");

            shapeID = name;

            // Each optional attribute is applied only when it is present and non-empty, so an
            // element with no attributes yields an object equal to one built with the public
            // constructor.
            if(animateBackgroundString != null && animateBackgroundString.Length > 0)
            {
                animateBackground = Util.ParseBoolean(animateBackgroundString);
            }

            if(typeString != null && typeString.Length > 0)
            {
                type = Independentsoft.Office.EnumConverter.ParseEmbeddedChartBuildType(typeString);
            }

            if(groupIDString != null && groupIDString.Length > 0)
            {
                // long.Parse throws when the grpId text is not a valid whole number in the range
                // of a long.
                groupID = long.Parse(groupIDString);
            }

            if(expandUIString != null && expandUIString.Length > 0)
            {
                expandUI = Util.ParseBoolean(expandUIString);
            }

            // Advances past any nested content until the reader reaches the closing bldOleChart
            // tag, or stays put if the element is self-closing.
            while(!((reader.XmlReader.LocalName == localName) && (reader.XmlReader.NamespaceURI == Namespace.P) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the build embedded chart.
        /// </summary>
        /// <returns>A copy of the current build embedded chart.</returns>
        public BuildEmbeddedChart Clone()
        {
            // All fields are value types or strings, so assigning them one by one gives a copy
            // that shares no changeable state with the source.
            return new BuildEmbeddedChart
            {
                animateBackground = this.animateBackground,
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

            // Example: groupID 2 with expandUI and animateBackground both true gives <bldOleChart
            // grpId="2" uiExpand="1" animBg="1" />. The type attribute is left out while type is
            // None.
            if(this.groupID > -1)
            {
                returnValue += "grpId=\"" + this.groupID.ToString() + "\" ";
            }

            if(expandUI)
            {
                returnValue += "uiExpand=\"1\" ";
            }

            if(type != EmbeddedChartBuildType.None)
            {
                returnValue += "type=\"" + Independentsoft.Office.EnumConverter.FormatEmbeddedChartBuildType(type) + "\" ";
            }

            // Written last, after type, so the attribute order on output does not follow the order
            // in which Parse reads them.
            if(animateBackground)
            {
                returnValue += "animBg=\"1\" ";
            }

            return "<bldOleChart " + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets a value that determines whether the embedded chart background animates.
        /// </summary>
        public bool AnimateBackground
        {
            get
            {
                return animateBackground;
            } 
            set
            {
                animateBackground = value;
            }
        }


        public EmbeddedChartBuildType Type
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
