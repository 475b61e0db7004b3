/*
 * Models a chart:series element of a chart. Parsing reads the style, values range, attached axis,
 * loext label string and chart class from the start tag, then routes data-point, domain and
 * categories children to their own parsers and keeps every other direct child as raw XML, either
 * before or after the data points. ToString rebuilds the element in a fixed order: domains,
 * leading raw children, data points, trailing raw children, categories. Clone copies every field
 * and list, cloning each nested DataPoint, Domain and Category, but not the parent link.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class Serie : IContentElement
    {
        /// <summary>
        /// Bar is kept when chart:class is missing or empty; since ToString always writes the
        /// class, such a series is written with the class text EnumUtil gives for Bar.
        /// </summary>
        private ChartType type = ChartType.Bar;
        private string cellRange;
        private string style;
        private string attachedAxis;
        /// <summary>
        /// Raw children met before the first data point; written after the domains and before the
        /// data points.
        /// </summary>
        private System.Collections.Generic.IList<string> leadingVerbatimChildren = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.IList<DataPoint> dataPoints = new System.Collections.Generic.List<DataPoint>();
        private System.Collections.Generic.IList<Domain> domains = new System.Collections.Generic.List<Domain>();
        private System.Collections.Generic.IList<Category> categories = new System.Collections.Generic.List<Category>();
        /// <summary>
        /// Raw children met after at least one data point; written after the last data point and
        /// before the categories.
        /// </summary>
        private System.Collections.Generic.IList<string> trailingVerbatimChildren = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Only carried through: it is read, cloned and written back, with no public property.
        /// </summary>
        private string labelString;
        private IContentElement parent;
        public Serie()
        {
        }

        internal Serie(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "series";
            // Start-tag depth, so only direct children are taken as raw XML.
            int startDepth = reader.XmlReader.Depth;
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            this.cellRange = reader.XmlReader.GetAttribute("values-cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            this.attachedAxis = reader.XmlReader.GetAttribute("attached-axis", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            this.labelString = reader.XmlReader.GetAttribute("label-string", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            string typeString = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            if (typeString != null && typeString.Length > 0)
            {
                this.type = EnumUtil.ParseChartType(typeString);
            }

            while (true)
            {
                // DataPoint.Parse leaves the reader on the data-point end tag or self-closing
                // start tag; that name fails the series end check, so the Read below steps past
                // it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "data-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    DataPoint childElement = new DataPoint(reader);
                    this.dataPoints.Add(childElement);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "domain" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    Domain childElement = new Domain(reader);
                    this.domains.Add(childElement);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "categories" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    Category childElement = new Category(reader);
                    this.categories.Add(childElement);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.Depth == startDepth + 1))
                {
                    string childElementXml = Util.ReadCurrentElementXml(reader);
                    if (childElementXml != null && childElementXml.Length > 0)
                    {
                        // Only the data points decide the list: a raw child seen after a domain or
                        // category but before any data point still counts as leading. For example,
                        // children read as domain, X, data-point, Y give X as leading and Y as
                        // trailing.
                        if (this.dataPoints.Count == 0)
                        {
                            this.leadingVerbatimChildren.Add(childElementXml);
                        }
                        else
                        {
                            this.trailingVerbatimChildren.Add(childElementXml);
                        }
                    }
                }

                // Stops on the series end tag in the chart namespace or on a self-closing series
                // start tag.
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A new empty list on each call; nested items are reached through DataPoints, Domains and
        /// Categories.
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

        public Serie Clone()
        {
            // The parent link is left null on the copy.
            Serie clone = new Serie();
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
            clone.attachedAxis = this.attachedAxis;
            clone.labelString = this.labelString;
            clone.type = this.type;
            foreach (DataPoint item in this.dataPoints)
            {
                clone.dataPoints.Add(item.Clone());
            }

            foreach (Domain item in this.domains)
            {
                clone.domains.Add(item.Clone());
            }

            foreach (Category item in this.categories)
            {
                clone.categories.Add(item.Clone());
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

            if (this.attachedAxis != null)
            {
                value += " chart:attached-axis=\"" + Util.EncodeEscapeCharacters(this.attachedAxis) + "\"";
            }

            // The values range goes out under chart:values-cell-range-address, the same attribute
            // it was read from.
            if (this.cellRange != null)
            {
                value += " chart:values-cell-range-address=\"" + Util.EncodeEscapeCharacters(this.cellRange) + "\"";
            }

            if (this.labelString != null)
            {
                value += " loext:label-string=\"" + Util.EncodeEscapeCharacters(this.labelString) + "\"";
            }

            // The class is always written, even when it is the default Bar.
            value += " chart:class=\"" + EnumUtil.ParseChartType(this.type) + "\"";
            string valueString = "<chart:series" + value + ">";

            // Domains are written first whatever their place in the source, and categories read
            // before data points are written after them.
            for (int i = 0; i < this.domains.Count; i++)
            {
                valueString += this.domains[i].ToString();
            }

            for (int i = 0; i < this.leadingVerbatimChildren.Count; i++)
            {
                valueString += this.leadingVerbatimChildren[i];
            }

            for (int i = 0; i < this.dataPoints.Count; i++)
            {
                valueString += this.dataPoints[i].ToString();
            }

            for (int i = 0; i < this.trailingVerbatimChildren.Count; i++)
            {
                valueString += this.trailingVerbatimChildren[i];
            }

            for (int i = 0; i < this.categories.Count; i++)
            {
                valueString += this.categories[i].ToString();
            }

            valueString += "</chart:series>";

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

        public string AttachedAxis
        {
            get
            {
                return this.attachedAxis;
            }

            set
            {
                this.attachedAxis = value;
            }
        }

        public ChartType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Live lists with no setter; callers edit them in place and the changes appear in ToString
        /// and Clone.
        /// </summary>
        public System.Collections.Generic.IList<DataPoint> DataPoints
        {
            get
            {
                return this.dataPoints;
            }
        }

        public System.Collections.Generic.IList<Domain> Domains
        {
            get
            {
                return this.domains;
            }
        }

        public System.Collections.Generic.IList<Category> Categories
        {
            get
            {
                return this.categories;
            }
        }
    }
}
