using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the alpha modulate effect with a fixed percentage.
    /// </summary>
    public class AlphaModulateFixedEffect
    {
        /// <summary>
        /// int.MinValue marks "no amount"; the amt attribute is then omitted.
        /// </summary>
        int amount = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the AlphaModulateFixedEffect class.
        /// </summary>
        public AlphaModulateFixedEffect()
        {

        }

        internal AlphaModulateFixedEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alphaModFix";

            string amountString = reader.XmlReader.GetAttribute("amt");

            if (amountString != null && amountString.Length > 0)
            {
                // Throws FormatException on non-numeric text; the range 0 to 100,000 is not
                // enforced.
                amount = int.Parse(amountString);
            }

            // Skips any content up to the closing or self-closing alphaModFix tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public AlphaModulateFixedEffect Clone()
        {
            return new AlphaModulateFixedEffect() { amount = amount };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Every value above the marker is written, including zero and values out of range.
            if (amount > int.MinValue)
            {
                attributes += " amt=\"" + amount.ToString() + "\"";
            }

            return "<a:alphaModFix" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the percentage of alpha through which to modulate the element. Rang from 0 to 100,000.
        /// </summary>
        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }
    }
}
