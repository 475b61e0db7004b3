/*
 * Reads and writes the shape-properties element of a picture (pic:spPr). The reader constructor
 * walks the element's children and builds one object for each recognized DrawingML child. It keeps
 * the extension list as raw inner XML and stops at the closing spPr in the picture namespace.
 * ToString rebuilds the element with its children in a fixed order, whatever order they were read
 * in, and Clone copies each child through its own Clone. Each child kind has one field, so a
 * repeated child in the input replaces the earlier one.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Picture shape properties
    /// </summary>
		public class PictureShapeProperties
	{
		/// <summary>
		/// None means the bwMode attribute is omitted when ToString writes the element.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        /// <summary>
        /// Holds the inner XML of extLst; it is not parsed into objects.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// Records that extLst was present even when it had no content, so an empty
        /// &lt;a:extLst/&gt; is written back as &lt;a:extLst /&gt;.
        /// </summary>
        private bool hasExtensionList;

		/// <summary>
		/// Each child field stays null when its element is absent, and ToString writes only the
		/// fields that are not null.
		/// </summary>
		private PictureFill pictureFill;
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
		private Transform2D transform2D;

        /// <summary>
        /// Create a new picture shape properties
        /// </summary>
        public PictureShapeProperties()
		{

		}

        /// <summary>
        /// The reader must be positioned on the spPr start element, because parsing reads the
        /// bwMode attribute from the current node.
        /// </summary>
        internal PictureShapeProperties(XmlTextReaderExtended reader)
		{
            ParseShapeProperties(reader);
		}

        private void ParseShapeProperties(XmlTextReaderExtended reader)
		{
			string elementName      = "spPr";
			// GetAttribute gives null when the attribute is missing; both null and an empty value
			// leave the mode at None.
			string name             = reader.Reader.GetAttribute("bwMode");

			if(name != null && name.Length > 0)
			{
                blackWhiteMode = StaticEnumConverter.BlackWhiteModeEnumValue(name); 
			}

			// On the first pass the reader is still on spPr, so no child branch matches; for
			// <pic:spPr/> the empty-element test below breaks at once. After a recognized child,
			// control falls through to the end test and then to Read, which moves past wherever
			// the child parser left the reader.
			while (true)
			{
                if (IsDrawingStartElement(reader, "blipFill"))
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (IsDrawingStartElement(reader, "effectLst"))
                {
                    effectList = new EffectList(reader);
                }
                else if (IsDrawingStartElement(reader, "gradFill"))
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (IsDrawingStartElement(reader, "grpFill"))
                {
                    // grpFill and noFill are created without reading from the reader, so they
                    // capture no content from the input.
                    groupFill = new GroupFill();
                }
                else if (IsDrawingStartElement(reader, "ln"))
				{
					outline = new Outline(reader);
				}
				else if (IsDrawingStartElement(reader, "noFill"))
				{
					noFill = new NoFill();
				}
				else if (IsDrawingStartElement(reader, "pattFill"))
				{
					patternFill = new PatternFill(reader);
				}
				else if (IsDrawingStartElement(reader, "prstGeom"))
				{
					presetGeometry = new PresetGeometry(reader);
				}
				else if (IsDrawingStartElement(reader, "scene3d"))
				{
					scene3D = new Scene3D(reader);
				}
				else if (IsDrawingStartElement(reader, "solidFill"))
				{
					solidFill = new SolidFill(reader);
				}
				else if (IsDrawingStartElement(reader, "sp3d"))
				{
					shape3D = new Shape3D(reader);
				}
				else if (IsDrawingStartElement(reader, "xfrm"))
				{
					transform2D = new Transform2D(reader);
				}
                else if (IsDrawingStartElement(reader, "extLst"))
                {
                    hasExtensionList = true;
                    if (reader.Reader.IsEmptyElement)
                    {
                        // Skip moves past the empty extLst element.
                        reader.Reader.Skip();
                    }
                    else
                    {
                        // ReadInnerXml returns the children's markup and leaves the reader after
                        // the closing extLst.
                        extensionListXml = reader.Reader.ReadInnerXml();
                    }
                    // Both Skip and ReadInnerXml have already advanced the reader, so this skips
                    // the Read below, which would otherwise step over one more node; that node
                    // could be the closing spPr, and then the loop would miss its break.
                    continue;
                }

				// Requiring the picture namespace stops a nested element also named spPr in
				// another namespace from ending the loop.
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

        private static bool IsDrawingStartElement(XmlTextReaderExtended reader, string localName)
        {
            // Only a start tag in the DrawingML main namespace matches, so a closing tag such as
            // </a:ln> does not start a second parse.
            return reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement();
        }

        /// <summary>
        /// Clone shape properties list
        /// </summary>
        /// <returns>Cloned shape properties list</returns>
        public PictureShapeProperties Clone()
		{
			// The public constructor leaves every child null and the mode at None, so only the
			// fields set below carry over.
			PictureShapeProperties copy    = new PictureShapeProperties();

			copy.blackWhiteMode = blackWhiteMode;

			if(pictureFill != null)
			{
				copy.pictureFill = pictureFill.Clone();
			}

			if(effectList != null)
			{
				copy.effectList = effectList.Clone();
			}

			if(gradientFill != null)
			{
				copy.gradientFill = gradientFill.Clone();
			}

			if(groupFill != null)
			{
				copy.groupFill = groupFill.Clone();
			}

			if(outline != null)
			{
				copy.outline = outline.Clone();
			}

			if(noFill != null)
			{
				copy.noFill = noFill.Clone();
			}

			if(patternFill != null)
			{
				copy.patternFill = patternFill.Clone();
			}

			if(presetGeometry != null)
			{
				copy.presetGeometry = presetGeometry.Clone();
			}

			if(scene3D != null)
			{
				copy.scene3D = scene3D.Clone();
			}

			if(solidFill != null)
			{
				copy.solidFill = solidFill.Clone();
			}

			if(shape3D != null)
			{
				copy.shape3D = shape3D.Clone();
			}

			if(transform2D != null)
			{
				copy.transform2D = transform2D.Clone();
			}
            
            // Strings are immutable, so the copy can share the same reference.
            copy.extensionListXml = this.extensionListXml;
            copy.hasExtensionList = this.hasExtensionList;

            return copy;
		}

        /// <summary>
        /// Returns a String that represents the shape properties
        /// </summary>
        /// <returns>The string that represents the shape properties</returns>
		public override string ToString()
		{
			string attributes  = "";

			if(blackWhiteMode != BlackWhiteMode.None)
			{
				attributes += " bwMode=\"" + StaticEnumConverter.BlackWhiteModeStringValue(blackWhiteMode) + "\""; 
			}

			// The pic and a prefixes are written literally and no namespace declarations are added
			// here, so the result is a fragment for an enclosing element that binds them.
			string str  = "<pic:spPr" + attributes + ">";

			// Children are written in a fixed order: xfrm, prstGeom, the fills, ln, effectLst,
			// scene3d, sp3d, then extLst. If more than one fill field is set, each one is written.
			if(transform2D != null)
			{
				str += transform2D.ToString();
			}

			if(presetGeometry != null)
			{
				str += presetGeometry.ToString();
			}

			if(noFill != null)
			{
				str += noFill.ToString();
			}

			if(solidFill != null)
			{
				str += solidFill.ToString();
			}

			if(gradientFill != null)
			{
				str += gradientFill.ToString();
			}

			if(pictureFill != null)
			{
				str += pictureFill.ToString();
			}

			if(patternFill != null)
			{
				str += patternFill.ToString();
			}

			if(groupFill != null)
			{
				str += groupFill.ToString();
			}

			if(outline != null)
			{
				str += outline.ToString();
			}

			if(effectList != null)
			{
				str += effectList.ToString();
			}

			if(scene3D != null)
			{
				str += scene3D.ToString();
			}

			if(shape3D != null)
			{
				str += shape3D.ToString();
			}

			// The stored XML takes precedence over the flag. An empty string "" writes
			// <a:extLst></a:extLst>, while null with the flag set writes the self-closing form.
			if(extensionListXml != null)
			{
				str += "<a:extLst>" + extensionListXml + "</a:extLst>" ;
			}
			else if(hasExtensionList)
			{
				str += "<a:extLst />" ;
			}


			str += "</pic:spPr>";

		    return str;
        }

        internal static bool IsReplaceableElement(string name)
        {
            // Only the name "ln" gives true; every other name, including null, gives false.
            if (name == "ln")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets p extension list xml
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set
            {
                // Any non-null value is written by ToString whatever HasExtensionList holds, and
                // the value is inserted without escaping or checking.
                extensionListXml = value;
            }
        }

        /// <summary>
        /// Gets or sets p has extension list
        /// </summary>
        public bool HasExtensionList
        {
            get { return hasExtensionList; }
            set
            {
                // This setting has an effect only while ExtensionListXml is null; it then adds or
                // drops an empty extLst in the output.
                hasExtensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets the black white mode
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set
            {
                // Setting None removes the bwMode attribute from the output.
                blackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets p picture fill
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set
            {
                // Setting one fill does not clear the other fill fields, so ToString may write
                // several fills.
                pictureFill = value;
            }
        }

        /// <summary>
        /// Gets or sets p effect list
        /// </summary>
        public EffectList EffectList
        {
            get { return effectList; }
            set
            {
                effectList = value;
            }
        }

        /// <summary>
        /// Gets or sets p gradient fill
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set
            {
                gradientFill = value;
            }
        }

        /// <summary>
        /// Gets or sets p group fill
        /// </summary>
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set
            {
                groupFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the outline
        /// </summary>
        public Outline Outline
        {
            get { return outline; }
            set
            {
                // Null removes ln from the output.
                outline = value;
            }
        }

        /// <summary>
        /// Gets or sets p no fill
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set
            {
                noFill = value;
            }
        }

        /// <summary>
        /// Gets or sets p pattern fill
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set
            {
                patternFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the geometry
        /// </summary>
        public PresetGeometry PresetGeometry
        {
            get { return presetGeometry; }
            set
            {
                presetGeometry = value;
            }
        }

        /// <summary>
        /// Gets or sets p scene3d
        /// </summary>
        public Scene3D Scene3D
        {
            get { return scene3D; }
            set
            {
                scene3D = value;
            }
        }

        /// <summary>
        /// Gets or sets p solid fill
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set
            {
                solidFill = value;
            }
        }

        /// <summary>
        /// Gets or sets p shape3d
        /// </summary>
        public Shape3D Shape3D
        {
            get { return shape3D; }
            set
            {
                shape3D = value;
            }
        }

        /// <summary>
        /// Gets or sets p transform2d
        /// </summary>
        public Transform2D Transform2D
        {
            get { return transform2D; }
            set
            {
                // The transform is written first among the children, whatever order the properties
                // are set in.
                transform2D = value;
            }
        }
    }
}
