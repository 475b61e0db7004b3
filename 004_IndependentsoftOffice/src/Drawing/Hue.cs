using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the assignment of the Hue attribute.
    /// </summary>
    public class Hue : ColorTransform
    {
        /// <summary>
        /// Int32.MinValue means unset. Any other int, including negatives, is written as val, so
        /// Int32.MinValue itself can never be written.
        /// </summary>
        private int val = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the Hue class.
        /// </summary>
        public Hue()
        {

        }

        internal Hue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the hue start element. A missing or empty val keeps the unset
        /// marker, and non-numeric text makes Int32.Parse throw.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "hue";
            string val = reader.XmlReader.GetAttribute("val");

            if (val != null && val.Length > 0)
            {
                this.val = Int32.Parse(val);
            }

            // This stops on the closing hue tag or on a self-closing hue. It leaves the reader
            // there so the calling loop can continue from the next node.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this Hue object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public Hue Clone()
        {
            Hue clone = new Hue();
            clone.val = val;

            return clone;
        }

        internal override Drawing.ColorTransform CloneColorTransform()
        {
            return Clone();
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            string attributes = "";

            if (val > Int32.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            // When val is unset, the output is the bare <a:hue/>.
            return  "<a:hue" + attributes + "/>";
        }


        /// <summary>
        /// Specifies the assignment of the Hue attribute.
        /// </summary>

        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
