/*
 * Holds the 3D scene of a diagram shape: backdrop, camera, light rig and extension list, each
 * optional. They are read from DrawingML child elements and written back inside a dgm:scene3d
 * element. Clone copies each child through its own Clone.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Defines the scene view that is applied to the shapes in a diagram.
	/// </summary>
	public class Scene3D
	{
		private Backdrop backdrop;
		private Camera camera;
		private LightRig lightRig;
		private ExtensionList extensionList;

		public Scene3D()
		{
		}
		
		internal Scene3D(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "scene3d";			

			// Children are matched in the DrawingML main namespace, but the closing scene3d tag is
			// matched in the diagram namespace. Each child constructor gets the reader at its
			// start tag, and unknown children are skipped.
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

				// Stops on the scene3d end tag, or on the start tag itself when scene3d is
				// self-closing, leaving the reader on that node.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public Scene3D Clone()
		{
			Scene3D scene3D = new Scene3D();			

			if(backdrop != null)
			{
				scene3D.backdrop = backdrop.Clone();
			}

			if(camera != null)
			{
				scene3D.camera = camera.Clone();
			}

			if(lightRig != null)
			{
				scene3D.lightRig = lightRig.Clone();
			}

			if(extensionList != null)
			{
				scene3D.extensionList = extensionList.Clone();
			}

			return scene3D;
		}

		/// <summary>
		/// Children are written in the fixed order camera, lightRig, backdrop, extension list,
		/// whatever order they were read in; null children are left out.
		/// </summary>
		public override string ToString()
		{
			string xml = "<dgm:scene3d>";	

			if(camera != null)
			{
				xml += camera.ToString();
			}

			if(lightRig != null)
			{
				xml += lightRig.ToString();
			}

			if(backdrop != null)
			{
				xml += backdrop.ToString();
			}

			if (extensionList != null)
			{
				// The extension list is given the element name a:extLst, placing it in the
				// DrawingML main namespace prefix rather than the diagram one.
				xml += extensionList.ToXml("a:extLst");
			}

			xml += "</dgm:scene3d>";

			return xml;
		}

		public ExtensionList ExtensionList
		{
			get{return extensionList;}
			set{extensionList = value;}
		}

		public Backdrop Backdrop
		{
			get{return backdrop;}
			set{backdrop = value;}
		}

		public Camera Camera
		{
			get{return camera;}
			set{camera = value;}
		}

		public LightRig LightRig
		{
			get{return lightRig;}
			set{lightRig = value;}
		}
	}
}
