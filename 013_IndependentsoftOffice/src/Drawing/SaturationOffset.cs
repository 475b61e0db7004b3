using Independentsoft.Office.Odf;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a saturation offset to be added to the saturation value in a color palette.
    /// </summary>
    public class SaturationOffset : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "not set"; negative offsets are still stored and written out.
        /// </summary>
        private int value = int.MinValue;

        /// <summary>
        /// Creates a new SaturationOffset instance. 
        /// </summary>
        public SaturationOffset() : base()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the satOff start tag so that val can be read
        /// before the reader moves.
        /// </summary>
        internal SaturationOffset(ReaderWriter reader)
        {
            Parse(reader);
        }

        private void Parse(ReaderWriter reader)
        {
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";
            string localName    = "satOff";

            string valValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_val);

            if (valValue != null && valValue.Length > 0)
            {
                // Throws for non-integer text. A missing or empty val keeps the not-set marker.
                value = int.Parse(valValue);
            }
            
            while (true)
            {
                // Stops on the satOff end tag, or at once when the element is self-closing.
                // Anything in between is skipped.
                if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the SaturationOffset instance. 
        /// </summary>
        /// <returns>A deep copy of the SaturationOffset instance.</returns>
        public SaturationOffset Clone()
        {
            return new SaturationOffset() { value = this.value };
        }

        /// <summary>
        /// Lets ColorTransform callers copy the transform without knowing its concrete type.
        /// </summary>
        internal override ColorTransform CreateClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the saturation offset.
        /// </summary>
        /// <returns>A string that represents the saturation offset.</returns>
        public override string ToString()
        {
            string attributes = "";

            // Leaves out val only for the int.MinValue marker, so an offset of exactly
            // int.MinValue cannot be written.
            if (value > int.MinValue)
            {
                attributes = attributes + " val=" + SpecialCharacter.Quote + value.ToString() + SpecialCharacter.Quote;
            }

            return "<a:satOff" + attributes + "/>";
        }

        /// <summary>
        /// The saturation offset value.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
	}
}
