/*
 * Models a draw:hatch fill definition. The internal constructor reads its attributes from an XML
 * reader positioned on the element, and public properties expose them for editing. ToString writes
 * them back as a self-closing draw:hatch element. Each field starts at a sentinel value
 * (HatchStyle.None, null, or int.MinValue) that marks the attribute as absent, and ToString leaves
 * out any attribute still holding its sentinel.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Hatch
    {
        private HatchStyle style = HatchStyle.None;
        private string name;
        private string displayName;
        private string color;
        private Size distance;
        /// <summary>
        /// int.MinValue means no rotation was given. ToString writes draw:rotation only when the
        /// value is greater than this.
        /// </summary>
        private int angle = int.MinValue;

        public Hatch()
        { 
        }

        internal Hatch(XmlReaderManager readerManager)
        {
            ParseElement(readerManager);
        }

        /// <summary>
        /// Expects the reader to be on the hatch start element, because the attribute reads below
        /// look at the current node.
        /// </summary>
        private void ParseElement(XmlReaderManager readerManager)
        {
            Name = readerManager.Reader.GetAttribute("name", OdfConstants.DrawingNamespace);
            displayName = readerManager.Reader.GetAttribute("display-name", OdfConstants.DrawingNamespace);

            string styleString = readerManager.Reader.GetAttribute("style", OdfConstants.DrawingNamespace);
            string colorString = readerManager.Reader.GetAttribute("color", OdfConstants.DrawingNamespace);
            string distanceString = readerManager.Reader.GetAttribute("distance", OdfConstants.DrawingNamespace);
            string angleString = readerManager.Reader.GetAttribute("rotation", OdfConstants.DrawingNamespace);
           
            // A missing or empty attribute leaves the field at its sentinel, so the attribute is
            // also missing from ToString output.
            if (styleString != null && styleString.Length > 0)
            {
                style = Util.EnumConverter.ParseHatchStyle(styleString);
            }

            if (colorString != null && colorString.Length > 0)
            {
                color = colorString;
            }

            if (distanceString != null && distanceString.Length > 0)
            {
                distance = new Size(distanceString);
            }

            if (angleString != null && angleString.Length > 0)
            {
                angle = Util.ParseHelper.ParseInt(angleString);
            }

            // Advances the reader until it reaches the hatch end tag, or stays on a self-closing
            // hatch start tag, so the caller can go on from the end of this element. A
            // self-closing element breaks at once without reading further.
            while (true)
            {
                if (readerManager.Reader.LocalName == "hatch" && readerManager.Reader.NamespaceURI == OdfConstants.DrawingNamespace && (readerManager.Reader.NodeType == XmlNodeType.EndElement || readerManager.Reader.IsEmptyElement))
                {
                    break;
                }

                readerManager.Reader.Read();
            }
        }

        public Hatch Clone()
        {
            Hatch copy = new Hatch();
            copy.name = this.name;
            copy.displayName = this.displayName;
            copy.style = this.style;
            copy.color = this.color;

            // A null distance stays null in the copy.
            if (this.distance != null)
            {
                // The copy gets its own Size from Clone instead of sharing this instance's
                // reference.
                copy.distance = this.distance.Clone();
            }

            copy.angle = this.angle;

            return copy;
        }

        public override string ToString()
        {
            // For example, with only the angle set to 450, the result is <draw:hatch
            // draw:rotation="450"/>.
            string str = "";

            if (name != null)
            {
                str += " draw:name=\"" + Util.ParseHelper.EscapeString(name) + "\"";
            }

            if (displayName != null)
            {
                str += " draw:display-name=\"" + Util.ParseHelper.EscapeString(displayName) + "\"";
            }

            // HatchStyle.None is the sentinel for no style, so that value is never written.
            if (style != HatchStyle.None)
            {
                str += " draw:style=\"" + Util.EnumConverter.ConvertHatchStyle(style) + "\"";
            }

            if (color != null)
            {
                str += " draw:color=\"" + Util.ParseHelper.EscapeString(color) + "\"";
            }

            if (distance != null)
            {
                str += " draw:distance=\"" + distance.ToString() + "\"";
            }

            if (angle > int.MinValue)
            {
                str += " draw:rotation=\"" + angle.ToString() + "\"";
            }

            return "<draw:hatch" + str + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public HatchStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        public Size Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        /// <summary>
        /// Read from and written to the draw:rotation attribute. int.MinValue means unset.
        /// </summary>
        public int Angle
        {
            get { return angle; }
            set { angle = value; }
        }
    }
}
