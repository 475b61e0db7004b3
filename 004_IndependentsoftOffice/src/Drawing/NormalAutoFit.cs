/*
 * Holds the fontScale and lnSpcReduction values of a normAutofit element as doubles, with -1
 * meaning unset. Values come from the two-argument constructor, the setters or parsing with the
 * invariant culture. ToString writes only those within 0 to 100000. Clone copies both numbers.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class NormalAutoFit
	{
        /// <summary>
        /// -1 marks an unset value. ToString writes a value only when it lies in 0 to 100000, so
        /// negatives and anything larger are dropped from the output.
        /// </summary>
        private double fontScale = -1;
        private double lineSpaceReduction = -1;
        
		public NormalAutoFit()
		{
		}

        /// <summary>
        /// The values are stored as given, with no range check. Out-of-range values are accepted
        /// here but do not appear in ToString output.
        /// </summary>
        public NormalAutoFit(double fontScale, double lineSpaceReduction)
        {
            this.fontScale = fontScale;
            this.lineSpaceReduction = lineSpaceReduction;
        }

        internal NormalAutoFit(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "normAutofit";

            string fontScaleAttribute = reader.XmlReader.GetAttribute("fontScale");
            string lnSpcReductionAttribute = reader.XmlReader.GetAttribute("lnSpcReduction");

            if (fontScaleAttribute != null && fontScaleAttribute.Length > 0)
            {
                // Invariant culture makes '.' the decimal separator whatever the machine locale.
                // Text that is not a number makes double.Parse throw.
                this.fontScale = double.Parse(fontScaleAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (lnSpcReductionAttribute != null && lnSpcReductionAttribute.Length > 0)
            {
                this.lineSpaceReduction = double.Parse(lnSpcReductionAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Skips any content up to the closing or self-closing normAutofit in the DrawingML
            // namespace.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NormalAutoFit Clone()
        {
            NormalAutoFit normalAutoFit = new NormalAutoFit();
            normalAutoFit.fontScale = this.fontScale;
            normalAutoFit.lineSpaceReduction = this.lineSpaceReduction;
            
            return normalAutoFit;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: fontScale 62500 and lineSpaceReduction -1 give <a:normAutofit
            // fontScale="62500"/>. A fontScale of 150000 would also be omitted.
            if (fontScale >= 0 && fontScale <= 100000)
            {
                attributes += " fontScale=\"" + this.fontScale.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (lineSpaceReduction >= 0 && lineSpaceReduction <= 100000)
            {
                attributes += " lnSpcReduction=\"" + this.lineSpaceReduction.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<a:normAutofit" + attributes + "/>";
        }

        public double FontScale
        {
            get
            {
                return fontScale;
            }
            set
            {
                fontScale = value;
            }
        }

        public double LineSpaceReduction
        {
            get
            {
                return lineSpaceReduction;
            }
            set
            {
                lineSpaceReduction = value;
            }
        }
	}
}
