/*
 * Models a chart:plot-area element and its contents. Parsing reads the style, cell range and svg
 * position and size from the start tag, then walks the children: axis, series, wall and floor
 * elements go to their own parsers, and any other direct child is kept as raw XML in one of two
 * lists, depending on whether a modeled child has already been seen. ToString rebuilds the element
 * with the leading raw children first, then axes, series, trailing raw children, wall and floor,
 * so unmodeled content is written out again. Clone copies the lists and builds new Axis, Serie,
 * Wall and Floor copies.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class PlotArea : IContentElement
    {
        private string cellRange;
        private string style;
        private Size x;
        private Size y;
        private Size width;
        private Size height;
        /// <summary>
        /// Unrecognized direct children met before the first axis, series, wall or floor; written
        /// right after the start tag.
        /// </summary>
        private System.Collections.Generic.IList<string> leadingVerbatimChildren = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.IList<Axis> axes = new System.Collections.Generic.List<Axis>();
        private System.Collections.Generic.IList<Serie> series = new System.Collections.Generic.List<Serie>();
        private Wall wall;
        private Floor floor;
        /// <summary>
        /// Unrecognized direct children met after any modeled child; written after the series and
        /// before the wall and floor, whatever their place in the source.
        /// </summary>
        private System.Collections.Generic.IList<string> trailingVerbatimChildren = new System.Collections.Generic.List<string>();
        private IContentElement parent;
        public PlotArea()
        {
        }

        internal PlotArea(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "plot-area";
            // Depth of the plot-area start tag, used to take only direct children as raw XML.
            int startDepth = reader.XmlReader.Depth;
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            this.cellRange = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // The local names are crossed: yString holds svg:x and ends up in this.x, xString
            // holds svg:y and ends up in this.y, so each attribute still reaches the matching
            // field.
            string yString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            if (widthString != null && widthString.Length > 0)
            {
                this.width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                this.height = new Size(heightString);
            }

            if (yString != null && yString.Length > 0)
            {
                this.x = new Size(yString);
            }

            if (xString != null && xString.Length > 0)
            {
                this.y = new Size(xString);
            }

            while (true)
            {
                // Each nested parser is handed the reader on the child's start tag; the Floor
                // parser, for one, returns with the reader on the floor end tag, which the end
                // check below does not match, so the Read at the bottom moves past it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "axis" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    Axis childElement = new Axis(reader);
                    this.axes.Add(childElement);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "series" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    Serie childElement = new Serie(reader);
                    this.series.Add(childElement);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wall" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    this.wall = new Wall(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "floor" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    this.floor = new Floor(reader);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.Depth == startDepth + 1))
                {
                    string childElementXml = Util.ReadCurrentElementXml(reader);
                    if (childElementXml != null && childElementXml.Length > 0)
                    {
                        // The list is chosen only by whether any axis, series, wall or floor was
                        // parsed before; e.g. an element between two series goes to the trailing
                        // list and is later written after all series.
                        if (this.axes.Count == 0 && this.series.Count == 0 && this.wall == null && this.floor == null)
                        {
                            this.leadingVerbatimChildren.Add(childElementXml);
                        }
                        else
                        {
                            this.trailingVerbatimChildren.Add(childElementXml);
                        }
                    }
                }

                // The loop ends only on the plot-area end tag in the chart namespace, or on its
                // start tag when self-closing; a nested end tag with another name just leads to
                // the next Read.
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call; axes and series are reached through their own
        /// properties.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return this.parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public PlotArea Clone()
        {
            PlotArea clone = new PlotArea();
            // Raw child strings go into the clone's own lists, so adding to the clone's lists does
            // not change the source.
            foreach (string child in this.leadingVerbatimChildren)
            {
                clone.leadingVerbatimChildren.Add(child);
            }

            foreach (string child in this.trailingVerbatimChildren)
            {
                clone.trailingVerbatimChildren.Add(child);
            }

            clone.cellRange = this.cellRange;
            clone.style = this.style;
            // The Size values are assigned as they are, so the clone refers to the same Size
            // objects as the source, whereas axes, series, wall and floor are cloned.
            clone.x = this.x;
            clone.y = this.y;
            clone.width = this.width;
            clone.height = this.height;
            foreach (Axis item in this.axes)
            {
                clone.axes.Add(item.Clone());
            }

            foreach (Serie item in this.series)
            {
                clone.series.Add(item.Clone());
            }

            if (this.wall != null)
            {
                clone.wall = this.wall.Clone();
            }

            if (this.floor != null)
            {
                clone.floor = this.floor.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string value = "";
            if (this.style != null)
            {
                value += " chart:style-name=\"" + Util.EncodeEscapeCharacters(this.style) + "\"";
            }

            if (this.cellRange != null)
            {
                value += " table:cell-range-address=\"" + Util.EncodeEscapeCharacters(this.cellRange) + "\"";
            }

            if (this.x != null)
            {
                value += " svg:x=\"" + this.x.ToString() + "\"";
            }

            if (this.y != null)
            {
                value += " svg:y=\"" + this.y.ToString() + "\"";
            }

            if (this.width != null)
            {
                value += " svg:width=\"" + this.width.ToString() + "\"";
            }

            if (this.height != null)
            {
                value += " svg:height=\"" + this.height.ToString() + "\"";
            }

            // Never self-closing: start and end tags are written even when there are no children.
            string valueString = "<chart:plot-area" + value + ">";

            for (int i = 0; i < this.leadingVerbatimChildren.Count; i++)
            {
                valueString += this.leadingVerbatimChildren[i];
            }

            for (int i = 0; i < this.axes.Count; i++)
            {
                valueString += this.axes[i].ToString();
            }

            for (int i = 0; i < this.series.Count; i++)
            {
                valueString += this.series[i].ToString();
            }

            for (int i = 0; i < this.trailingVerbatimChildren.Count; i++)
            {
                valueString += this.trailingVerbatimChildren[i];
            }

            if (this.wall != null)
            {
                valueString += this.wall.ToString();
            }

            if (this.floor != null)
            {
                valueString += this.floor.ToString();
            }

            valueString += "</chart:plot-area>";

            return valueString;
        }

        public string CellRange
        {
            get
            {
                return this.cellRange;
            }

            set
            {
                this.cellRange = value;
            }
        }

        public string Style
        {
            get
            {
                return this.style;
            }

            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// X, Y, Width and Height each hold a Size written through its ToString; null leaves the
        /// attribute out.
        /// </summary>
        public Size X
        {
            get
            {
                return this.x;
            }

            set
            {
                this.x = value;
            }
        }

        public Size Y
        {
            get
            {
                return this.y;
            }

            set
            {
                this.y = value;
            }
        }

        public Size Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
            }
        }

        public Size Height
        {
            get
            {
                return this.height;
            }

            set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// The returned list is the live field with no setter, so callers add or remove axes
        /// through it; changes show up in ToString and Clone.
        /// </summary>
        public System.Collections.Generic.IList<Axis> Axes
        {
            get
            {
                return this.axes;
            }
        }

        public System.Collections.Generic.IList<Serie> Series
        {
            get
            {
                return this.series;
            }
        }

        /// <summary>
        /// Null means no chart:wall is written.
        /// </summary>
        public Wall Wall
        {
            get
            {
                return this.wall;
            }

            set
            {
                this.wall = value;
            }
        }

        /// <summary>
        /// Null means no chart:floor is written.
        /// </summary>
        public Floor Floor
        {
            get
            {
                return this.floor;
            }

            set
            {
                this.floor = value;
            }
        }
    }
}
