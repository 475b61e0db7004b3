/*
 * Holds a DrawingML camera element: preset type, field of view, zoom and an optional rot child. It
 * reads them from an InternalXmlReader placed on the camera start tag and writes them back as
 * markup. Parse takes the attributes first, then steps through nodes until the camera end tag or a
 * self-closed camera. Clone and ToString both work from the same four fields.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Camera
	{
		/// <summary>
		/// -1 marks fov and zoom as absent; ToString writes each one only when it is 0 or more.
		/// </summary>
		private int fieldOfView = -1;		
		private PresetCameraType type = PresetCameraType.None;
		private int zoom = -1;
		private Rotation rotation;

		public Camera()
		{
			
		}

		internal Camera(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "camera";

			// This local shares its name with the field, which is why the assignment below goes
			// through this.fieldOfView.
			string fieldOfView = reader.XmlReader.GetAttribute("fov");
			string presetCameraTypeString = reader.XmlReader.GetAttribute("prst");
			string zoomString = reader.XmlReader.GetAttribute("zoom");
			
			if (fieldOfView != null && fieldOfView.Length > 0)
			{
				// int.Parse throws on a value that is not an integer, which ends the parse.
				this.fieldOfView = int.Parse(fieldOfView);
			}

			if (presetCameraTypeString != null && presetCameraTypeString.Length > 0)
			{
				type = DrawingEnumUtil.ParsePresetCameraType(presetCameraTypeString);
			}

			if (zoomString != null && zoomString.Length > 0)
			{
				this.zoom = int.Parse(zoomString);
			}
			
			while (true)
			{
				if ((reader.XmlReader.LocalName == "rot") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					rotation = new Rotation(reader);
				}

				// Ends on the camera end tag, or straight away if the start element was
				// self-closed.
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public Camera Clone()
		{
			Camera camera = new Camera();

			if (rotation != null)
			{
				camera.rotation = rotation.Clone();
			}

			camera.fieldOfView = fieldOfView;
			camera.type = type;
			camera.zoom = zoom;			

			return camera;
		}

		public override string ToString()
		{
			string value = "";
			
			// Attributes are written in the order prst, fov, zoom; for example, zoom 100000 with
			// nothing else set gives <a:camera zoom="100000"></a:camera>.
			if (type != PresetCameraType.None)
			{
				value += " prst=\"" + DrawingEnumUtil.ParsePresetCameraType(type) + "\"";
			}
			
			if (fieldOfView > -1)
			{
				value += " fov=\"" + fieldOfView + "\"";
			}

			if (zoom > -1)
			{
				value += " zoom=\"" + zoom + "\"";
			}

			string rotationString = "<a:camera" +  value + ">";

			if (rotation != null)
			{
				rotationString += rotation.ToString();
			}

			rotationString += "</a:camera>";

			return rotationString;
		}

		public Rotation Rotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public int FieldOfView
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		public PresetCameraType Type
		{
			get { return type; }
			set { type = value; }
		}

		public int Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}
	}
}
