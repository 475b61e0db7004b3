/*
 * Holds an optional x, y and z coordinate for an anchor element. They are filled either through
 * the properties or by Parse from the attributes of a drawingml anchor element. Clone copies each
 * coordinate that is set, and ToString writes the element back with only those coordinates, each
 * given in English metric units.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class represents the backdrop anchor point.
	/// </summary>
	public class AnchorPoint
	{
		private Unit x;
		private Unit y;
		private Unit z;

		/// <summary>
		/// Creates a new AnchorPoint class instance.
		/// </summary>
		public AnchorPoint()
		{
		}

		internal AnchorPoint(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader to sit on the anchor start element, since the attributes are read
		/// before any Read call. It returns with the reader on the closing or self-closing anchor
		/// node, so the caller must advance past it.
		/// </summary>
		private void Parse(XmlReaderWrapper reader)
		{
			string name = "anchor";

			string attribute_X = reader.Reader.GetAttribute("x");
			string attribute_Y = reader.Reader.GetAttribute("y");
			string attribute_Z = reader.Reader.GetAttribute("z");
				
			string attributeValue_X = attribute_X;
			string attributeValue_Y = attribute_Y;
			string attributeValue_Z = attribute_Z;

			// A missing or empty attribute leaves the coordinate null, which Clone and ToString
			// treat as unset. For x="0" the field becomes new Unit("0").
			if(attributeValue_X != null && attributeValue_X.Length > 0)
			{
				x = new Unit(attributeValue_X);
			}

			if(attributeValue_Y != null && attributeValue_Y.Length > 0)
			{
				y = new Unit(attributeValue_Y);
			}

			if(attributeValue_Z != null && attributeValue_Z.Length > 0)
			{
				z = new Unit(attributeValue_Z);
			}
			
			do
			{
				if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsEmptyElement)
				{
					break;
				}				
				else
				{
					reader.Reader.Read();
				}

			}while(true);
		}

		/// <summary>
		/// Copies the anchor point.
		/// </summary>
		/// <returns>New AnchorPoint instance</returns>
		public AnchorPoint Clone()
		{
			AnchorPoint anchorPointCopy = new AnchorPoint();

			if(x != null)
			{
				anchorPointCopy.x = x.Clone();
			}

			if(y != null)
			{
				anchorPointCopy.y = y.Clone();
			}

			if(z != null)
			{
				anchorPointCopy.z = z.Clone();
			}

			return anchorPointCopy;
		}

		public override string ToString()
		{
			string xml="";
			
			if(x != null)
			{
				xml += " x=\"" + x.ToEnglishMetricUnit().ToString() + "\"";
			}

			if(y != null)
			{
				xml += " y=\"" + y.ToEnglishMetricUnit().ToString() + "\"";
			}

			if(z != null)
			{
				xml += " z=\"" + z.ToEnglishMetricUnit().ToString() + "\"";
			}

			// With no coordinate set, this yields a bare self-closing anchor element.
			return "<a:anchor" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets the X coordinate.
		/// </summary>
		public Unit X
		{
			get
			{
				return x;
			}
			set
			{
				this.x = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y coordinate.
		/// </summary>
		public Unit Y
		{
			get
			{
				return y;
			}
			set
			{
				this.y = value;
			}
		}

		/// <summary>
		/// Gets or sets the Z coordinate.
		/// </summary>
		public Unit Z
		{
			get
			{
				return z;
			}
			set
			{
				this.z = value;
			}
		}
	}
}
