/*
 * Holds one diagram shape adjustment: an index and a numeric value, read from the idx and val
 * attributes of an adj element and written back as a self-closing dgm:adj element. Both fields
 * start unset, and ToString leaves out any attribute still at its unset value, so re-serializing a
 * parsed element writes only the attributes that were read.
 */
using System;
using System.Globalization;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class ShapeAdjust
	{
		private long index;
		/// <summary>
		/// double.MinValue marks the value as unset, and ToString checks against it to decide
		/// whether to write val.
		/// </summary>
		private double value = double.MinValue;

        public ShapeAdjust()
        {
        }

		internal ShapeAdjust(OpenXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(OpenXmlReader reader)
        {
            string element = "adj";

            string idValue = reader.Reader.GetAttribute("idx");
            string valueValue = reader.Reader.GetAttribute("val");

            if (idValue != null && idValue.Length > 0)
            {
                index = Int64.Parse(idValue);
            }

            if (valueValue != null && valueValue.Length > 0)
            {
                // The invariant culture makes a value such as 0.5 parse the same way whatever the
                // machine's locale.
                value = Double.Parse(valueValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Advances until the reader is on the closing adj tag in the DGM14 namespace, or on
            // adj itself when it is empty, so the caller continues past this element.
            while (!((reader.Reader.LocalName == element && reader.Reader.NamespaceURI == Namespace.DGM14) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                reader.Reader.Read();
            }
        }

		public ShapeAdjust Clone()
		{
                return new ShapeAdjust() {index = index, value = value };
		}

		public override string ToString()
		{
			string xml = "";

			// An index of 0 or below is not written, so idx 2 with val 0.5 gives <dgm:adj idx="2"
			// val="0.5" />, and both fields unset give <dgm:adj />.
			if (index > 0)
			{
                xml += " idx=\"" + index.ToString() + "\"";
			}

			if (value > Double.MinValue)
			{
				xml += " val=\"" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

            return "<dgm:adj" + xml + " />";
		}

        public long Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
	}
}
