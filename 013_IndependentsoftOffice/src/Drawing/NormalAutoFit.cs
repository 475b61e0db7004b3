/*
 * Holds the fontScale and lnSpcReduction values of a DrawingML normAutofit element as doubles.
 * They are filled from constructor arguments, from property setters or from attributes on the
 * reader's current node. ToString writes each value only when it lies between 0 and 100000
 * inclusive, so the -1 default and any out-of-range value leave that attribute out.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class NormalAutoFit
    {
        /// <summary>
        /// -1 is the unset marker, and it falls outside the range that ToString writes.
        /// </summary>
        private double fontScale = -1;
        private double lineSpaceReduction = -1;

        public NormalAutoFit()
        {

        }

        public NormalAutoFit(double fontScale, double lineSpaceReduction)
        {
            this.fontScale = fontScale;
            this.lineSpaceReduction = lineSpaceReduction;
        }

        internal NormalAutoFit(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        private void Parse(XmlPart xmlDocument)
        {
            string localName = "normAutofit";
            string fontScale = xmlDocument.XmlReader.GetAttribute("fontScale");
            string lineSpaceReduction = xmlDocument.XmlReader.GetAttribute("lnSpcReduction");

            // A missing or empty attribute keeps the -1 marker.
            if (fontScale != null && fontScale.Length > 0)
            {
                // InvariantCulture makes "62500" read as 62500 whatever the thread's culture is.
                // No range check is made here, so an out-of-range value is kept but never written.
                this.fontScale = double.Parse(fontScale, CultureInfo.InvariantCulture);
                
            }

            if (lineSpaceReduction != null && lineSpaceReduction.Length > 0)
            {
                this.lineSpaceReduction = double.Parse(lineSpaceReduction, CultureInfo.InvariantCulture);
                
            }

            // Advances to the normAutofit end tag unless the element is self-closing.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                xmlDocument.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the fields directly, so unset markers carry over unchanged.
        /// </summary>
        public NormalAutoFit Clone()
        {
            return new NormalAutoFit { fontScale = fontScale, lineSpaceReduction = lineSpaceReduction };
        }

        public override string ToString()
        {
            string attributes = "";

            // For example, fontScale 62500 and lnSpcReduction 20000 give <a:normAutofit
            // fontScale="62500" lnSpcReduction="20000"/>, while a fontScale of 150000 would be
            // dropped.
            if (fontScale >= 0 && fontScale <=100000)
            {
                attributes = attributes + " fontScale=\"" + fontScale.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (lineSpaceReduction >= 0 && lineSpaceReduction <=100000)
            {
                attributes = attributes + " lnSpcReduction=\"" + lineSpaceReduction.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            return "<a:normAutofit" + attributes + "/>";

        }

        public double FontScale
        {
            get { return fontScale; }
            set { fontScale = value; }
        }

        public double LineSpaceReduction
        {
            get { return lineSpaceReduction; }
            set { lineSpaceReduction = value; }
        }
    }
}
