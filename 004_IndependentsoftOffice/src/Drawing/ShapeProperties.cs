/*
 * Models the spPr element: 2D transform, preset or custom geometry, several fill kinds, outline,
 * effects, 3D scene and shape settings, an extension list and a black-and-white mode. Parse starts
 * on the spPr start element, reads bwMode, and then dispatches each recognized child to its own
 * parser until the spPr end. Custom geometry is not parsed but kept as raw outer XML. ToString
 * writes every non-null part in a fixed order that does not depend on the reading order, and Clone
 * deep-copies each part through its own Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class ShapeProperties
	{
        private PictureFill pictureFill;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private Outline outline;
        private NoFill noFill;
        private PatternFill patternFill;
        PresetGeometry presetGeometry;
        /// <summary>
        /// Raw markup of a custGeom element, written back verbatim by ToString. It is null when
        /// none was read or set.
        /// </summary>
        private string customGeometryXml;
        private Scene3D scene3D;
        private SolidFill solidFill;
        private Shape3D shape3D;
        private Transform2D transform2D;
        private ExtensionList extensionList;
		/// <summary>
		/// None means there is no bwMode attribute, and ToString omits it in that case.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        
        public ShapeProperties()
		{
		}

		internal ShapeProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Precondition: the reader is on the spPr start element, so bwMode can be read before the
		/// loop moves on. An empty &lt;a:spPr/&gt; leaves every part null and keeps BlackWhiteMode
		/// at None.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "spPr";

			string attribute = reader.XmlReader.GetAttribute("bwMode");
            
        // A missing or empty bwMode keeps the default None.
        if (attribute != null && attribute.Length > 0)
            {
				blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(attribute);
			}

			// If the same child kind appears twice, the later one overwrites the earlier.
			// Different fill kinds are each kept in their own field, so several can be set at
			// once.
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					pictureFill = new PictureFill(reader);
				}
				else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					effectList = new EffectList(reader);
				}
				else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					gradientFill = new GradientFill(reader);
				}
				else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// grpFill has no content to read, so no reader is passed and the loop's Read
					// steps past it. noFill below is handled the same way; only its presence
					// matters.
					groupFill = new GroupFill();
				}
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "custGeom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
					// An empty custGeom is skipped, and customGeometryXml keeps whatever value it
					// had.
					if(reader.XmlReader.IsEmptyElement)
					{
						// Skip already moves to the next node, so continue bypasses the Read at
						// the bottom, which would otherwise step over a sibling.
						reader.XmlReader.Skip();
						continue;
					} 

                    // ReadOuterXml returns the element with its children and leaves the reader on
                    // the node after it. Without the continue, that following node (say a
                    // prstGeom) would be passed over unparsed.
                    customGeometryXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }
                else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    presetGeometry = new PresetGeometry(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
				
				// Steps past the end tag where a child parser stopped, or past any node the chain
				// did not match.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each non-null part is copied with its own Clone, so changes to the copy's children do
		/// not reach this instance. Null parts stay null.
		/// </summary>
		public ShapeProperties Clone()
		{
			ShapeProperties copy = new ShapeProperties();
			copy.blackWhiteMode = blackWhiteMode;

			if (pictureFill != null)
			{
				copy.pictureFill = pictureFill.Clone();
			}

			if (effectList != null)
			{
				copy.effectList = effectList.Clone();
			}

			if (gradientFill != null)
			{
				copy.gradientFill = gradientFill.Clone();
			}

			if (groupFill != null)
			{
				copy.groupFill = groupFill.Clone();
			}

			if (outline != null)
			{
				copy.outline = outline.Clone();
			}

			if (noFill != null)
			{
				copy.noFill = noFill.Clone();
			}

			if (patternFill != null)
			{
				copy.patternFill = patternFill.Clone();
			}

			// The geometry string is shared rather than copied. Strings are immutable, so the copy
			// still stays independent.
			copy.customGeometryXml = customGeometryXml;

			if (presetGeometry != null)
			{
				copy.presetGeometry = presetGeometry.Clone();
			}

			if (scene3D != null)
			{
				copy.scene3D = scene3D.Clone();
			}

			if (solidFill != null)
			{
				copy.solidFill = solidFill.Clone();
			}

			if (shape3D != null)
			{
				copy.shape3D = shape3D.Clone();
			}

			if (transform2D != null)
			{
				copy.transform2D = transform2D.Clone();
			}

            if (extensionList != null)	
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
		}

		/// <summary>
		/// Emits &lt;a:spPr&gt;, the optional bwMode, then the parts in this order: xfrm, prstGeom,
		/// custom geometry, noFill, solidFill, gradFill, blipFill, pattFill, grpFill, ln,
		/// effectLst, scene3d, sp3d, extLst. Every fill field that is set is written, so assigning
		/// a new fill does not remove one already present. For example, a shape with only a
		/// SolidFill and an Outline yields the solid fill markup followed by the outline markup
		/// inside &lt;a:spPr&gt;.
		/// </summary>
		public override string ToString()
		{
			string str = "";

			if (blackWhiteMode != BlackWhiteMode.None)
			{
				// This overload of ParseBlackWhiteMode maps the enum back to its attribute text.
				str = str + " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}

			string xml = "<a:spPr" + str + ">";
			

			if (transform2D != null)
			{
				xml += transform2D.ToString();
			}

            if (presetGeometry != null)
            {
                xml += presetGeometry.ToString();
            }

            if (customGeometryXml != null)
            {
                xml += customGeometryXml;
            }

			if(noFill != null)
			{
				xml += noFill.ToString();
			}

			if(solidFill != null)
			{
				xml += solidFill.ToString();
			}

            if(gradientFill != null)
            {
                xml += gradientFill.ToString();
            }

            if(pictureFill != null)
            {
                xml += pictureFill.ToString();
            }

            if(patternFill != null)
            {
                xml += patternFill.ToString();
            }

            if(groupFill != null)
            {
                xml += groupFill.ToString();
            }

            if(outline != null)
            {
                xml += outline.ToString();
            }

            if(effectList != null)
            {
                xml += effectList.ToString();
            }

            if(scene3D != null)
            {
                xml += scene3D.ToString();
            }

            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }           

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }
            
            xml += "</a:spPr>";

			return xml;
		}

		/// <summary>
		/// Matches only the output of an instance with nothing set and BlackWhiteMode None.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
            if (value == "<a:spPr></a:spPr>")
            {
                return true;
            }

            return false;
		}

		public ExtensionList ExtensionList
		{
			get
			{
				return extensionList;
			}
			set
			{
				extensionList = value;
			}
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

		public PictureFill PictureFill
		{
			get
			{
				return pictureFill;
			}
			set
			{
				pictureFill = value;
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

        /// <summary>
        /// Whatever string is assigned is inserted into ToString output unchanged, with no escaping
        /// or validation.
        /// </summary>
        public string CustomGeometryXml
        {
            get
            {
                return customGeometryXml;
            }
            set
            {
                customGeometryXml = value;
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

        public Transform2D Transform2D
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
