using Independentsoft.Office.Odf;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a saturation factor to be multiplied by the saturation value in a color palette.
    /// </summary>
    public class SaturationModulation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "not set"; any other integer is stored and written out.
        /// </summary>
        private int value = int.MinValue;

        /// <summary>
        /// Creates a new SaturationModulation instance. 
        /// </summary>
        public SaturationModulation() : base()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the satMod start tag so that val can be read
        /// before the reader moves.
        /// </summary>
        internal SaturationModulation(ReaderWriter reader)
        {
            Parse(reader);
        }

        private void Parse(ReaderWriter reader)
        {
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";
            string localName    = "satMod";

            string valValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_val);

            if (valValue != null && valValue.Length > 0)
            {
                // Throws for non-integer text. A missing or empty val keeps the not-set marker.
                value = int.Parse(valValue);
            }
            
            while (true)
            {
                // Stops on the satMod end tag, or at once when the element is self-closing.
                // Anything in between is skipped.
                if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the SaturationModulation instance. 
        /// </summary>
        /// <returns>A deep copy of the SaturationModulation instance.</returns>
        public SaturationModulation Clone()
        {
            return new SaturationModulation() { value = this.value };
        }

        /// <summary>
        /// Lets ColorTransform callers copy the transform without knowing its concrete type.
        /// </summary>
        internal override ColorTransform CreateClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the saturation modulation.
        /// </summary>
        /// <returns>A string that represents the saturation modulation.</returns>
        public override string ToString()
        {
            string attributes = "";

            // Leaves out val only for the int.MinValue marker, so Value set to int.MinValue writes
            // a bare satMod element.
            if (value > int.MinValue)
            {
                attributes = attributes + " val=" + SpecialCharacter.Quote + value.ToString() + SpecialCharacter.Quote;
            }

            return "<a:satMod" + attributes + "/>";
        }

        /// <summary>
        /// The saturation modulation value.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
