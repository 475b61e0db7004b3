/*
 * Represents a diagram's 3D scene settings: an optional camera, light rig and backdrop taken from
 * the DrawingML child elements of a scene3d element. The internal constructor passes each child to
 * that child type's own reader constructor. Clone copies each part that is set. ToString rebuilds
 * the scene3d element from whichever parts are present.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Scene3D
    {
        private Drawing.Backdrop backdrop;
        private Drawing.Camera camera;
        private Drawing.LightRig lightRig;

        public Scene3D()
        {
        }

        internal Scene3D(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            // Each pass builds at most one child, chosen by the else-if chain, and each child
            // constructor consumes its own element. The loop stops on the scene3d end tag, or at
            // once when scene3d is empty.
            while (true)
            {
                if (reader.Reader.LocalName == "backdrop" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    backdrop = new Independentsoft.Office.Drawing.Backdrop(reader);
                }
                else if (reader.Reader.LocalName == "camera" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    camera = new Independentsoft.Office.Drawing.Camera(reader);
                }
                else if (reader.Reader.LocalName == "lightRig" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    lightRig = new Independentsoft.Office.Drawing.LightRig(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.DrawingML)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        reader.Reader.ReadInnerXml();
                    }
                }

                if (reader.Reader.LocalName == "scene3d" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Parts that are null stay null in the copy. Parts that are set are replaced by their own
        /// Clone results instead of shared references.
        /// </summary>
        public Scene3D Clone()
        {
            Scene3D clone = new Scene3D();

            if (this.backdrop != null)
            {
                clone.backdrop = this.backdrop.Clone();
            }

            if (this.camera != null)
            {
                clone.camera = camera.Clone();
            }

            if (this.lightRig != null)
            {
                clone.lightRig = lightRig.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Children are written in the order camera, light rig, backdrop, whatever order they were
        /// parsed in. Parts that are not set are left out, so a new Scene3D gives an empty scene3d
        /// element that only declares the a prefix.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "<dgm:scene3d xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

            if (camera != null)
            {
                outerXml += camera.ToString();
            }

            if (lightRig != null)
            {
                outerXml += lightRig.ToString();
            }

            if (backdrop != null)
            {
                outerXml += backdrop.ToString();
            }

            outerXml += "</dgm:scene3d>";

            return outerXml;
        }

        public Drawing.Backdrop   Backdrop
        {
            get { return backdrop; }
            set { backdrop = value; }
        }

        public Drawing.Camera   Camera
        {
            get { return camera; }
            set { camera = value; }
        }

        public Drawing.LightRig   LightRig
        {
            get { return lightRig; }
            set { lightRig = value; }
        }
    }
}
