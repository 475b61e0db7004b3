/*
 * Holds an axis scaling block, with orientation, minimum, maximum and logarithmic base read from a
 * c:scaling element and written back as XML by ToString. The constructor marks min and max as
 * unset with double.MinValue and orientation as None. ToString omits each of these while it still
 * holds its unset value, so only values that were read or assigned appear. The log base is written
 * only when it lies between 2 and 1000, which also excludes its default of zero. Clone is a
 * field-by-field copy, since every field is a value type.
 */
using System;
using System.IO.Packaging;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
    public class Scaling
    {
        private double max;
        private double min;
        private int logBase;
        private Orientation orientation;

        public Scaling()
        {
            orientation = Orientation.None;
            // double.MinValue is the unset marker for both limits, so assigning exactly that value
            // through Minimum or Maximum makes ToString drop the element.
            min = double.MinValue;
            max = double.MinValue;
        }

        internal Scaling(XmlReader reader) : this()
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Loops until the closing c:scaling tag or a self-closing c:scaling. Numbers are
            // parsed with the invariant culture, so a val of "1.5" reads the same under any system
            // locale.
            while (!(reader.LocalName == "scaling" && reader.NamespaceURI == Namespace.Chart && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.LocalName == "orientation" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    // An empty or missing val attribute leaves the earlier value in place rather
                    // than resetting it.
                    if (val != null && val.Length > 0)
                    {
                        orientation = StringHelper.GetOrientation(val);
                    }
                }
                else if (reader.LocalName == "max" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Double.Parse throws on text that is not a number, which aborts the whole
                        // parse.
                        max = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.LocalName == "min" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        min = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.LocalName == "logBase" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Parsed as float and then truncated toward zero, so a val of "2.9"
                        // becomes 2 and "10" stays 10.
                        logBase = (int)float.Parse(val, CultureInfo.InvariantCulture);
                    }   
                }

                reader.Read();
            }
        }

        public Scaling Clone()
        {
            return new Scaling() { max = max, min = min, orientation = orientation, logBase = logBase };
        }       

        public override string ToString()
        {
            // Child elements are written in the order logBase, orientation, max, min.
            string str = "<c:scaling>";

            // Example: the default 0 and a base of 1 are skipped, 10 is written, and 1001 is
            // skipped.
            if (logBase > 1 && logBase < 1001)
            {
                str += "<c:logBase val=\"" + logBase.ToString() + "\"/>";
            }

            if (orientation != Orientation.None)
            {
                str += "<c:orientation val=\"" + StringHelper.GetString(orientation) + "\"/>";
            }

            // A limit is written only once it has been moved off the double.MinValue marker,
            // whether by parsing or through the property.
            if (max > double.MinValue)
            {
                str += "<c:max val=\"" + max.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if (min > double.MinValue)
            {
                str += "<c:min val=\"" + min.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            str += "</c:scaling>";
            return str;
        }

        public Orientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                this.orientation = value;
            }
        }

        public double Minimum
        {
            get
            {
                return min;
            }
            set
            {
                this.min = value;
            }
        }

        public double Maximum
        {
            get
            {
                return max;
            }
            set
            {
                this.max = value;
            }
        }

        public int LogarithmicBase
        {
            get
            {
                return logBase;
            }
            set
            {
                this.logBase = value;
            }
        }
    }
}
