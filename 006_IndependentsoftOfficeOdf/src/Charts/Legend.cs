/*
 * Models a chart:legend element: placement as LegendPosition, LegendAlign and LegendExpansion
 * values, an optional aspect ratio, svg position and size as Size values, two raw chartooo size
 * strings and a style name. The reader constructor reads every attribute from the start tag,
 * converts the non-empty ones, and skips to the element's end without keeping children. ToString
 * writes a self-closing tag, leaving out the values equal to the defaults it checks; Clone copies
 * every field and clones each Size, but not the parent link.
 */
namespace Independentsoft.Office.Odf.Charts
{
    public class Legend : IContentElement
    {
        /// <summary>
        /// Start is kept when legend-position is absent, and the position is always written, so a
        /// legend read without it comes back out with the position text EnumUtil gives for Start.
        /// </summary>
        private LegendPosition position = LegendPosition.Start;
        /// <summary>
        /// Left at the enum's zero value when legend-align is absent; ToString leaves the attribute
        /// out only for LegendAlign.None.
        /// </summary>
        private LegendAlign align;
        /// <summary>
        /// Also left at the enum's zero value when absent; ToString leaves legend-expansion out
        /// only when it equals LegendExpansion.Balanced.
        /// </summary>
        private LegendExpansion expansion;
        private double expansionAspectRatio;
        /// <summary>
        /// Tells an unset ratio apart from a real 0; it becomes true when the attribute is parsed
        /// or the ExpansionAspectRatio setter runs, and nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool hasExpansionAspectRatio;
        private string style;
        private Size x;
        private Size y;
        private Size width;
        private Size height;
        /// <summary>
        /// Kept as the raw attribute text, not converted to Size, and written back escaped under
        /// the chartooo prefix.
        /// </summary>
        private string chartOooWidth;
        private string chartOooHeight;
        private IContentElement parent;
        public Legend()
        {
        }

        internal Legend(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localNameString = "legend";
            string nsUri = "urn:oasis:names:tc:opendocument:xmlns:chart:1.0";
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string positionString = reader.XmlReader.GetAttribute("legend-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            string alignString = reader.XmlReader.GetAttribute("legend-align", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            // The expansion attributes are read from the style namespace, not the chart namespace,
            // matching the style: prefix used in ToString.
            string expansionString = reader.XmlReader.GetAttribute("legend-expansion", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string expansionAspectRatioString = reader.XmlReader.GetAttribute("legend-expansion-aspect-ratio", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // Both chartooo attributes stay null when absent and are then left out of ToString.
            this.chartOooWidth = reader.XmlReader.GetAttribute("width", "http://openoffice.org/2010/chart");
            this.chartOooHeight = reader.XmlReader.GetAttribute("height", "http://openoffice.org/2010/chart");

            if (positionString != null && positionString.Length > 0)
            {
                this.position = EnumUtil.ParseLegendPosition(positionString);
            }

            if (alignString != null && alignString.Length > 0)
            {
                this.align = EnumUtil.ParseLegendAlign(alignString);
            }

            if (expansionString != null && expansionString.Length > 0)
            {
                this.expansion = EnumUtil.ParseLegendExpansion(expansionString);
            }

            if (expansionAspectRatioString != null && expansionAspectRatioString.Length > 0)
            {
                // Invariant culture keeps the decimal point fixed: "1.5" parses as 1.5 whatever
                // the thread culture; text that is not a number makes double.Parse throw and ends
                // parsing.
                this.expansionAspectRatio = double.Parse(expansionAspectRatioString, System.Globalization.CultureInfo.InvariantCulture);
                this.hasExpansionAspectRatio = true;
            }

            if (xString != null && xString.Length > 0)
            {
                this.x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                this.y = new Size(yString);
            }

            if (widthString != null && widthString.Length > 0)
            {
                this.width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                this.height = new Size(heightString);
            }

            // Children of the legend are skipped, not stored; the reader ends on the legend end
            // tag or on a self-closing start tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == localNameString && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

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

        /// <summary>
        /// Returns a separate Legend with the same values and no parent link.
        /// </summary>
        public Legend Clone()
        {
            Legend clone = new Legend();
            clone.position = this.position;
            clone.align = this.align;
            clone.expansion = this.expansion;
            clone.expansionAspectRatio = this.expansionAspectRatio;
            clone.hasExpansionAspectRatio = this.hasExpansionAspectRatio;
            clone.style = this.style;
            clone.chartOooWidth = this.chartOooWidth;
            clone.chartOooHeight = this.chartOooHeight;

            // Each non-null Size goes through Size.Clone instead of sharing the reference.
            if (this.x != null)
            {
                clone.x = this.x.Clone();
            }

            if (this.y != null)
            {
                clone.y = this.y.Clone();
            }

            if (this.width != null)
            {
                clone.width = this.width.Clone();
            }

            if (this.height != null)
            {
                clone.height = this.height.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string value = "";
            // The position has no default check and is always emitted.
            value += " chart:legend-position=\"" + EnumUtil.ParseLegendPosition(this.position) + "\"";
            if (this.align != LegendAlign.None)
            {
                value += " chart:legend-align=\"" + EnumUtil.ParseLegendAlign(this.align) + "\"";
            }

            if (this.expansion != LegendExpansion.Balanced)
            {
                value += " style:legend-expansion=\"" + EnumUtil.ParseLegendExpansion(this.expansion) + "\"";
            }

            if (this.hasExpansionAspectRatio)
            {
                // Written with invariant culture so it matches the parser, e.g. 0.5 gives "0.5",
                // not "0,5".
                value += " style:legend-expansion-aspect-ratio=\"" + this.expansionAspectRatio.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (this.chartOooWidth != null)
            {
                value += " chartooo:width=\"" + Util.EncodeEscapeCharacters(this.chartOooWidth) + "\"";
            }

            if (this.chartOooHeight != null)
            {
                value += " chartooo:height=\"" + Util.EncodeEscapeCharacters(this.chartOooHeight) + "\"";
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

            // The style name comes last among the attributes, after position, alignment and size
            // values.
            if (this.style != null)
            {
                value += " chart:style-name=\"" + Util.EncodeEscapeCharacters(this.style) + "\"";
            }

            // Always self-closing, since no children are kept.
            return "<chart:legend" + value + "/>";
        }

        public LegendPosition Position
        {
            get
            {
                return this.position;
            }

            set
            {
                this.position = value;
            }
        }

        public LegendAlign Align
        {
            get
            {
                return this.align;
            }

            set
            {
                this.align = value;
            }
        }

        public LegendExpansion Expansion
        {
            get
            {
                return this.expansion;
            }

            set
            {
                this.expansion = value;
            }
        }

        public double ExpansionAspectRatio
        {
            get
            {
                return this.expansionAspectRatio;
            }

            // Setting any value, 0 included, turns on output of the attribute.
            set
            {
                this.expansionAspectRatio = value;
                this.hasExpansionAspectRatio = true;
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
        /// The position and size properties hand out the stored Size object itself; null means the
        /// attribute is left out.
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
    }
}
