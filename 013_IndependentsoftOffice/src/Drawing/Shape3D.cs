/*
 * Models the `a:sp3d` element. Its four attributes give depth, extrusion height, contour width and
 * preset material, and it has optional bevel, color and extension-list children. Parse reads the
 * attributes first, while the reader is still on the start tag, then walks the children until the
 * closing sp3d tag. Clone copies each non-null part. ToString rebuilds the element, converting
 * every size with ToEnglishMetricUnit.
 */
using System.Xml;
using Independentsoft.Office.Drawing.Effects;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Drawing.Styles;

namespace Independentsoft.Office.Drawing
{
	public class Shape3D
	{
		/// <summary>
		/// Each child and size field stays null when its element or attribute is missing. Null
		/// fields are skipped by both Clone and ToString.
		/// </summary>
		private BottomBevel bottomBevel;
		private TopBevel topBevel;
		private ContourColor contourColor;
		private ExtrusionColor extrusionColor;
		private Unit contourWidth;
		private Unit extrusionHeight;
		/// <summary>
		/// None means no prstMaterial was read; ToString omits the attribute while the value is
		/// None.
		/// </summary>
		private PresetMaterialType materialType = PresetMaterialType.None;
		private Unit depth;
		private string extensionListXml;

		public Shape3D()
		{

		}

		/// <summary>
		/// Expects the reader on the sp3d start element, because Parse reads the attributes before
		/// any Read call moves it.
		/// </summary>
		internal Shape3D(PeekableXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(PeekableXmlReader reader)
		{
			string contourWidthValue = reader.XmlReader.GetAttribute("contourW");
			string extrusionHeightValue = reader.XmlReader.GetAttribute("extrusionH");
			string materialTypeValue = reader.XmlReader.GetAttribute("prstMaterial");
			string depthValue = reader.XmlReader.GetAttribute("z");

			// A missing attribute and an empty value are treated alike and leave the field at its
			// default.
			if (contourWidthValue != null && contourWidthValue.Length > 0)
			{
				contourWidth = new Unit(contourWidthValue);
			}

			if (extrusionHeightValue != null && extrusionHeightValue.Length > 0)
			{
				extrusionHeight = new Unit(extrusionHeightValue);
			}

			if (materialTypeValue != null && materialTypeValue.Length > 0)
			{
				materialType = Enums.ParsePresetMaterialType(materialTypeValue);
			}

			if (depthValue != null && depthValue.Length > 0)
			{
				depth = new Unit(depthValue);
			}

			while (true)
			{
				// Children are built only from their start tags. Their end tags fall through to
				// the Read at the bottom of the loop.
				if (reader.XmlReader.LocalName == "bevelB" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						this.bottomBevel = new BottomBevel(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "bevelT" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						this.topBevel = new TopBevel(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "contourClr" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						this.contourColor = new ContourColor(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "extrusionClr" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						this.extrusionColor = new ExtrusionColor(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.IsEmptyElement)
						{
							reader.XmlReader.Skip();
						}
						else
						{
							extensionListXml = reader.XmlReader.ReadInnerXml();
						}

						// Skip and ReadInnerXml already move past the extLst element, so the
						// trailing Read is bypassed to avoid losing the node after it.
						continue;
					}
				}

				// A self-closing sp3d has no children or end tag, so it ends parsing on the first
				// pass.
				if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public Shape3D Clone()
		{
			Shape3D copy = new Shape3D();           

			if (bottomBevel != null)
			{
				copy.bottomBevel = bottomBevel.Clone();
			}

			if (topBevel != null)
			{
				copy.topBevel = topBevel.Clone();
			}

			if (contourColor != null)
			{
				copy.contourColor = contourColor.Clone();
			}

			if (extrusionColor != null)
			{
				copy.extrusionColor = extrusionColor.Clone();
			}

			if (contourWidth != null)
			{
				copy.contourWidth = contourWidth.Clone();
			}

			if (extrusionHeight != null)
			{
				copy.extrusionHeight = extrusionHeight.Clone();
			}

			// The enum is a value type, so plain assignment copies it.
			copy.materialType = materialType;

			if (depth != null)
			{
				copy.depth = depth.Clone();
			}

			copy.extensionListXml = extensionListXml;

			return copy;
		}

		public override string ToString()
		{
			// The attributes are gathered into xml and then wrapped into the opening tag. With
			// nothing set the result is `<a:sp3d></a:sp3d>`, never a self-closing tag.
			string xml = "";

			if (depth != null)
			{
				// Attributes are written in the order z, extrusionH, contourW, prstMaterial. Each
				// size is converted through ToEnglishMetricUnit rather than written as originally
				// parsed.
				xml = " z=" + "\"" + depth.ToEnglishMetricUnit().ToString() + "\"";
			}
			if (extrusionHeight != null)
			{
				xml = xml + " extrusionH=\"" + extrusionHeight.ToEnglishMetricUnit().ToString() + "\"";
			}
			if (contourWidth != null)
			{
				xml = xml + " contourW=\"" + contourWidth.ToEnglishMetricUnit().ToString() + "\"";
			}
			if (materialType != PresetMaterialType.None)
			{
				xml = xml + " prstMaterial=\"" + Enums.ToString(materialType) + "\"";
			}

			xml = "<a:sp3d" + xml + ">";

			// Children are written as top bevel, bottom bevel, extrusion color, contour color and
			// extension list, whatever order they had in the input.
			if (topBevel != null)
			{
				xml += topBevel.ToString();
			}
			if (bottomBevel != null)
			{
				xml += bottomBevel.ToString();
			}
			if (extrusionColor != null)
			{
				xml += extrusionColor.ToString();
			}
			if (contourColor != null)
			{
				xml += contourColor.ToString();
			}
			// A non-null but empty string still produces an empty `<a:extLst></a:extLst>`, while
			// null omits it.
			if (extensionListXml != null)
			{
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:sp3d>";
			return xml;
		}

		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		public BottomBevel BottomBevel
		{
			get
			{
				return bottomBevel;
			}
			set
			{
				bottomBevel = value;
			}
		}

		public TopBevel TopBevel
		{
			get
			{
				return topBevel;
			}
			set
			{
				topBevel = value;
			}
		}

		public ContourColor ContourColor
		{
			get
			{
				return contourColor;
			}
			set
			{
				contourColor = value;
			}
		}

		public ExtrusionColor ExtrusionColor
		{
			get
			{
				return extrusionColor;
			}
			set
			{
				extrusionColor = value;
			}
		}

		public Unit ContourWidth
		{
			get
			{
				return contourWidth;
			}
			set
			{
				contourWidth = value;
			}
		}

		public Unit ExtrusionHeight
		{
			get
			{
				return extrusionHeight;
			}
			set
			{
				extrusionHeight = value;
			}
		}

		public PresetMaterialType MaterialType
		{
			get
			{
				return materialType;
			}
			set
			{
				materialType = value;
			}
		}

		public Unit Depth
		{
			get
			{
				return depth;
			}
			set
			{
				depth = value;
			}
		}
	}
}
