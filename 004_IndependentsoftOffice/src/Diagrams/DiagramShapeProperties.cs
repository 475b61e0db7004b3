/*
 * Reads and writes a diagram shape's visual properties: the dgm:spPr element, with its optional
 * bwMode attribute and its DrawingML fill, outline, effect, 3-D, geometry, transform and extension
 * children. The reader constructor marks the instance as present and hands each recognised child
 * element to that part's own type, using the same reader. Each part is kept in its own field, and
 * the public properties give get and set access to it. ToString rebuilds the element in a fixed
 * child order. IsEmpty recognises the output that has nothing set. Clone copies the mode and the
 * flag and clones every part that is set.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class DiagramShapeProperties
	{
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
		private ExtensionList extensionList;		
		/// <summary>
		/// Set to true only by the reader constructor and carried over by Clone. The parameterless
		/// constructor leaves it false, so it tells apart an instance built from XML from one built
		/// in code.
		/// </summary>
		internal bool present			= false; 		
		/// <summary>
		/// None is the "not set" value. ToString omits the bwMode attribute while the field holds
		/// it.
		/// </summary>
		private BlackWhiteMode blackWhiteMode	= BlackWhiteMode.None;
	
		public DiagramShapeProperties()
		{
			
		}

        /// <summary>
        /// Precondition: the reader is positioned on the dgm:spPr start element, because Parse
        /// reads the bwMode attribute from the current node before it moves on.
        /// </summary>
        internal DiagramShapeProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

		private void Parse(InternalXmlReader reader)
        {
            string localName = "spPr";

            // Read before the loop starts, because after the first Read the reader sits on a child
            // node and GetAttribute would look at that node instead.
            string bwMode = reader.XmlReader.GetAttribute("bwMode");

            // An absent or empty attribute leaves the mode at None, so ToString writes no bwMode
            // for it.
            if (bwMode != null && bwMode.Length > 0)
            {
                blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(bwMode);
            }      
          
            // Each pass tests the current node against the child names in the DrawingML main
            // namespace. A matching start element goes to that part's constructor, which reads
            // from the same reader and so shares its position. If a child name appears twice, the
            // later element replaces the earlier one in its field. Nodes that match nothing are
            // passed over.
            do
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
                    // GroupFill and NoFill are created without the reader, so nothing is parsed
                    // from them. The next Read simply moves past their start tag.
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
                
                // Exit test, run after the dispatch above: the current node is spPr in the diagram
                // namespace and is either its end tag or a self-closing tag. For a self-closing
                // dgm:spPr this holds on the first pass, so only bwMode is taken.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }while(true);
        }

		/// <summary>
		/// Builds a new instance and copies bwMode. Every part that is not null is replaced by the
		/// result of its own Clone call, including the extension list, which has no public
		/// property. Parts that are null stay null.
		/// </summary>
		public DiagramShapeProperties Clone()
		{
			DiagramShapeProperties copy		= new DiagramShapeProperties();			
			copy.blackWhiteMode = this.blackWhiteMode;

			if(this.pictureFill != null)
			{
				copy.pictureFill = this.pictureFill.Clone();
			}
			
			if(this.effectList != null)
			{
				copy.effectList = this.effectList.Clone();
			}
			
			if(this.gradientFill != null)
			{
				copy.gradientFill = this.gradientFill.Clone();
			}
			
			if(this.groupFill != null)
			{
				copy.groupFill = this.groupFill.Clone();
			}
			
			if(this.outline != null)
			{
				copy.outline = this.outline.Clone();
			}
			
			if(this.noFill != null)
			{
				copy.noFill = this.noFill.Clone();
			}
			
			if(this.patternFill != null)
			{
				copy.patternFill = this.patternFill.Clone();
			}
			
			if(this.presetGeometry != null)
			{
				copy.presetGeometry = this.presetGeometry.Clone();
			}
			
			if(this.scene3D != null)
			{
				copy.scene3D = this.scene3D.Clone();
			}
			
			if(this.solidFill != null)
			{
				copy.solidFill = this.solidFill.Clone();
			}
			
			if(this.shape3D != null)
			{
				copy.shape3D = this.shape3D.Clone();
			}
			
			if(this.transform2D != null)
			{
				copy.transform2D = this.transform2D.Clone();
			}
			
			if(this.extensionList != null)
			{
				copy.extensionList = this.extensionList.Clone();
			}

			// Copied so that a clone of a parsed instance still reports that it was read from XML.
			copy.present = this.present;
			
			return copy;
		}
		
		/// <summary>
		/// Child order in the output is fixed and does not depend on the order in the source
		/// document: xfrm, prstGeom, the fills, ln, effectLst, scene3d, sp3d, extLst. Each fill
		/// that is set is written, so if several fill properties are set, all of them appear.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			
			if(blackWhiteMode != BlackWhiteMode.None)
			{
				// The attribute text comes from DrawingEnumUtil, the same helper Parse uses to
				// read it.
				attributes = attributes + " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}
			
			// The element is always written with separate open and close tags and is never
			// self-closing. IsEmpty relies on that exact form.
			string xml = "<dgm:spPr" + attributes + ">";
            			
			if(transform2D != null)
			{
				xml += transform2D.ToString();
			}
			
			if(presetGeometry != null)
			{
				xml += presetGeometry.ToString();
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
			
			if(shape3D != null)
			{
				xml += shape3D.ToString();
			}

			if(extensionList != null)
			{
				// Unlike the other parts, the extension list is written through ToXml, which is
				// given the qualified element name a:extLst.
				xml += extensionList.ToXml("a:extLst");
			}

			xml += "</dgm:spPr>";
			
			return xml;
		}
		
		/// <summary>
		/// Does an exact string compare against what ToString returns when bwMode is None and every
		/// part is null. Any attribute, any child or any extra whitespace makes it false. For
		/// example, with bwMode set, the value starts "&lt;dgm:spPr bwMode=" and the result is
		/// false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<dgm:spPr></dgm:spPr>")
			{
				return true;
			}
		
			return false;
		}
		
		/// <summary>
		/// Plain accessor. Setting None removes the bwMode attribute from the output of ToString.
		/// </summary>
		public BlackWhiteMode BlackWhiteMode
		{
			get
			{
				return this.blackWhiteMode;
			}		
			set
			{
				this.blackWhiteMode = value;
			}
		}
		
		/// <summary>
		/// The part properties below are plain get/set. Assigning null drops that part from
		/// ToString and Clone, and assigning a new object replaces it without copying it.
		/// </summary>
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
