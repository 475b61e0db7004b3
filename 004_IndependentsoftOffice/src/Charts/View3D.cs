/*
 * Holds the 3D view settings of a chart, read from a view3D element and written back as XML.
 * Integer settings start at Int32.MinValue and rightAngleAxes at null to mean "not set". Parse
 * stores whatever integers the XML holds without checking them. ToString writes each integer only
 * when it falls inside a fixed range, so unset and out-of-range values are both left out. Clone
 * copies every field and deep-copies the extension list.
 */
using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
   /// <summary>
    /// Represents 3D settings of a chart.
    /// </summary>
    public class View3D
    {
        /// <summary>
        /// Int32.MinValue lies below every range ToString checks, so an unset value is never
        /// written.
        /// </summary>
        private int depthPercent = Int32.MinValue;
        private int heightPercent = Int32.MinValue;
        private int perspective = Int32.MinValue;
        /// <summary>
        /// null writes no rAngAx, while true and false write val 1 and 0. The RightAngleAxes getter
        /// reports null as false.
        /// </summary>
        private bool? rightAngleAxes = null;
        private int xRotation = Int32.MinValue;
        private int yRotation = Int32.MinValue;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;

        public View3D()
        {

        }

        internal View3D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks nodes until the closing view3D tag or a self-closing view3D. Each known child in
        /// the chart namespace fills one field from its val attribute, and a missing or empty
        /// attribute keeps the default.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "view3D";

            while (true)
            {
                if (reader.XmlReader.LocalName == "depthPercent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string depthPercentAsString = reader.XmlReader.GetAttribute("val");

                    if (depthPercentAsString != null && depthPercentAsString.Length > 0)
                    {
                        // Int32.Parse throws FormatException on text such as "12.5" and
                        // OverflowException outside the int range. Nothing here catches either, so
                        // construction ends with that exception.
                        depthPercent = Int32.Parse(depthPercentAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "hPercent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string heightPercentAsString = reader.XmlReader.GetAttribute("val");

                    if (heightPercentAsString != null && heightPercentAsString.Length > 0)
                    {
                        heightPercent = Int32.Parse(heightPercentAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "perspective" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string perspectiveAsString = reader.XmlReader.GetAttribute("val");

                    if (perspectiveAsString != null && perspectiveAsString.Length > 0)
                    {
                        perspective = Int32.Parse(perspectiveAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "rAngAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string rightAngleAxesAsString = reader.XmlReader.GetAttribute("val");

                    // An rAngAx element without a usable val attribute counts as true; only an
                    // explicit value goes through ParseBoolean.
                    rightAngleAxes = true;

                    if (rightAngleAxesAsString != null && rightAngleAxesAsString.Length > 0)
                    {
                        rightAngleAxes = ChartsEnumUtil.ParseBoolean(rightAngleAxesAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "rotX" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string xRotationAsString = reader.XmlReader.GetAttribute("val");

                    if (xRotationAsString != null && xRotationAsString.Length > 0)
                    {
                        xRotation = Int32.Parse(xRotationAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "rotY" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string yRotationAsString = reader.XmlReader.GetAttribute("val");

                    if (yRotationAsString != null && yRotationAsString.Length > 0)
                    {
                        yRotation = Int32.Parse(yRotationAsString);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }                

                // Tested after the dispatch, so a self-closing <c:view3D/> ends the loop on its
                // first pass with every field at its default.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates copy of object.
        /// </summary>
        public View3D Clone()
        {
            // Every field except the extension list is an int or a nullable bool, so plain
            // assignment copies it. The extension list is copied through its own Clone.
            View3D copy = new View3D();

            copy.depthPercent = depthPercent;
            copy.heightPercent = heightPercent;
            copy.perspective = perspective;
            copy.rightAngleAxes = rightAngleAxes;
            copy.xRotation = xRotation;
            copy.yRotation = yRotation;

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Returns XML representation of View3D object.
        /// </summary>
        public override string ToString()
        {
            // Elements are written in the order rotX, hPercent, rotY, depthPercent, rAngAx,
            // perspective, extLst, which is the sequence the chart schema gives for view3D.
            string chartXml = "<c:view3D>";

            // Both bounds are exclusive, which gives -90 to 90 inclusive. For example, an
            // XRotation of 90 is written, while 91 and the Int32.MinValue default are dropped
            // without any error.
            if (xRotation > -91 && xRotation < 91)
            {
                chartXml = chartXml + "<c:rotX val=\"" + xRotation.ToString() + "\" />";
            }

            // Accepts 5 to 500 inclusive: a HeightPercent of 4 is omitted, and 5 is written.
            if (heightPercent > 4 && heightPercent < 501)
            {
                chartXml = chartXml + "<c:hPercent val=\"" + heightPercent.ToString() + "\" />";
            }

            // Accepts 0 to 360 inclusive, so a YRotation of -1 or 361 is left out.
            if (yRotation > -1 && yRotation < 361)
            {
                chartXml = chartXml + "<c:rotY val=\"" + yRotation.ToString() + "\" />";
            }

            // Accepts 20 to 2000 inclusive, so a DepthPercent of 19 is left out.
            if (depthPercent > 19 && depthPercent < 2001)
            {
                chartXml = chartXml + "<c:depthPercent val=\"" + depthPercent.ToString() + "\" />";
            }

            if (rightAngleAxes.HasValue)
            {
                chartXml += rightAngleAxes.Value ? "<c:rAngAx val=\"1\" />" : "<c:rAngAx val=\"0\" />";
            }

            // Accepts 0 to 100 inclusive.
            if (perspective > -1 && perspective < 101)
            {
                chartXml = chartXml + "<c:perspective val=\"" + perspective.ToString() + "\" />";
            }

            if(extensionList != null)
            {
                chartXml += extensionList.ToXml("c:extLst");
            }

            chartXml += "</c:view3D>";

            return chartXml;
        }

        /// <summary>
        /// Gets or sets extension list.
        /// </summary>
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
        /// Gets or sets a percentage of the base of the 3D chart. Values must be between 20 (percent) and 2000 inclusive.
        /// </summary>
        public int DepthPercent
        {
            // Returns the stored value as is: Int32.MinValue when unset, or an out-of-range number
            // that ToString will skip. The other integer properties behave the same way.
            get
            {
                return depthPercent;
            }
            set
            {
                depthPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets a percentage of the height of the 3D chart, compared to the width of the base. 
        /// Values must be between 5 (percent) and 500 inclusive.
        /// </summary>
        public int HeightPercent
        {
            get
            {
                return heightPercent;
            }
            set
            {
                heightPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle of the world coordinate system. Values must be between 0 and 100 inclusive.
        /// </summary>
        public int Perspective
        {
            get
            {
                return perspective;
            }
            set
            {
                perspective = value;
            }
        }

        /// <summary>
        /// Gets or sets if the axes are at right angles.
        /// </summary>
        public bool RightAngleAxes
        {
            get
            {
                // Returns false when unset. A stored false still makes ToString write rAngAx val
                // 0.
                if(rightAngleAxes.HasValue)
                {
                    return rightAngleAxes.Value;
                }

                return false;
            }
            set
            {
                rightAngleAxes = value;
            }
        }

        /// <summary>
        /// Gets or sets rotation angle of the x axis in degrees. Values must be between -90 and 90 inclusive.
        /// </summary>
        public int XRotation
        {
            get
            {
                return xRotation;
            }
            set
            {
                xRotation = value;
            }
        }

        /// <summary>
        /// Gets or sets rotation angle of the y axis in degrees. Values must be between 0 and 360 inclusive.
        /// </summary>
        public int YRotation
        {
            get
            {
                return yRotation;
            }
            set
            {
                yRotation = value;
            }
        }
    }
}
