/*
 * Models one stop of a gradient: a position, plus a color read from a color child element. Parsing
 * takes the position attribute, then hands each color child to DataBarColor until it reaches the
 * stop end tag or an empty stop tag. ToString writes the stop with its color nested inside.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class GradientStop
    {
        private DataBarColor color;
        /// <summary>
        /// -1 marks no position; ToString writes it only when above -1, so a position of 0 is
        /// written.
        /// </summary>
        private double position = -1;

        public GradientStop(){}

        internal GradientStop(OoxmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(OoxmlReader reader)
        {
            string endElementName = "stop";

            string positionAttribute = reader.XmlReader.GetAttribute("position");

            if (positionAttribute != null && positionAttribute.Length > 0)
            {
                position = Double.Parse(positionAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }                 

            while (true)
            {  
                // A second color child replaces the first.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml)
                {
                    color = new DataBarColor(reader);
                }

                if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml) || (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElementName  && reader.XmlReader.NamespaceURI == OoxmlNamespace.spreadsheetml))
                {
                    break;
                }

                reader.XmlReader.Read();
            }              
        }

        public GradientStop Clone()
        {
            GradientStop gradientStop = new GradientStop();

            // A null color stays null in the copy; otherwise the copy gets its own color from
            // Clone.
            if (color != null)
            {
                gradientStop.color = color.Clone();
            }

            gradientStop.position = position;

            return gradientStop; 
        }

        public override string ToString()
        {
            string s = "<stop";

            if (position > -1)
            {
                s += " position=\""+position.ToString(System.Globalization.CultureInfo.InvariantCulture)+"\"";
            }
          
            // Even with no color the stop gets an open and a close tag, as <stop
            // position="0"></stop> for position 0.
            s += ">";

            if (color != null)
            {
                s += color.ToString();
            }
          
            s += "</stop>";

            return s;
        }

        public DataBarColor Color
        {
            get { return color; }
            set { color = value; }
        }

        public double Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
