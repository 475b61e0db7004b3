/*
 * Reads, copies and writes the DrawingML camera element. Parse takes the fov, prst and zoom
 * attributes from the current start tag. It then reads forward, building a Rotation from any rot
 * child, until it reaches the camera end tag or an empty camera element. A value of -1 for the
 * integers or None for the type means the attribute is absent, and ToString writes only values
 * that differ from these, with a rot child when one is set. Clone copies the numbers and type and
 * clones the rotation.
 */
using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	///  Specifies a camera.
	/// </summary>
	public class Camera
	{
		private Rotation rotation;
		/// <summary>
		/// -1 marks fov as absent, and ToString writes it only when it is above -1. zoom follows
		/// the same rule.
		/// </summary>
		private int fieldOfView = -1;
		private PresetCameraType cameraType = PresetCameraType.None;
		private int zoom = -1;

		public Camera()
		{ 
		}

		internal Camera(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
			string localName = "camera";

			string fieldOfViewString = reader.Reader.GetAttribute("fov");
			string cameraTypeString = reader.Reader.GetAttribute("prst");
			string zoomString = reader.Reader.GetAttribute("zoom");

			if (fieldOfViewString != null && fieldOfViewString.Length > 0)
			{
				// Int32.Parse throws on a fov or zoom value that is not an integer, and the
				// exception leaves the constructor.
				fieldOfView = Int32.Parse(fieldOfViewString);
			}

			if (cameraTypeString != null && cameraTypeString.Length > 0)
			{
				cameraType = OpenXmlConvert.ToPresetCameraType(cameraTypeString);
			}

			if (zoomString != null && zoomString.Length > 0)
			{
				zoom = Int32.Parse(zoomString);
			}

			// Only rot children are recognised. Any other node is stepped over by the Read at the
			// bottom of the loop.
			while (true)
			{ 
				if (reader.Reader.LocalName == "rot" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					rotation = new Rotation(reader);
				}

				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == drawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public Camera Clone()
		{
			Camera copy = new Camera();

			if (rotation != null)
			{
				copy.rotation = rotation.Clone();
			}
			copy.fieldOfView = fieldOfView;
			copy.cameraType = cameraType;
			copy.zoom = zoom;

			return copy;
		}

		public override String ToString()
		{
			String camera = "";

			if (cameraType != PresetCameraType.None)
			{
				camera = camera + " prst=\"" + OpenXmlConvert.ToString(cameraType) + "\"";
			}

			if (fieldOfView > -1)
			{
				camera = camera  + " fov=\"" + fieldOfView.ToString() + "\"";
			}

			if (zoom > -1)
			{
				camera = camera  + " zoom=\"" + zoom.ToString() + "\"";
			}

			// With all defaults the result is <a:camera></a:camera>, with no attributes.
			String value = "<a:camera" + camera + ">";

			if (rotation != null)
			{
				value += rotation.ToString();
			}

			value += "</a:camera>";

			return value;
		}

		public Rotation Rotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		/// <summary> The field of view.
		/// </summary>
		public int FieldOfView
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		/// <summary> Sets the camera type.
		/// </summary>
		public PresetCameraType Type
		{
			get { return cameraType; }
			set { cameraType = value; }
		}

		/// <summary> Sets the zoom factor. 
		/// </summary>
		public int Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}
	}
}
