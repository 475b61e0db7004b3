/*
 * Holds the optional backdrop, camera and light rig of a diagram scene, each built by its own
 * Drawing class from the same reader. Parse advances one node at a time and hands the reader to
 * the child constructors, so it expects to start on the scene3D opening tag. Clone copies each
 * child that is set, and ToString writes the set children back in a fixed order.
 */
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

		internal Scene3D(ElementReader reader)
		{
			Parse(reader);
		}

		private void Parse(ElementReader reader)
		{
			string endName = "scene3D";

			// Each branch tests the element name before IsStartElement, so end tags of the
			// children fall through without effect; extLst content is consumed with ReadInnerXml
			// and not kept.
			while (true)
			{
				if (reader.Reader.LocalName == "backdrop" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						backdrop = new Drawing.Backdrop(reader);
					}
				}
				else if (reader.Reader.LocalName == "camera" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						camera = new Drawing.Camera(reader);
					}
				}
				else if (reader.Reader.LocalName == "lightRig" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						lightRig = new Drawing.LightRig(reader);
					}
				}
				else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						reader.Reader.ReadInnerXml();
					}
				}

				if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == StringTable.GetString(7912) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}


		public Scene3D Clone()
		{
			Scene3D copy = new Scene3D();

			if (backdrop != null)
			{
				copy.backdrop = backdrop.Clone();
			}

			if (camera != null)
			{
				copy.camera = camera.Clone();
			}

			if (lightRig != null)
			{
				copy.lightRig = lightRig.Clone();
			}


			return copy;
		}

		/// <summary>
		/// Output order is camera, light rig, backdrop, whatever order they were read in; unset
		/// children are omitted, so an empty scene yields &lt;scene3D&gt;&lt;/scene3D&gt;.
		/// </summary>
		public override string ToString()
		{
			string retval = "";
			retval += "<scene3D>";

			if (camera != null)
			{
				retval += camera.ToString();
			}

			if (lightRig != null)
			{
				retval += lightRig.ToString();
			}

			if (backdrop != null)
			{
				retval += backdrop.ToString();
			}

			retval += "</scene3D>";

			return retval;
		}

		public Independentsoft.Office.Drawing.Backdrop Backdrop
		{
			get
			{
				return backdrop;
			}
			set
			{
				backdrop = value;
			}
		}

		public Independentsoft.Office.Drawing.Camera Camera
		{
			get
			{
				return camera;
			}
			set
			{
				camera = value;
			}
		}

		public Independentsoft.Office.Drawing.LightRig LightRig
		{
			get
			{
				return lightRig;
			}
			set
			{
				lightRig = value;
			}
		}
	}
}
