using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the alpha replace color.
    /// </summary>
    public class AlphaReplaceEffect
    {
        /// <summary>
        /// -1 marks "no alpha"; any value of 0 or above is written back.
        /// </summary>
        int alpha = -1;

        /// <summary>
        /// Initializes a new instance of the AlphaReplaceEffect class.
        /// </summary>
        public AlphaReplaceEffect()
        {

        }

        internal AlphaReplaceEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alphaRepl";

            string alphaString = reader.XmlReader.GetAttribute("a");

            if (alphaString != null && alphaString.Length > 0)
            {
                // Text that is not an integer throws FormatException; no range is checked.
                alpha = int.Parse(alphaString);
            }

            // Skips content until the closing or self-closing alphaRepl tag.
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
        public AlphaReplaceEffect Clone()
        {
            return new AlphaReplaceEffect() { alpha = alpha };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Negative values set through the property are dropped from the output, not written.
            if (alpha > -1)
            {
                attributes += " a=\"" + alpha.ToString() + "\"";
            }

            return "<a:alphaRepl" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the alpha replace color.
        /// </summary>
        public int Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
    }
}
