using Independentsoft.Office.Odf;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the saturation level for colors in a color pallet.
    /// </summary>
    public class Saturation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "not set", so every other integer, including negatives and zero, can
        /// be stored and written.
        /// </summary>
        private int value = int.MinValue;

        /// <summary>
        /// Creates a new Saturation instance. 
        /// </summary>
        public Saturation() : base()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the sat start tag so that val can be read before
        /// the reader moves.
        /// </summary>
        internal Saturation(ReaderWriter reader)
        {
            Parse(reader);
        }

        private void Parse(ReaderWriter reader)
        {
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";
            string localName    = "sat";

            string valValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_val);

            if (valValue != null && valValue.Length > 0)
            {
                // Throws for non-integer text. A missing or empty val keeps the not-set marker.
                value = int.Parse(valValue);
            }
            
            while (true)
            {
                if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the Saturation instance. 
        /// </summary>
        /// <returns>A deep copy of the Saturation instance.</returns>
        public Saturation Clone()
        {
            // The value is a plain int, so this copy shares nothing with the original.
            return new Saturation() { value = this.value };
        }

        /// <summary>
        /// Lets ColorTransform callers copy the transform without knowing its concrete type.
        /// </summary>
        internal override ColorTransform CreateClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the saturation.
        /// </summary>
        /// <returns>A string that represents the saturation.</returns>
        public override string ToString()
        {
            string attributes = "";

            // Leaves out val only for the int.MinValue marker. Setting Value to int.MinValue
            // therefore drops the attribute.
            if (value > int.MinValue)
            {
                attributes = attributes + " val=" + SpecialCharacter.Quote + value.ToString() + SpecialCharacter.Quote;
            }

            return "<a:sat" + attributes + "/>";
        }

        /// <summary>
        /// The percentage to multiply the color saturation by.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
