/*
 * Wraps the single animation build object found inside a bldSub element. That object is either a
 * chart build, read from bldChart in the drawing namespace, or a diagram build, read from bldDgm
 * in the presentation namespace. Parsing walks the bldSub children until its end tag, handing each
 * match to the matching class, and ToString writes the object, if any, back inside bldSub tags.
 * Clone duplicates the object through InternalClone.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class BuildSubElements
    {
        /// <summary>
        /// Null means the bldSub has no recognised child; ToString then writes an empty
        /// &lt;bldSub&gt;&lt;/bldSub&gt;.
        /// </summary>
        private AnimationBuildObject buildObject        = null;

        public BuildSubElements()
        {
        }

        internal BuildSubElements(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "bldSub";

            while(true)
            {
                // bldChart is matched in the drawing namespace (Namespace.A) and bldDgm in the
                // presentation namespace (Namespace.P). A later match replaces an earlier one, so
                // only the last recognised child is kept.
                if(reader.XmlReader.LocalName == "bldChart" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    buildObject = new AnimationBuildChart(reader);
                }
                else if(reader.XmlReader.LocalName == "bldDgm" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        buildObject = new AnimationBuildDiagram(reader);
                    }
                }

                // Stops on the bldSub end tag, or at once when bldSub is self-closing, leaving the
                // reader there for the caller.
                if(reader.XmlReader.LocalName ==  localName && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if(reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Internal so that only the owning build element creates copies; the copy gets its own
        /// build object via InternalClone.
        /// </summary>
        internal BuildSubElements Clone()
        {
            BuildSubElements build = new BuildSubElements();

            if(buildObject != null)
            {
                build.buildObject = buildObject.InternalClone();
            }

            return build;
        }

        public override string ToString()
        {
            string returnValue = "<bldSub>";

            if(buildObject != null)
            {
                returnValue += buildObject.ToString();
            }

            returnValue += "</bldSub>";

            return returnValue;
        }

        public AnimationBuildObject BuildObject    
        {
            get
            {
                return buildObject;
            } 
            set
            {
                buildObject    = value;
            }
        }
    }
}
