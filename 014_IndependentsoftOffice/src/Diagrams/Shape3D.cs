/*
 * Describes the 3-D form of a diagram shape: four optional Drawing children (top and bottom bevel,
 * contour and extrusion color) and four attributes for depth, extrusion height, contour width and
 * preset material. Parse reads the attributes from the opening tag before walking the children, so
 * it must start on that tag. Size attributes become Unit objects and are written back through
 * ToEnglishMetricUnit, and the material goes through MaterialTypeConverter in both directions.
 * Clone copies every child and Unit that is set, leaving unset ones null.
 */
namespace Independentsoft.Office.Diagrams
{
	public class Shape3D
	{
		private Drawing.BottomBevel bottomBevel;
		private Drawing.TopBevel topBevel;
		private Drawing.ContourColor contourColor;
		private Drawing.ExtrusionColor extrusionColor;
		/// <summary>
		/// The three Unit fields stay null when their attribute is absent, and null is what
		/// ToString uses to omit them.
		/// </summary>
		private Unit contourWidth;
		private Unit extrusionHeight;
		/// <summary>
		/// None stands for no prstMaterial attribute; ToString skips the attribute for this value.
		/// </summary>
		private Drawing.PresetMaterialType materialType = Drawing.PresetMaterialType.None;
		private Unit depth;

		public Shape3D()
		{
		}

		internal Shape3D(ElementReader reader)
		{
			Parse(reader);
		}

		private void Parse(ElementReader reader)
		{
			string endName = "sp3D";

			string attr4 = reader.Reader.GetAttribute("contourW");
			string attr3 = reader.Reader.GetAttribute("extrusionH");
			string attr1 = reader.Reader.GetAttribute("prstMaterial");
			string attr2 = reader.Reader.GetAttribute("z");

			// Empty attribute strings are treated like missing ones, so contourW="" leaves
			// contourWidth null rather than building a Unit.
			if (attr4 != null && attr4.Length > 0)
			{
				contourWidth = new Unit(attr4);
			}

			if (attr3 != null && attr3.Length > 0)
			{
				extrusionHeight = new Unit(attr3);
			}

			if (attr1 != null && attr1.Length > 0)
			{
				materialType = MaterialTypeConverter.ParsePresetMaterialType(attr1);
			}

			if (attr2 != null && attr2.Length > 0)
			{
				depth = new Unit(attr2);
			}

			while (true)
			{
				// Children are matched by name first and then by IsStartElement, so their end tags
				// pass through the chain without effect; extLst content is read past and
				// discarded.
				if (reader.Reader.LocalName == "bevelB" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						bottomBevel = new Drawing.BottomBevel(reader);
					}
				}
				else if (reader.Reader.LocalName == "bevelT" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						topBevel = new Drawing.TopBevel(reader);
					}
				}
				else if (reader.Reader.LocalName == "contourClr" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						contourColor = new Drawing.ContourColor(reader);
					}
				}
				else if (reader.Reader.LocalName == "extrusionClr" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						extrusionColor = new Drawing.ExtrusionColor(reader);
					}
				}
				else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == StringTable.GetString(26974))
				{
					if (reader.Reader.IsStartElement())
					{
						reader.Reader.ReadInnerXml();
					}
				}

				// The loop ends on the sp3D end tag, or at once when sp3D is an empty element,
				// since children only occur between the tags.
				if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == StringTable.GetString(7912) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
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

			// The material is an enum, so plain assignment copies it.
			copy.materialType = materialType;

			if (depth != null)
			{
				copy.depth = depth.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			string retval = "";
			retval += "<sp3D";

			// Attributes go out in the order z, extrusionH, contourW, prstMaterial, each only when
			// set; sizes are written as the value ToEnglishMetricUnit returns, whatever unit they
			// were given in.
			if (depth != null)
			{
				retval += " z=\"" + depth.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (extrusionHeight != null)
			{
				retval += " extrusionH=\"" + extrusionHeight.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (contourWidth != null)
			{
				retval += " contourW=\"" + contourWidth.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (materialType != Drawing.PresetMaterialType.None)
			{
				retval += " prstMaterial=\"" + MaterialTypeConverter.ParsePresetMaterialType(materialType) + "\"";
			}

			retval += ">";

			// Children are written as top bevel, bottom bevel, extrusion color, contour color, an
			// order that differs from the field order.
			if (topBevel != null)
			{
				retval += topBevel.ToString();
			}

			if (bottomBevel != null)
			{
				retval += bottomBevel.ToString();
			}

			if (extrusionColor != null)
			{
				retval += extrusionColor.ToString();
			}

			if (contourColor != null)
			{
				retval += contourColor.ToString();
			}

			retval += "</sp3D>";

			return retval;
		}

		public Independentsoft.Office.Drawing.BottomBevel BottomBevel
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

		public Independentsoft.Office.Drawing.TopBevel TopBevel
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

		public Independentsoft.Office.Drawing.ContourColor ContourColor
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

		public Independentsoft.Office.Drawing.ExtrusionColor ExtrusionColor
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

		public Independentsoft.Office.Drawing.PresetMaterialType MaterialType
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
