/*
 * Models a group's a:xfrm transform: rotation and flip flags as attributes, plus offset, extents,
 * child offset and child extents as nested elements. The internal constructor reads the attributes
 * from the reader positioned on the xfrm start tag. It then walks forward to the end tag, handing
 * each recognised child element to that type's reader constructor. ToString rebuilds the element
 * in a fixed child order, and Clone copies the scalars and clones each non-null child.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{	
	public class TransformGroup2D
	{
		/// <summary>
		/// False flags are never written; ToString emits flipH="1" or flipV="1" only when the flag
		/// is true.
		/// </summary>
		private bool flipH;
		private bool flipV;
		/// <summary>
		/// Int32.MinValue marks rotation as absent, so ToString omits rot.
		/// </summary>
		private int rotation = Int32.MinValue;
		private Extents extents;
		private Offset offset;
		private ChildExtents childExtents;
		private ChildOffset childOffset;

		public TransformGroup2D()
		{
		}

		/// <summary>
		/// These constructors preset the offset, the extents or both, and leave rotation at its
		/// sentinel and the flips false.
		/// </summary>
		public TransformGroup2D(Offset offset)
		{
			this.offset = offset;
		}

		public TransformGroup2D(Extents extents)
		{
			this.extents = extents;
		}

		public TransformGroup2D(Offset offset, Extents extents)
		{
			this.offset = offset;
			this.extents = extents;
		}

		internal TransformGroup2D(DocumentReader reader)
		{
			Read(reader);
		}

		private void Read(DocumentReader reader)
		{
			string fullStart = "xfrm";

			string obj0 = reader.XmlReader.GetAttribute("rot");

			string obj1 = reader.XmlReader.GetAttribute("flipH");

			string obj2 = reader.XmlReader.GetAttribute("flipV");

			// XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws FormatException on
			// anything else. A missing or empty attribute leaves the flag false.
			if (obj1 != null && obj1.Length > 0)
			{
				flipH = XmlConvert.ToBoolean(obj1);
			}

			if (obj2 != null && obj2.Length > 0)
			{
				flipV = XmlConvert.ToBoolean(obj2);
			}

			if (obj0 != null && obj0.Length > 0)
			{
				rotation = Int32.Parse(obj0);
			}

			// Runs until the xfrm end tag in Namespace.Default, or stops at once if the xfrm
			// element is self-closing. Unrecognised nodes are passed over by the Read at the
			// bottom.
			while (!(reader.XmlReader.LocalName == fullStart && reader.XmlReader.NamespaceURI == Namespace.Default && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
			{
				// A repeated child element replaces the object read earlier, so only the last ext,
				// off, chExt or chOff of each kind is kept.
				if(reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					extents = new Extents(reader);
				}
				else if(reader.XmlReader.LocalName == "off" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement() ) 
				{
					offset = new Offset(reader);
				}
				else if(reader.XmlReader.LocalName == "chExt" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					childExtents = new ChildExtents(reader);
				}
				else if(reader.XmlReader.LocalName == "chOff" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					childOffset = new ChildOffset(reader);
				}
	  
				// Advances one node on each pass, including after a child constructor returns, so
				// every pass moves past the node just handled.
				reader.XmlReader.Read(); 
			}
		}

		/// <summary>
		/// Each child object is cloned only when present; a null child stays null in the copy.
		/// </summary>
		public TransformGroup2D Clone()
		{
			TransformGroup2D copy = new TransformGroup2D();
			copy.flipH = this.flipH;
			copy.flipV = this.flipV;
			copy.rotation = this.rotation;

			if (this.extents != null)
			{
				copy.extents = this.extents.Clone();
			}

			if (this.offset != null)
			{
				copy.offset = this.offset.Clone();
			}

			if (this.childOffset != null)
			{
				copy.childOffset = this.childOffset.Clone();
			}

			if (this.childExtents != null)
			{
				copy.childExtents = this.childExtents.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			string attributes = "";

			if (rotation > Int32.MinValue)
			{
				attributes = attributes + " " + "rot=\"" + rotation.ToString() + "\"";
			}
			if (flipH)
			{
				attributes = attributes + " " + "flipH=\"1\"";
			}
			if (flipV)
			{
				attributes = attributes + " " + "flipV=\"1\"";
			}


			// The element is written with an explicit close tag, so a transform with no children
			// still yields <a:xfrm ...></a:xfrm>.
			string returnValue = "<a:xfrm" + attributes + ">";

			// Children are written as off, ext, chOff, chExt, whatever order they were read in.
			// For example, rotation 5400000 with only an offset gives <a:xfrm rot="5400000">, then
			// the offset's text, then </a:xfrm>.
			if (offset != null)
			{
				returnValue += offset.ToString();
			}
			if (extents != null)
			{
				returnValue += extents.ToString();
			}
			if (childOffset != null)
			{
				returnValue += childOffset.ToString();
			}
			if (childExtents != null)
			{
				returnValue += childExtents.ToString();
			}

			returnValue += "</a:xfrm>";

			return returnValue;
		}

		public bool HorizontalFlip
		{
			get
			{
				return flipH;
			}
			set
			{
				flipH = value;
			}
		}

		public bool VerticalFlip
		{
			get
			{
				return flipV;
			}
			set
			{
				flipV = value;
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

		public ChildExtents ChildExtents
		{
			get
			{
				return childExtents;
			}
			set
			{
				childExtents = value;
			}
		}

		public ChildOffset ChildOffset
		{
			get
			{
				return childOffset;
			}
			set
			{
				childOffset = value;
			}
		}
	}
}
