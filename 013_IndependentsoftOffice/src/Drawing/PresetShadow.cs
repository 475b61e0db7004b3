/*
 * Holds a DrawingML preset shadow: a preset kind, a distance, a direction and one color kept in
 * the field inherited from the Color base. The internal constructor fills it from an OdfReader
 * placed on a prstShdw start tag. It reads the attributes first, then walks the child nodes until
 * the element ends. ToString writes the object back as an a:prstShdw element. Unset values are
 * marked by sentinels (null distance, direction -1, PresetShadowValue.None), which ToString checks
 * to leave attributes out; Clone copies the same state.
 */
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class PresetShadow : Color
    {
        /// <summary>
        /// Null means the dist attribute is absent, so ToString skips it and Clone leaves the
        /// copy's distance null.
        /// </summary>
        private Unit distance;
        /// <summary>
        /// -1 marks an unset direction; any value from 0 up is written as dir, so a direction of 0
        /// is kept.
        /// </summary>
        private int direction = -1;
        private PresetShadowValue presetShadow = PresetShadowValue.None;

        public PresetShadow()
        {
        }

        internal PresetShadow(OdfReader reader)
        {
            // The reader must be on the prstShdw start tag, because Parse reads the attributes
            // from the current node before it moves the reader.
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // The loop ends on the end of an element with this name, the prstShdw element
            // this object is written as, so parsing stops once its close or empty tag is reached.
            string startElementName = "prstShdw";

            // The attributes are fetched before the loop, because after the first Read
            // GetAttribute would look at a different node.
            string dirAttribute = reader.Reader.GetAttribute("dir");
            string distAttribute = reader.Reader.GetAttribute("dist");
            string shadowAttribute = reader.Reader.GetAttribute("prst");

            if (dirAttribute != null && dirAttribute.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException on non-numeric or
                // out-of-range text, and that exception ends parsing.
                direction = int.Parse(dirAttribute);
            }

            if (distAttribute != null && distAttribute.Length > 0)
            {
                distance = new Unit(distAttribute);
            }

            if (shadowAttribute != null && shadowAttribute.Length > 0)
            {
                presetShadow = StatusConverter.GetPresetShadowValue(shadowAttribute);
            }

            // Each pass checks the current node for a color child and then for the element's end.
            // When several color children appear, the last one read replaces the earlier ones. An
            // empty <a:prstShdw/> stops on the first pass, before any Read.
            while (true)
            {
                if (reader.Reader.LocalName == "hslClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new HslColor(reader);
                }
                else if (reader.Reader.LocalName == "prstClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new PresetColor(reader);
                }
                else if (reader.Reader.LocalName == "schemeClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new SchemeColor(reader);
                }
                else if (reader.Reader.LocalName == "scrgbClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new RgbColor(reader);
                }
                else if (reader.Reader.LocalName == "srgbClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new RgbHexColor(reader);
                }
                else if (reader.Reader.LocalName == "sysClr" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    color = new SystemColor(reader);
                }

                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public PresetShadow Clone()
        {
            PresetShadow presetShadow = new PresetShadow();

            // The color and the Unit go through their own Clone methods, while the int and the
            // enum are copied by assignment.
            if (color != null)
            {
                presetShadow.color = color.Clone();
            }

            presetShadow.direction = this.direction;

            if (distance != null)
            {
                presetShadow.distance = distance.Clone();
            }

            presetShadow.presetShadow = this.presetShadow;

            return presetShadow;
        }

        public override string ToString()
        {
            string value = "";

            // For example, with Value set, a Distance and a Direction of 0, the output is
            // <a:prstShdw prst="…" dist="…" dir="0"> followed by the color and </a:prstShdw>. The
            // dist value is in English Metric Units. With nothing set, the output is
            // <a:prstShdw></a:prstShdw>.
            if (presetShadow != PresetShadowValue.None)
            {
                value += " prst=\"" + StatusConverter.GetPresetShadowString(this.presetShadow) + "\"";
            }

            if (distance != null)
            {
                value += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (direction > -1)
            {
                value += " dir=\"" + direction.ToString() + "\"";
            }

            // The element always gets a separate closing tag, even when no color is held.
            string returnValue = "<a:prstShdw" + value + ">";

            if (color != null)
            {
                returnValue += color.ToString();
            }

            returnValue += "</a:prstShdw>";

            return returnValue;
        }

        /// <summary>
        /// Setting any value below 0 drops dir from ToString output.
        /// </summary>
        public int Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        public Unit Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                this.distance = value;
            }
        }

        public PresetShadowValue Value
        {
            get
            {
                return this.presetShadow;
            }
            set
            {
                this.presetShadow = value;
            }
        }
    }
}
