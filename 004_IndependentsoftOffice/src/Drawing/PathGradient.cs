/*
 * Represents a DrawingML path gradient (path element): an optional shade type attribute and an
 * optional fillToRect child. The internal constructor reads it from a reader on the path start
 * tag, Clone deep-copies the rectangle, and ToString writes an a:path string. PathShadeType.None
 * and a null rectangle mean unset and are left out of the output.
 */
namespace Independentsoft.Office.Drawing
{
	public class PathGradient
	{
        private FillToRectangle fillToRectangle;
        /// <summary>
        /// None means no path attribute. ToString writes the attribute only for other values.
        /// </summary>
        private PathShadeType path = PathShadeType.None;

        public PathGradient()
        {
		}

        internal PathGradient(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the path attribute from the start tag, then steps through the nodes, building a
        /// FillToRectangle from the last fillToRect child, until the path end tag or an empty path
        /// element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "path";
            string pathString = reader.XmlReader.GetAttribute("path");

            if (pathString != null && pathString.Length > 0)
            {
                path = DrawingEnumUtil.ParsePathShadeType(pathString);
            }

            while(true)
			{
                if (reader.XmlReader.LocalName == "fillToRect" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    fillToRectangle = new FillToRectangle(reader);
                }

                // For an empty path element this succeeds on the first pass, so no child is read.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
					break;
				}

				reader.XmlReader.Read();
			}
        }

        public PathGradient Clone()
        {
            PathGradient clone = new PathGradient();

            if(fillToRectangle != null)
            {
                clone.fillToRectangle = fillToRectangle.Clone();
            }

            clone.path = path;

            return clone;
        }

        public override string ToString()
        {
            string attributes = "";

            if(path != PathShadeType.None)
            {
                attributes += " path=\"" + DrawingEnumUtil.ParsePathShadeType(path) + "\"";
            }

            string childNodes = "";

            if(fillToRectangle != null)
            {
                childNodes += fillToRectangle.ToString();
            }

            // Always written with a separate closing tag, even when no rectangle is set.
            return "<a:path" + attributes + ">" + childNodes + "</a:path>";
        }

        public FillToRectangle FillToRectangle
        {
            get{ return fillToRectangle; }
            set{ fillToRectangle = value; }
        }

        public PathShadeType Path
        {
            get{ return path; }
            set{ path = value; }
        }
	}
}
