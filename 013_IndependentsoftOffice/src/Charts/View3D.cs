/*
 * Holds a chart's 3-D view settings (X and Y rotation, height and depth percent, perspective and
 * right-angle axes), read from a c:view3D element and written back as markup. Each integer field
 * starts at int.MinValue to mean not set, and ToString writes a value only when it lies inside a
 * fixed range, so unset and out-of-range values are both left out. Parsing, the properties and
 * Clone store values without checking them; filtering happens only when the XML is produced.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class View3D
	{
        private bool rightAngleAxes;
        /// <summary>
        /// int.MinValue is below every range tested in ToString, so a field that is never assigned
        /// produces no child element.
        /// </summary>
        private int depthPercent = int.MinValue;
        private int heightPercent = int.MinValue;
        private int perspective = int.MinValue;
        private int xRotation = int.MinValue;
        private int yRotation = int.MinValue;		

		public View3D()
		{

		}

        internal View3D(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            // The loop ends once the reader stands on a view3D node, which leaves the reader on
            // the view3D end tag when parsing began inside the element.
            while (!(reader.LocalName == "view3D" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart"))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.LocalName == "depthPercent" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            // A missing or empty val leaves the field at its current value; a
                            // non-numeric val makes int.Parse throw FormatException, and one
                            // beyond the int range throws OverflowException.
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                // The parsed number is stored even when it is out of range; for
                                // example a depthPercent of 5000 is kept here but dropped by
                                // ToString.
                                depthPercent = int.Parse(val);
                            }
                        }
                        else if (reader.LocalName == "hPercent" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                heightPercent = int.Parse(val);
                            }
                        }
                        else if (reader.LocalName == "perspective" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                perspective = int.Parse(val);
                            }
                        }
                        else if (reader.LocalName == "rAngAx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                rightAngleAxes = Utils.ParseBoolean(val);
                            }
                        }
                        else if (reader.LocalName == "rotX" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                xRotation = int.Parse(val);
                            }
                        }
                        else if (reader.LocalName == "rotY" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                        {
                            string val = reader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                yRotation = int.Parse(val);
                            }
                        }
                    }
                }

                if ((reader.LocalName == "view3D" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// All six fields are value types, so plain assignment gives an independent copy, including
        /// the int.MinValue markers for unset values.
        /// </summary>
        public View3D Clone()
        {
            View3D view3D = new View3D();
            view3D.depthPercent = depthPercent;
           
            view3D.heightPercent = heightPercent;
            view3D.perspective = perspective;
            view3D.rightAngleAxes = rightAngleAxes;
            view3D.xRotation = xRotation;
            view3D.yRotation = yRotation;

            return view3D;
        }

        public override string ToString()
        {
            // Children are written in a fixed order (rotX, hPercent, rotY, depthPercent, rAngAx,
            // perspective), regardless of the order in which values were parsed or set.
            string str = "<c:view3D>";

            // The tests use exclusive bounds, so the written ranges are rotX -90 to 90, hPercent 5
            // to 500, rotY 0 to 360, depthPercent 20 to 2000 and perspective 0 to 100. For
            // example, an xRotation of 15 gives <c:rotX val="15"/>, while 120 or the unset
            // int.MinValue writes nothing.
            if (xRotation > -91 && xRotation < 91)
            {
                str += "<c:rotX val=\"" + xRotation.ToString() + "\"/>";
            }

            if (heightPercent > 4 && heightPercent < 501)
            {
                str += "<c:hPercent val=\"" + heightPercent.ToString() + "\"/>";
            }

            if (yRotation > -1 && yRotation < 361)
            {
                str += "<c:rotY val=\"" + yRotation.ToString() + "\"/>";
            }

            if (depthPercent > 19 && depthPercent < 2001)
            {
                str += "<c:depthPercent val=\"" + depthPercent.ToString() + "\"/>";
            }

            // Only true is written; false and never-set both leave out rAngAx, so the output
            // cannot tell the two apart.
            if (rightAngleAxes)
            {
                str += "<c:rAngAx val=\"1\"/>";
            }     

            if (perspective > -1 && perspective < 101)
            {
                str += "<c:perspective val=\"" + perspective.ToString() + "\"/>";
            }


            str += "</c:view3D>";

            return str;
        }

        /// <summary>
        /// Setters accept any integer; a value outside the ranges used in ToString is kept and
        /// returned by the getter but is not written.
        /// </summary>
        public int DepthPercent
        {
            get { return depthPercent; }
            set { depthPercent = value; }
        }

        public int HeightPercent
        {
            get { return heightPercent; }
            set { heightPercent = value; }
        }

        public int Perspective
        {
            get { return perspective; }
            set { perspective = value; }
        }

        public bool RightAngleAxes
        {
            get { return rightAngleAxes; }
            set { rightAngleAxes = value; }
        }

        public int XRotation
        {
            get { return xRotation; }
            set { xRotation = value; }
        }

        public int YRotation
        {
            get { return yRotation; }
            set { yRotation = value; }
        }
	}
}
