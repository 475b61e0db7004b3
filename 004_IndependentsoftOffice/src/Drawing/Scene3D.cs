using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:scene3d element which defines the 3D scene that a shape exists in, where the parent element is the container of all properties for a 3D scene. This includes a description of the camera within the scene, a list of the light sources for a scene, along with the backdrop plane for the scene if 3D scene elements exist.
    /// </summary>
    public class Scene3D
    {
        private Backdrop backdrop;
        private Camera camera;
        private LightRig lightRig;
        private ExtensionList extensionList;

        /// <summary>
        /// Initializes a new instance of Scene3D class.
        /// </summary>
        public Scene3D()
        {
        }

        internal Scene3D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the scene3d start element; a later child with the same name
        /// replaces an earlier one, because each member holds one object.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string scene3dElementName = "scene3d";

            while (true)
            {
                if (reader.XmlReader.LocalName == "backdrop" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    backdrop = new Backdrop(reader);
                }
                else if (reader.XmlReader.LocalName == "camera" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    camera = new Camera(reader);
                }
                else if (reader.XmlReader.LocalName == "lightRig" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    lightRig = new LightRig(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Ends on the scene3d end tag or on an empty scene3d element; a document that ends
                // before that tag would keep this loop running.
                if (reader.XmlReader.LocalName == scene3dElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Scene3D object that is a copy of the current instance.
        /// </summary>
        public Scene3D Clone()
        {
            // Members that are null stay null in the copy; set members are cloned, so the copy
            // shares no objects with the original.
            Scene3D scene3D = new Scene3D();

            if (backdrop != null)
            {
                scene3D.backdrop = backdrop.Clone();
            }

            if (camera != null)
            {
                scene3D.camera = camera.Clone();
            }

            if (lightRig != null)
            {
                scene3D.lightRig = lightRig.Clone();
            }

            if (extensionList != null)
            {
                scene3D.extensionList = extensionList.Clone();
            }

            return scene3D;
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Always written with open and close tags, even when every member is null.
            string xml = "<a:scene3d>";

            // Children are written in the order camera, lightRig, backdrop, extLst, whatever order
            // they were read in. Changing this order changes the XML produced.
            if (camera != null)
            {
                xml += camera.ToString();
            }

            if (lightRig != null)
            {
                xml += lightRig.ToString();
            }

            if (backdrop != null)
            {
                xml += backdrop.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:scene3d>";

            return xml;
        }

        /// <summary>
        /// Specifies extensions to the 3D scene properties defined for this frame.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Specifies the Backdrop object for the current 3D scene.
        /// </summary>
        public Backdrop Backdrop
        {
            get { return backdrop; }
            set { backdrop = value; }
        }

        /// <summary>
        /// Specifies the Camera object for the current 3D scene.
        /// </summary>
        public Camera Camera
        {
            get { return camera; }
            set { camera = value; }
        }

        /// <summary>
        /// Specifies the lights within the current 3D scene.
        /// </summary>
        public LightRig LightRig
        {
            get { return lightRig; }
            set { lightRig = value; }
        }
    }
}
