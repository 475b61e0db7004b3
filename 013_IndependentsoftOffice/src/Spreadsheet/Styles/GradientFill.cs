/*
 * Models a gradientFill element: five numeric attributes (bottom, degree, left, right, top), a
 * gradient type and an ordered list of stops. Parsing takes the attributes from the start tag,
 * then walks forward collecting each stop child in document order until the gradientFill end tag
 * or an empty gradientFill tag. ToString rebuilds the element from the fields and leaves out any
 * attribute still at its unset marker. Clone copies the scalars and deep-copies every stop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class GradientFill
    {
        private IList<GradientStop> stops = new List<GradientStop>();
        /// <summary>
        /// -1 marks each of these five values as unset; ToString writes a value only when it is
        /// above -1, so 0 is written and any value at or below -1 is dropped.
        /// </summary>
        private double bottom = -1;
        private double degree = -1;
        private double left = -1;
        private double right = -1;
        private double top = -1;
        /// <summary>
        /// None marks the type as unset and keeps it out of the output.
        /// </summary>
        private GradientType type = GradientType.None;

        public GradientFill(){}

        internal GradientFill(OoxmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(OoxmlReader reader)
        {
            string endElementName = "gradientFill"; 

            // All attributes are read while the reader still sits on the start tag; once the loop
            // advances, GetAttribute would look at other nodes.
            string bottomAttribute = reader.XmlReader.GetAttribute("bottom");
            string degreeAttribute = reader.XmlReader.GetAttribute("degree");
            string leftAttribute = reader.XmlReader.GetAttribute("left");
            string rightAttribute = reader.XmlReader.GetAttribute("right");
            string topAttribute = reader.XmlReader.GetAttribute("top");
            string typeAttribute = reader.XmlReader.GetAttribute("type");
            
            if (bottomAttribute != null && bottomAttribute.Length > 0)
            {
                // Invariant culture means "0.5" parses to 0.5 whatever the machine locale; text
                // that is not a number makes Double.Parse throw.
                bottom = Double.Parse(bottomAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (degreeAttribute != null && degreeAttribute.Length > 0)
            {
                degree = Double.Parse(degreeAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (leftAttribute != null && leftAttribute.Length > 0)
            {
                left = Double.Parse(leftAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (rightAttribute != null && rightAttribute.Length > 0)
            {
                right = Double.Parse(rightAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (topAttribute != null && topAttribute.Length > 0)
            {
                top = Double.Parse(topAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                type = Util.ParseGradientType(typeAttribute);
            }
            
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stop" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    // Stops are appended, so the list keeps the markup order, and stops with equal
                    // positions are kept as separate entries.
                    GradientStop gradientStop = new GradientStop(reader);
                    stops.Add(gradientStop);
                }

                if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml) || (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElementName  && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml))
                {
                    break;
                }

                reader.XmlReader.Read();
            }          
        }

        /// <summary>
        /// The copy gets new GradientStop objects, so editing its Stops list or a stop in it leaves
        /// this instance unchanged.
        /// </summary>
        public GradientFill Clone()
        {
            GradientFill gradientFill = new GradientFill();

            foreach (GradientStop gradientStop in stops)
            {
                gradientFill.stops.Add(gradientStop.Clone());
            }

            gradientFill.bottom = bottom;
            gradientFill.degree = degree;
            gradientFill.left = left;
            gradientFill.right = right;
            gradientFill.top = top;
            gradientFill.type = type;

            return gradientFill; 
        }

        public override string ToString()
        {
            // Example: degree 90 with two stops and all other fields unset gives <gradientFill
            // degree="90">, then both stop elements, then </gradientFill>.
            string s = "<gradientFill";

            if (bottom > -1)
            {
                s += " bottom=\"" + bottom.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (degree > -1)
            {
                s += " degree=\"" + degree.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (left > -1)
            {
                s += " left=\"" + left.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (right > -1)
            {
                s += " right=\"" + right.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (top > -1)
            {
                s += " top=\"" + top.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (type != GradientType.None)
            {
                s += " type=\"" + Util.ToGradientTypeString(type) + "\"";
            }
            
            // The start tag is closed with a separate end tag even when there are no stops.
            s += ">";

            foreach (GradientStop gradientStop in stops)
            {
                s += gradientStop.ToString();
            }

            s += "</gradientFill>";
            return s;
        }

        /// <summary>
        /// Only a getter is offered; stops are added or removed through the returned list, which is
        /// this instance's own list.
        /// </summary>
        public IList<GradientStop> Stops
        {
            get { return stops; }
        }

        public double Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public double Degree
        {
            get { return degree; }
            set { degree = value; }
        }

        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        public double Right
        {
            get { return right; }
            set { right = value; }
        }

        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        public GradientType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
