/*
 * Holds the visual properties of a chart-drawing group (cdr:grpSpPr): an optional bwMode attribute
 * plus optional transform, fills, effects, 3D scene and extension list. Parse reads the bwMode
 * attribute from the start tag. It then fills one field per recognised DrawingML child element
 * until the grpSpPr end tag. Every object field stays null unless it is parsed or assigned. Clone
 * copies the present parts deeply, and ToString writes each non-null part in a fixed order.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	public class GroupShapeProperties
	{
        /// <summary>
        /// The fill fields are independent of one another. Assigning one does not clear the others,
        /// and ToString writes every non-null fill.
        /// </summary>
        private PictureFill pictureFill = null;
        private EffectDag effectDag = null;
        private EffectList effectList = null;
        private GradientFill gradientFill = null;
        private GroupFill groupFill = null;
        private NoFill noFill = null;
        private PatternFill patternFill = null;
        private Independentsoft.Office.Drawing.Scene3D scene3D = null;
        private SolidFill solidFill = null;
        private TransformGroup2D transformGroup2D = null;
        private Independentsoft.Office.Drawing.ExtensionList extensionList = null;

		/// <summary>
		/// None means no attribute was given. ToString then leaves bwMode out.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        
		public GroupShapeProperties()
		{

		}

        internal GroupShapeProperties(InternalXmlReader reader)
        {
			Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string objectName = "grpSpPr";

            // Must be read before the loop while the reader is still on the grpSpPr start tag,
            // because Read moves off it. A missing or empty attribute leaves the mode at None.
            string blackWhiteModeAttribute = reader.XmlReader.GetAttribute("bwMode");
            if (blackWhiteModeAttribute != null && blackWhiteModeAttribute.Length > 0)
            {
                blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeAttribute);
            }

            while (true)
            {
				// Children are matched by name in the DrawingML main namespace. If an element
				// repeats, the later one replaces the earlier.
				if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					pictureFill = new PictureFill(reader);
				}
				else if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					effectDag = new EffectDag(reader);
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
					// grpFill and noFill objects are created without the reader, so nothing inside
					// those elements is read into them.
					groupFill = new GroupFill();
				}
				else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					noFill = new NoFill();
				}
				else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					patternFill = new PatternFill(reader);
				}
				else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
				}
				else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					solidFill = new SolidFill(reader);
				}
				else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					transformGroup2D = new TransformGroup2D(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}

                // Ends on the grpSpPr end tag in the chartDrawing namespace, or at once for a
                // self-closing grpSpPr, leaving the reader on that node.
                if (reader.XmlReader.LocalName == objectName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GroupShapeProperties Clone()
        {
            GroupShapeProperties cloned = new GroupShapeProperties();
            
            // The mode is an enum value, so plain assignment copies it.
            cloned.blackWhiteMode = blackWhiteMode;

            if (extensionList != null)
			{
				cloned.extensionList = extensionList.Clone();
			}
			if (pictureFill != null)
			{
				cloned.pictureFill = pictureFill.Clone();
			}
			if (effectDag != null)
			{
				cloned.effectDag = effectDag.Clone();
			}
			if (effectList != null)
			{
				cloned.effectList = effectList.Clone();
			}
			if (gradientFill != null)
			{
				cloned.gradientFill = gradientFill.Clone();
			}
			if (groupFill != null)
			{
				cloned.groupFill = groupFill.Clone();
			}
			if (noFill != null)
			{
				cloned.noFill = noFill.Clone();
			}
			if (patternFill != null)
			{
				cloned.patternFill = patternFill.Clone();
			}
			if (scene3D != null)
			{
				cloned.scene3D = scene3D.Clone();
			}
			if (solidFill != null)
			{
				cloned.solidFill = solidFill.Clone();
			}
			if (transformGroup2D != null)
			{
				cloned.transformGroup2D = transformGroup2D.Clone();
			}
            
            return cloned;
        }

        /// <summary>
        /// Example: with the mode left at None and only solidFill set, the output is the bare
        /// grpSpPr start tag, the solid fill's XML, then the end tag.
        /// </summary>
        public override string ToString()
        {
			string blackWhiteModeAttribute = "";
			if (blackWhiteMode != BlackWhiteMode.None)
			{
                // The same helper name that turned the attribute string into the enum during Parse
                // is called here with the enum to produce the attribute text.
                blackWhiteModeAttribute += " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}

			string xml = "<cdr:grpSpPr" + blackWhiteModeAttribute + ">";

			// Fixed output order: xfrm, noFill, solidFill, gradFill, blipFill, pattFill, grpFill,
			// effectDag, effectLst, scene3d, extLst. This order applies however the input was
			// ordered.
			if (transformGroup2D != null)
			{
				xml += transformGroup2D.ToString(); 
			}
			if (noFill != null)
			{
				xml += noFill.ToString();
			}
			if (solidFill != null)
			{
                xml += solidFill.ToString();
			}
			if (gradientFill != null)
			{
                xml += gradientFill.ToString();
			}
			if (pictureFill != null)
			{
				xml += pictureFill.ToString();
			}
			if (patternFill != null)
			{
                xml += patternFill.ToString();
			}
			if (groupFill != null)
			{
				xml += groupFill.ToString();
			}
			if (effectDag != null)
			{
                xml += effectDag.ToString();
			}
			if (effectList != null)
			{
				xml += effectList.ToString();
			}
			if (scene3D != null)
			{
				xml += scene3D.ToString();
			}
			if (extensionList != null)
			{
				xml += extensionList.ToXml("a:extLst");
			}

			xml += "</cdr:grpSpPr>";

			return xml;
        }

		/// <summary>
		/// True only for the exact output of an instance with no bwMode and no child parts.
		/// </summary>
		internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:grpSpPr></cdr:grpSpPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The setters store the given object as is, so later changes to it show in this instance's
        /// output. Setting null drops that part from ToString.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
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

		public EffectDag EffectDag
		{
			get
			{ 
				return effectDag;
			}
			set
			{ 
				effectDag = value;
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

		public Independentsoft.Office.Drawing.Scene3D Scene3D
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

		public TransformGroup2D TransformGroup2D
		{
			get
			{ 
				return transformGroup2D;
			}
			set
			{ 
				transformGroup2D = value;
			}
		}
    }
}
