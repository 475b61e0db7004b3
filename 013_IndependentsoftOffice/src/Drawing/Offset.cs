using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a shape offset.
    /// </summary>
	public class Offset
	{
        private Unit x;
        private Unit y;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Offset()
		{
		}

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="x">Offset x in English metric units.</param>
        /// <param name="y">Offset y in English metric units.</param>
        public Offset(Unit x, Unit y)
		{
			this.x = x;
			this.y = y;
		}

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="x">Offset x in EMU (English Metric Units).</param>
        /// <param name="y">Offset y in EMU (English Metric Units).</param>
        public Offset(long x, long y)
		{
            // The long values are taken as EMU directly, so 914400 gives an x of 914400 EMU with
            // no scaling.
            this.x = new Unit((double)x, UnitType.EnglishMetricUnit);
            this.y = new Unit((double)y, UnitType.EnglishMetricUnit);
		}

		internal Offset(DrawingReader reader)
		{
			ParseXml(reader);
		}

		private void ParseXml(DrawingReader reader)
		{
			string startTag = "off";

			string xText = reader.XmlReader.GetAttribute("x");
			string yText = reader.XmlReader.GetAttribute("y");

			// A missing or empty attribute leaves the coordinate null, which ToString then omits.
			if (xText != null && xText.Length > 0)
			{
				this.x = new Unit(xText);
			}

            if (yText != null && yText.Length > 0)
            {
                this.y = new Unit(yText);
            }

			// Advances until the reader sits on the closing off tag, or on off itself when it is
			// self-closing, so the caller resumes after this element.
			while(!(reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Namespaces.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                reader.XmlReader.Read();
			}
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        public Offset Clone()
        {
            // Coordinates left null stay null in the copy rather than becoming zero.
            Offset offset = new Offset();

            if(this.x != null)
            {
                offset.x = this.x.Clone();
            }

            if(this.y != null)
            {
                offset.y = this.y.Clone();
            }

            return offset;
        }


        /// <summary>
        /// Specifies the string representation.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            string result = "";

            if (this.x != null)
            {
                // Written in EMU whatever unit the value was set in, so a round trip may change
                // the stored unit.
                result = result + " x=\"" + (this.x.ToEnglishMetricUnit()).ToString() + "\"";
            }

            if (this.y != null)
            {
                result = result + " y=\"" + (this.y.ToEnglishMetricUnit()).ToString() + "\"";
            }

            // With both coordinates null this yields an off element with no attributes.
            return "<a:off" + result + " />";
        }

		/// <summary>
		/// Offset x. Null means no value.
		/// </summary>
		public Unit X
		{
			get
			{ 
				return x;
			}
			set
			{ 
				this.x = value;
			}
		}

		/// <summary>
		/// Offset y. Null means no value.
		/// </summary>
		public Unit Y
		{
			get
			{ 
				return y;
			}
			set
			{ 
				this.y = value;
			}
		}
	}
}
