using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents the specified horizontal relative resolution for this 3D scene.
	/// </summary>	
	public class HorizontalRatio
    {
        /// <summary>
        /// long.MinValue marks "unset", and ToString omits unset values; that value itself can
        /// never be written.
        /// </summary>
        private long denominator = long.MinValue;
        private long numerator = long.MinValue;

        /// <summary>
		/// Initializes a new instance of the HorizontalRatio class.
		/// </summary>
		public HorizontalRatio()
        {
        }

        /// <summary>
		/// Initializes a new instance of the HorizontalRatio class.
		/// </summary>
		public HorizontalRatio(long denominator, long numerator)
        {
            // The denominator comes first in the argument list, ahead of the numerator.
            this.denominator = denominator;
            this.numerator = numerator;
        }

        internal HorizontalRatio(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
		/// Gets or sets the denominator for the entity's relative resolution in the X direction.
		/// Corresponds to "hd" attribute in PresentationML.
		/// </summary>
		public long Denominator
        {
            get { return denominator; }
            set { denominator = value; }
        }

        /// <summary>
		/// Gets or sets the numerator for the entity's relative resolution in the X direction.
		/// Corresponds to "hn" attribute in PresentationML.
		/// </summary>
		public long Numerator
        {
            get { return numerator; }
            set { numerator = value; }
        }

        private void Parse(InternalXmlReader packagePart)
        {
            string localName = "horzRatio";
            string hdAttValue = packagePart.XmlReader.GetAttribute("hd");
            string hnAttValue = packagePart.XmlReader.GetAttribute("hn");

            if (hdAttValue != null && hdAttValue.Length > 0)
            {
                // long.Parse throws on non-numeric text or values outside the long range.
                denominator = long.Parse(hdAttValue);
            }

            if (hnAttValue != null && hnAttValue.Length > 0)
            {
                numerator = long.Parse(hnAttValue);
            }

            // Advance to the end of horzRatio, or stay on it if it is self-closing.
            while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P &&
                (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
            {
                packagePart.XmlReader.Read();
            }
        }

        /// <summary>
		/// Creates a new deep copy of the horizontal ratio.
		/// </summary>
		public HorizontalRatio Clone()
        {
            HorizontalRatio copy = new HorizontalRatio();
            copy.denominator = denominator;
            copy.numerator = numerator;

            return copy;
        }

        /// <summary>
		/// Returns the XML representation of the horizontal ratio.
		/// </summary>
		public override string ToString()
        {
            string attributes = "";

            // hn is written before hd.
            if (numerator > long.MinValue)
            {
                attributes = attributes + " hn=" + "\"" + numerator.ToString() + "\"";
            }

            if (denominator > long.MinValue)
            {
                attributes = attributes + " hd=" + "\"" + denominator.ToString() + "\"";
            }

            return "<p:horzRatio" + attributes + "/>";
        }
    }
}
