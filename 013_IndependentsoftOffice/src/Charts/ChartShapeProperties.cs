/*
 * Holds the shape formatting of a chart element: fills, outline, effects, preset geometry, 3D
 * scene and shape settings, a 2D transform, a black-and-white mode and raw extension XML. The
 * internal constructor reads these from a chart "spPr" element by walking the XmlReader node by
 * node. Each recognised DrawingML child is handed to that part's own reading constructor. Clone
 * copies each set part through the part's own Clone, and ToString writes the parts back as a
 * "c:spPr" element in a fixed child order. Every part is optional, and a null field is left out of
 * the output.
 */
using System.Xml;
using Independentsoft.Office.Drawing;
using Independentsoft.Office;

namespace Independentsoft.Office.Charts
{
	public class ChartShapeProperties
	{
		private Independentsoft.Office.Drawing.PictureFill pictureFill;
		private Independentsoft.Office.Drawing.EffectList effectList;
		private Independentsoft.Office.Drawing.GradientFill gradientFill;
		private Independentsoft.Office.Drawing.GroupFill groupFill;
		private Independentsoft.Office.Drawing.Outline outline;
		private Independentsoft.Office.Drawing.NoFill noFill;
		private Independentsoft.Office.Drawing.PatternFill patternFill;
		private Independentsoft.Office.Drawing.PresetGeometry presetGeometry;
		private Independentsoft.Office.Drawing.Scene3D scene3D;
		private Independentsoft.Office.Drawing.SolidFill solidFill;
		private Independentsoft.Office.Drawing.Shape3D shape3D;
		private Independentsoft.Office.Drawing.Transform2D tranform2D;
		/// <summary>
		/// Extension list kept as the raw outer XML of the extLst element, so it is written back
		/// verbatim without being parsed.
		/// </summary>
		private string extensionList;	
		/// <summary>
		/// None counts as unset: ToString writes no bwMode attribute for it.
		/// </summary>
		private Independentsoft.Office.Drawing.BlackWhiteMode blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None;

		public ChartShapeProperties()
		{
		}

		/// <summary>
		/// Expects the reader to be on the spPr start element, because bwMode is read from the
		/// current node before the loop moves anywhere. It stops on the matching end tag, or on the
		/// element itself if that element is self-closing.
		/// </summary>
		internal ChartShapeProperties(AttributeReader reader)
		{	
			string endTagName = "spPr";
			string endTagNamespaceUri = "http://schemas.openxmlformats.org/drawingml/2006/chart";

			string attributeBlackWhiteMode = reader.Reader.GetAttribute("bwMode");

			// An absent or empty attribute leaves the default None in place.
			if(attributeBlackWhiteMode != null && attributeBlackWhiteMode.Length > 0)
			{
				blackWhiteMode = BlackWhiteModeEnum.Parse(attributeBlackWhiteMode);
			}

			// Each pass checks the current node against the known child names in the DrawingML
			// main namespace, then tests for the end of spPr, then advances one node. A child with
			// the same name in any other namespace is ignored. If a child appears twice, the later
			// one overwrites the earlier field.
			while(true)
			{
				if(reader.Reader.LocalName == "blipFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					pictureFill = new Independentsoft.Office.Drawing.PictureFill(reader);
				}
				else if(reader.Reader.LocalName == "effectLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					effectList = new Independentsoft.Office.Drawing.EffectList(reader);
				}
				else if(reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					gradientFill = new Independentsoft.Office.Drawing.GradientFill(reader);
				}
				else if(reader.Reader.LocalName == "grpFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					// grpFill and noFill carry no content, so they are created without passing the
					// reader.
					groupFill = new Independentsoft.Office.Drawing.GroupFill();
				}
				else if(reader.Reader.LocalName == "ln" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					outline = new Independentsoft.Office.Drawing.Outline(reader);
				}
				else if(reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					noFill = new Independentsoft.Office.Drawing.NoFill();
				}
				else if(reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					patternFill = new Independentsoft.Office.Drawing.PatternFill(reader);
				}
				else if(reader.Reader.LocalName == "prstGeom" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					presetGeometry = new Independentsoft.Office.Drawing.PresetGeometry(reader);
				}
				else if(reader.Reader.LocalName == "scene3d" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
				}
				else if(reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					solidFill = new Independentsoft.Office.Drawing.SolidFill(reader);
				}
				else if(reader.Reader.LocalName == "sp3d" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					shape3D = new Independentsoft.Office.Drawing.Shape3D(reader);
				}
				else if(reader.Reader.LocalName == "xfrm" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					tranform2D = new Independentsoft.Office.Drawing.Transform2D(reader);
				}
				else if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
				{
					// ReadOuterXml returns the whole element as a string and moves the reader past
					// it.
					extensionList = reader.Reader.ReadOuterXml();
				}
				
				// Matches both the closing tag and a self-closing element. For example, an empty
				// c:spPr ends on the first pass with all parts null and the mode still None. The
				// chart namespace must match, so an spPr in another namespace does not end the
				// loop.
				if(reader.Reader.LocalName == endTagName && reader.Reader.NamespaceURI == endTagNamespaceUri)
				{
					if(reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// The copy gets its parts through each part's own Clone, so the two instances do not share
		/// those part objects. The extension XML string is shared, which is harmless because
		/// strings are immutable.
		/// </summary>
		public ChartShapeProperties Clone()
		{
			ChartShapeProperties copy = new ChartShapeProperties();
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
			if(tranform2D != null)
			{
				copy.tranform2D = tranform2D.Clone();
			}

			copy.extensionList = extensionList;

			return copy;
		}

		public override string ToString()
		{
			string attributes = "";

			// Only a mode other than None produces the attribute, which mirrors how the reader
			// leaves None when bwMode is absent.
			if(blackWhiteMode != Independentsoft.Office.Drawing.BlackWhiteMode.None)
			{
				attributes += " bwMode=\"" + BlackWhiteModeEnum.ToString(blackWhiteMode) + "\"";
			}

			// The element is always opened and closed. For example, with every part null and the
			// mode None, the result is "<c:spPr></c:spPr>".
			string retval = "<c:spPr" + attributes + ">";

			// Children are written in this fixed order: transform, geometry, fills, outline,
			// effects, scene3d, sp3d, extLst. The order does not depend on the order in which they
			// were read. Every non-null fill is written, so setting more than one fill emits them
			// all.
			if(tranform2D != null)
			{
				retval += tranform2D.ToString();
			}			
			if(presetGeometry != null)
			{
				retval += presetGeometry.ToString();	
			}						
			if(noFill != null)
			{
				retval += noFill.ToString();
			}			
			if(solidFill != null)
			{
				retval += solidFill.ToString();	
			}			
			if(gradientFill != null)
			{
				retval += gradientFill.ToString();	
			}
			if(pictureFill != null)
			{
				retval += pictureFill.ToString();
			}
			if(patternFill != null)
			{
				retval += patternFill.ToString();	
			}
			if(groupFill != null)
			{
				retval += groupFill.ToString();
			}
			if(outline != null)
			{
				retval += outline.ToString();
			}
			if(effectList != null)
			{
				retval += effectList.ToString();
			}
			if(scene3D != null)
			{
				retval += scene3D.ToString();
			}
			if(shape3D != null)
			{
				retval += shape3D.ToString();
			}
			// An empty string is treated like null and adds nothing.
			if((extensionList != null) && (extensionList.Length > 0))
			{
				retval += extensionList;	
			}

			retval += "</c:spPr>";

			return retval;
		}

		/// <summary>
		/// Lets a parent parser decide from the local name alone whether to hand a node to this
		/// class. The namespace is not checked here.
		/// </summary>
		internal static bool IsResponsible(string localName)
		{
			if(localName == "spPr")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reading and writing this property go straight to the field. Setting None suppresses the
		/// bwMode attribute on output.
		/// </summary>
		public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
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
		/// Each fill property is independent: setting one does not clear the others, and assigning
		/// null removes that part from the output.
		/// </summary>
		public Independentsoft.Office.Drawing.PictureFill PictureFill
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

		public Independentsoft.Office.Drawing.EffectList EffectList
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

		public Independentsoft.Office.Drawing.GradientFill GradientFill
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

		public Independentsoft.Office.Drawing.GroupFill GroupFill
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

		public Independentsoft.Office.Drawing.Outline Outline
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

		public Independentsoft.Office.Drawing.NoFill NoFill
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

		public Independentsoft.Office.Drawing.PatternFill PatternFill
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

		public Independentsoft.Office.Drawing.PresetGeometry PresetGeometry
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

		public Independentsoft.Office.Drawing.SolidFill SolidFill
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

		public Independentsoft.Office.Drawing.Shape3D Shape3D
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
		
		/// <summary>
		/// Backed by the tranform2D field, which is also the field the reader, Clone and ToString
		/// use.
		/// </summary>
		public Independentsoft.Office.Drawing.Transform2D Transform2D
		{
			get
			{
				return tranform2D;
			}
			set
			{	
				tranform2D = value;
			}
		}
	}
}
