/*
 * Models the xdr:xfrm element: a rotation, horizontal and vertical flips, and an optional offset
 * and extents. Parse reads the attributes first and then the off and ext children. Clone copies
 * all of them, and ToString writes back only the attributes that differ from their defaults.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class Transform2D
	{
		private bool horizontalFlip = false;
		private bool verticalFlip = false;
		/// <summary>
		/// Int32.MinValue marks that no rot attribute was read or set. ToString leaves rot out only
		/// in that case, so a rotation of 0 is still written as rot="0".
		/// </summary>
		private int rotation = Int32.MinValue;
		private Extents extents;
		private Offset offset;

		public Transform2D()
		{
		}

		/// <summary>
		/// The Offset and Extents passed to these constructors are stored as given, not copied, so
		/// later changes to those objects show up in this transform.
		/// </summary>
		public Transform2D(Offset offset)
		{
			this.offset = offset;
		}

		public Transform2D(Extents extents)
		{
			this.extents = extents;
		}

		public Transform2D(Offset offset, Extents extents)
		{
			this.offset = offset;
			this.extents = extents;
		}

		internal Transform2D(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read while the reader is still on the xfrm start tag, before the loop
		/// moves it. The loop ends on the xfrm end tag in the spreadsheet drawing namespace, or at
		/// once if xfrm is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "xfrm";

			string horizontalFlipValue = reader.XmlReader.GetAttribute("flipH");
			string verticalFlipValue = reader.XmlReader.GetAttribute("flipV");
			string rotationValue = reader.XmlReader.GetAttribute("rot");

			if (horizontalFlipValue != null && horizontalFlipValue.Length > 0)
			{
				horizontalFlip = DrawingEnumUtil.ParseBoolean(horizontalFlipValue);
			}

			if (verticalFlipValue != null && verticalFlipValue.Length > 0)
			{
				verticalFlip = DrawingEnumUtil.ParseBoolean(verticalFlipValue);
			}

			if (rotationValue != null && rotationValue.Length > 0)
			{
				// Int32.Parse throws on a rot value that is not an integer or is out of Int32
				// range.
				rotation = Int32.Parse(rotationValue);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					extents = new Extents(reader);
				}
				else if (reader.XmlReader.LocalName == "off" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					offset = new Offset(reader);
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		public Transform2D Clone()
		{
			Transform2D transform2D = new Transform2D();
			
			if (extents != null)
			{
				transform2D.extents = extents.Clone();
			}

			transform2D.horizontalFlip = horizontalFlip;

			if (offset != null)
			{
				transform2D.offset = offset.Clone();
			}

			transform2D.rotation = rotation;
			transform2D.verticalFlip = verticalFlip;

			return transform2D;
		}

		/// <summary>
		/// Attributes are collected first and then wrapped into the start tag. For rotation 120
		/// with flipH set and flipV clear, the tag is &lt;xdr:xfrm rot="120" flipH="1"&gt;. The off
		/// element is written before ext.
		/// </summary>
		public override string ToString()
		{
			string nodeString = "";

			if (rotation > Int32.MinValue)
			{
				nodeString += " rot=\"" + rotation.ToString() + "\"";
			}

			if (horizontalFlip)
			{
				nodeString += " flipH=\"1\"";
			}

			if (verticalFlip)
			{
				nodeString += " flipV=\"1\"";
			}

			nodeString = "<xdr:xfrm" + nodeString +">";

			if (offset != null)
			{
				nodeString += offset.ToString();
			}

			if (extents != null)
			{
				nodeString += extents.ToString();
			}

			nodeString += "</xdr:xfrm>";

			return nodeString;
		}

		public bool HorizontalFlip
		{
			get
			{
				return horizontalFlip;
			}
			set 
			{ 
				horizontalFlip = value; 
			}
		}

		public bool VerticalFlip
		{
			get
			{
				return verticalFlip;
			}
			set 
			{ 
				verticalFlip = value; 
			}
		}

		public int Rotation
		{
			get
			{
				return rotation;
			}
			set 
			{ 
				rotation = value; 
			}
		}

		public Extents Extents
		{
			get
			{
				return extents;
			}
			set 
			{ 
				extents = value; 
			}
		}

		public Offset Offset
		{
			get
			{
				return offset;
			}
			set 
			{ 
				offset = value; 
			}
		}
	}
}
