/*
 * Models the per-point overrides of a chart series as a c:dPt element in the DrawingML chart
 * namespace. Parsing walks a shared InternalXmlReader until the dPt element ends, ToString writes
 * the state back in a fixed order, and Clone copies it along with clones of its child objects.
 * Optional booleans are nullable, optional integers use -1 as an unset marker, and optional child
 * objects stay null until read or set.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class DataPoint
    {
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Null until read or set; ToString writes it only when non-null, with an explicit val.
        /// </summary>
        private bool? bubble3D;
        /// <summary>
        /// -1 marks both explosion and index as unset; ToString writes either one only when it is
        /// greater than -1.
        /// </summary>
        private int explosion = -1;
        private int index = -1;
        private bool? invertIfNegative;
        /// <summary>
        /// Marker and picture options stay null until read or set, and are written and cloned only
        /// when present.
        /// </summary>
        private Marker marker;
        private PictureOptions pictureOptions;
        /// <summary>
        /// Never null: created here and only replaced by a parsed instance, with no setter, so
        /// Clone and ToString use it without a check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public DataPoint()
        {

        }

        /// <summary>
        /// Reads from the reader's current node and leaves it on the dPt end tag, or on the dPt
        /// element itself if that element is self-closing.
        /// </summary>
        internal DataPoint(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "dPt";

            while (true)
            {
                if (reader.XmlReader.LocalName == "bubble3D" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // An absent or empty val means true, so <c:bubble3D/> sets the flag;
                    // invertIfNegative follows the same rule.
                    if (val != null && val.Length > 0)
                    {
                        bubble3D = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        bubble3D = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "explosion" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // An absent or empty val leaves explosion at -1, so nothing is written for it
                    // later.
                    if (val != null && val.Length > 0)
                    {
                        explosion = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // int.Parse throws FormatException on non-numeric text and
                        // OverflowException on values outside the int range. A val of "0" gives
                        // index 0, which ToString does write, since 0 is greater than -1.
                        index = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "invertIfNegative" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        invertIfNegative = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        invertIfNegative = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    marker = new Marker(reader);
                }
                else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    pictureOptions = new PictureOptions(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Stops only on the dPt end tag in the chart namespace or on a self-closing dPt.
                // Marker, PictureOptions and the other nested objects share this reader, so the
                // loop resumes wherever they leave it.
                if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value fields are copied directly; each owned child object is cloned, and null children
        /// stay null in the copy.
        /// </summary>
        public DataPoint Clone()
        {
            DataPoint clone = new DataPoint();
            clone.bubble3D = bubble3D;
            clone.explosion = explosion;
            clone.index = index;
            clone.invertIfNegative = invertIfNegative;

            if(marker != null)
            {
                clone.marker = marker.Clone();
            }

            if (pictureOptions != null)
            {
                clone.pictureOptions = pictureOptions.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Builds the dPt markup by string concatenation in a fixed order, whatever order the
        /// elements were read in.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:dPt>";

            // Example: Index = 3 and Explosion = 25 give <c:idx val="3" /> and, further on,
            // <c:explosion val="25" />; a negative value in either is left out.
            if (index > -1)
            {
                xml += "<c:idx val=\"" + index.ToString() + "\" />";
            }

            if (invertIfNegative != null)
            {
                xml += (invertIfNegative.Value) ? "<c:invertIfNegative val=\"1\"/>" : "<c:invertIfNegative val=\"0\"/>";
            }

            if (marker != null)
            {
                xml += marker.ToString();
            }

            if (bubble3D != null)
            {
                xml += (bubble3D.Value) ? "<c:bubble3D val=\"1\"/>" : "<c:bubble3D val=\"0\"/>";
            }

            if (explosion > -1)
            {
                xml += "<c:explosion val=\"" + explosion.ToString() + "\" />";
            }

            string shapeProperties = this.shapeProperties.ToString();

            // Shape properties are written only when their IsEmpty test finds content, so the
            // default instance adds nothing.
            if (!Charts.ChartShapeProperties.IsEmpty(shapeProperties))
            {
                xml += shapeProperties;
            }

            if (pictureOptions != null)
            {
                xml += pictureOptions.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:dPt>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Reads unset as false. Setting any value, false included, makes ToString write the
        /// element with an explicit val.
        /// </summary>
        public bool Bubble3D
        {
            get
            {
                if(bubble3D != null)
                {
                    return bubble3D.Value;
                }

                return false;
            }
            set
            {
                bubble3D = value;
            }
        }

        /// <summary>
        /// Any value below 0 keeps the explosion element out of the output; -1 is the value left
        /// when none was read.
        /// </summary>
        public int Explosion
        {
            get
            {
                return explosion;
            }
            set
            {
                explosion = value;
            }
        }

        /// <summary>
        /// Set this to -1 or less to leave idx out of the output.
        /// </summary>
        public int Index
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

        public bool InvertIfNegative
        {
            get
            {
                if (invertIfNegative != null)
                {
                    return invertIfNegative.Value;
                }

                return false;
            }
            set
            {
                invertIfNegative = value;
            }
        }

        public Marker Marker
        {
            get
            {
                return marker;
            }
            set
            {
                marker = value;
            }
        }

        public PictureOptions PictureOptions
        {
            get
            {
                return pictureOptions;
            }
            set
            {
                pictureOptions = value;
            }
        }

        /// <summary>
        /// No setter: the returned object is edited in place, and its state appears in the next
        /// ToString and Clone.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }
    }
}
