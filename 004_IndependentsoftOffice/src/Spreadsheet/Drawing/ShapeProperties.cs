/*
 * Models the spPr element of a spreadsheet drawing shape. It holds the bwMode attribute, a 2D
 * transform, preset geometry, several kinds of fill, an outline, effects, a 3D scene, shape 3D
 * settings and a raw extension list. Parse walks the element and hands each recognised DrawingML
 * child to that child's own class. Clone deep-copies every part that is set, and ToString writes
 * the parts back in a fixed order, regardless of the order they were read in. Each part is
 * independent and is null when absent, and the public properties let callers set or clear any of
 * them.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class ShapeProperties
	{
		/// <summary>
		/// None means the attribute is absent, and ToString then leaves bwMode out.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
		private PictureFill fill;
		private EffectList effectList;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private Outline outline;
		private NoFill noFill;
		private PatternFill patternFill;
		private PresetGeometry presetGeometry;
		private Scene3D scene3D;
		private SolidFill solidFill;
		private Shape3D shape3D;
		/// <summary>
		/// This is the Transform2D type from the shared Drawing namespace, not the Transform2D
		/// class declared in this spreadsheet namespace.
		/// </summary>
		private Independentsoft.Office.Drawing.Transform2D transform2D;
		/// <summary>
		/// Raw outer XML of an extLst child, kept as text and appended unchanged by ToString.
		/// </summary>
		private string extensionList;

		public ShapeProperties()
		{
		}

		internal ShapeProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the spPr start tag, where bwMode is read before the loop moves
		/// away. The loop ends on the spPr end tag in the spreadsheet drawing namespace, or at once
		/// for a self-closing spPr. Any child that is not listed below is stepped over by Read.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "spPr";

			string blackWhiteModeValue = reader.XmlReader.GetAttribute("bwMode");
			if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
			{
				blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeValue);
			}

			while (true)
			{
				if ((reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement()))
				{
					fill = new PictureFill(reader);
				}
				else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					effectList = new EffectList(reader);
				}
				else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					gradientFill = new GradientFill(reader);
				}
				else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					// grpFill, and noFill below, have no content to read, so they are created
					// without the reader and the loop simply moves past them.
					groupFill = new GroupFill();
				}
				else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					outline = new Outline(reader);
				}
				else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					noFill = new NoFill();
				}
				else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					patternFill = new PatternFill(reader);
				}
				else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					presetGeometry = new PresetGeometry(reader);
				}
				else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					scene3D = new Scene3D(reader);
				}
				else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					solidFill = new SolidFill(reader);
				}
				else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					shape3D = new Shape3D(reader);
				}
				else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					transform2D = new Independentsoft.Office.Drawing.Transform2D(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					// ReadOuterXml consumes the whole extLst and leaves the reader after it.
					extensionList = reader.XmlReader.ReadOuterXml();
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

		/// <summary>
		/// extensionList is an immutable string, so sharing the reference is enough. Every other
		/// non-null part gets its own Clone, so the copy can be changed without affecting this
		/// instance.
		/// </summary>
		public ShapeProperties Clone()
		{
			ShapeProperties properties = new ShapeProperties();
			properties.blackWhiteMode = blackWhiteMode;
			properties.extensionList = extensionList;
			
			if (fill != null)
			{
				properties.fill = fill.Clone();
			}

			if (effectList != null)
			{
				properties.effectList = effectList.Clone();
			}

			if (gradientFill != null)
			{
				properties.gradientFill = gradientFill.Clone();
			}

			if (groupFill != null)
			{
				properties.groupFill = groupFill.Clone();
			}

			if (outline != null)
			{
				properties.outline = outline.Clone();
			}

			if (noFill != null)
			{
				properties.noFill = noFill.Clone();
			}

			if (patternFill != null)
			{
				properties.patternFill = patternFill.Clone();
			}

			if (presetGeometry != null)
			{
				properties.presetGeometry = presetGeometry.Clone();
			}

			if (scene3D != null)
			{
				properties.scene3D = scene3D.Clone();
			}

			if (solidFill != null)
			{
				properties.solidFill = solidFill.Clone();
			}

			if (shape3D != null)
			{
				properties.shape3D = shape3D.Clone();
			}

			if (transform2D != null)
			{
				properties.transform2D = transform2D.Clone();
			}

			return properties;
		}

		/// <summary>
		/// Children are emitted in the order xfrm, prstGeom, the fills, ln, effectLst, scene3d,
		/// sp3d, extLst. Each fill is written if it is set, so setting more than one fill outputs
		/// all of them, in the order noFill, solidFill, gradFill, blipFill, pattFill, grpFill.
		/// </summary>
		public override string ToString()
		{
			string blackWhiteModeAttribute = "";
			
			if (blackWhiteMode != BlackWhiteMode.None)
			{
				// The enum-to-text overload of ParseBlackWhiteMode turns the mode back into its
				// attribute value.
				blackWhiteModeAttribute += " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}

			string nodeString = "<xdr:spPr" + blackWhiteModeAttribute + ">";

			if (transform2D != null)
			{
				nodeString += transform2D.ToString();
			}

			if (presetGeometry != null)
			{
				nodeString += presetGeometry.ToString();
			}

			if (noFill != null)
			{
				nodeString += noFill.ToString();
			}

			if (solidFill != null)
			{
				nodeString += solidFill.ToString();
			}

			if (gradientFill != null)
			{
				nodeString += gradientFill.ToString();
			}

			if (fill != null)
			{
				nodeString += fill.ToString();
			}

			if (patternFill != null)
			{
				nodeString += patternFill.ToString();
			}

			if (groupFill != null)
			{
				nodeString += groupFill.ToString();
			}

			if (outline != null)
			{
				nodeString += outline.ToString();
			}

			if (effectList != null)
			{
				nodeString += effectList.ToString();
			}

			if (scene3D != null)
			{
				nodeString += scene3D.ToString();
			}

			if (shape3D != null)
			{
				nodeString += shape3D.ToString();
			}

			if (extensionList != null && extensionList.Length > 0)
			{
				nodeString += extensionList;
			}

			nodeString += "</xdr:spPr>";

			return nodeString;
		}
		
		/// <summary>
		/// True only for the text ToString produces when bwMode is None and no part is set.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<xdr:spPr></xdr:spPr>")
			{
				return true;
			}

			return false;
		}

		public BlackWhiteMode BlackWhiteMode
		{
			get
			{
				return blackWhiteMode;
			}
			set
			{
				blackWhiteMode = value;
			}
		}

		/// <summary>
		/// Backed by the field named fill; this is the blipFill child.
		/// </summary>
		public PictureFill PictureFill
		{
			get
			{
				return fill;
			}
			set
			{
				fill = value;
			}
		}

		public EffectList EffectList
		{
			get
			{
				return effectList;
			}
			set
			{
				effectList = value;
			}
		}

		public GradientFill GradientFill
		{
			get
			{
				return gradientFill;
			}
			set
			{
				gradientFill = value;
			}
		}

		public GroupFill GroupFill
		{
			get
			{
				return groupFill;
			}
			set
			{
				groupFill = value;
			}
		}

		public Outline Outline
		{
			get
			{
				return outline;
			}
			set
			{
				outline = value;
			}
		}

		public NoFill NoFill
		{
			get
			{
				return noFill;
			}
			set
			{
				noFill = value;
			}
		}

		public PatternFill PatternFill
		{
			get
			{
				return patternFill;
			}
			set
			{
				patternFill = value;
			}
		}

		public PresetGeometry PresetGeometry
		{
			get
			{
				return presetGeometry;
			}
			set
			{
				presetGeometry = value;
			}
		}

		public Scene3D Scene3D
		{
			get
			{
				return scene3D;
			}
			set
			{
				scene3D = value;
			}
		}

		public SolidFill SolidFill
		{
			get
			{
				return solidFill;
			}
			set
			{
				solidFill = value;
			}
		}

		public Shape3D Shape3D
		{
			get
			{
				return shape3D;
			}
			set
			{
				shape3D = value;
			}
		}

		public Independentsoft.Office.Drawing.Transform2D Transform2D
		{
			get
			{
				return transform2D;
			}
			set
			{
				transform2D = value;
			}
		}
	}
}
