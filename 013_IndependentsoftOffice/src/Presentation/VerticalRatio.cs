using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies the denominator and numerator for a vertical ratio. This allows a custom timeline length to
    /// be specified independent of the horizontal one in pesels.
    /// </summary>
    public class VerticalRatio
    {
        /// <summary>
        /// Int64.MinValue marks a value as unset, so ToString leaves out that attribute; a real
        /// value of Int64.MinValue therefore cannot be written.
        /// </summary>
        private long denominator = Int64.MinValue;
        private long numerator = Int64.MinValue;

        /// <summary>
        /// Creates a new VerticalRatio class.
        /// </summary>
        public VerticalRatio()
        {
        }

        /// <summary>
        /// Creates a new VerticalRatio class with a denominator and numerator.
        /// </summary>
        /// <param name="denominator">The denominator to set</param>
        /// <param name="numerator">The numerator to set</param>
        public VerticalRatio(long denominator, long numerator)
        {
            this.denominator = denominator;
            this.numerator = numerator;
        }

        /// <summary>
        /// Attributes are read on every node until the closing p14:ratio tag, so a nested element
        /// carrying "d" or "n" would overwrite these values.
        /// </summary>
        internal VerticalRatio(InternalXmlReader b)
        {
            string x = "p14:ratio";

            while (true)
            {
                string y = b.XmlReader.GetAttribute("d");

                if (y != null && y.Length > 0)
                {
                    // Int64.Parse throws on text that is not an integer or that overflows a long;
                    // nothing here catches it.
                    denominator = Int64.Parse(y);
                }

                string z = b.XmlReader.GetAttribute("n");

                if (z != null && z.Length > 0)
                {
                    numerator = Int64.Parse(z);
                }

                if (b.XmlReader.LocalName == x && b.XmlReader.NamespaceURI == Namespace.P14 && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    b.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the VerticalRatio class as a copy of the existing one.
        /// </summary>
        /// <returns>New VerticalRatio object</returns>
        public VerticalRatio Clone()
        {
            return new VerticalRatio { denominator = denominator, numerator = numerator };
        }

        /// <summary>
        /// Returns the XML representation of the object.
        /// </summary>
        /// <returns>The XML representation</returns>
        public override string ToString()
        {
            // The numerator is written before the denominator. For example, n=1 and d=2 give
            // "<p14:ratio n="1" d="2"></p14:ratio>".
            string str = "";

            if (numerator > Int64.MinValue)
            {
                str += @" n=""" + numerator.ToString() + @"""";
            }

            if (denominator > Int64.MinValue)
            {
                str += @" d=""" + denominator.ToString() + @"""";
            }

            return "<p14:ratio" + str + "></p14:ratio>";
        }

        /// <summary>
        /// Gets or sets denominator.
        /// </summary>
        public long Denominator
        {
            get
            {
                return denominator;
            }
            set
            {
                denominator = value;
            }
        }

        /// <summary>
        /// Gets or sets numerator.
        /// </summary>
        public long Numerator
        {
            get
            {
                return numerator;
            }
            set
            {
                numerator = value;
            }
        }
    }
}
