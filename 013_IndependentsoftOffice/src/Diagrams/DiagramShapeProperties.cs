/*
 * Holds the shape properties of a diagram shape: an optional black-and-white mode plus optional
 * fill, outline, effect, geometry, 3D and transform parts, each kept as a DrawingML object or left
 * null. The internal constructor reads them from an XML reader positioned on the spPr start
 * element. It hands each recognised child element to that part's own parser and stops on the
 * closing spPr tag in the diagram namespace. Clone deep-copies every non-null part. ToString
 * writes the parts back as a dgm:spPr element in a fixed order, leaving out null parts, and leaves
 * out the bwMode attribute when the mode is None.
 */
using System;
using System.Text;
using System.Xml;
using Independentsoft.Office.Diagrams;
using Drawing = Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams 
{
	public class DiagramShapeProperties 
	{
		/// <summary>
		/// None means no bwMode attribute was read or set, and ToString uses it to skip writing the
		/// attribute.
		/// </summary>
		private Drawing.BlackWhiteMode blackWhiteMode = Drawing.BlackWhiteMode.None;
		private Drawing.PictureFill pictureFill;
		private Drawing.EffectList effectList;
		private Drawing.GradientFill gradientFill;
		private Drawing.GroupFill groupFill;
		private Drawing.Outline outline;
		private Drawing.NoFill noFill;
		private Drawing.PatternFill patternFill;
		private Drawing.PresetGeometry presetGeometry;
		private Drawing.Scene3D scene3D;
		private Drawing.SolidFill solidFill;
		private Drawing.Shape3D shape3D;
		private Drawing.Transform2D transform2D;

		public DiagramShapeProperties()
		{
		}

		/// <summary>
		/// The reader must be on the spPr start element, since attributes are read before any Read
		/// call. On return it sits on that element's end tag, or on the element itself if it is
		/// empty.
		/// </summary>
		internal DiagramShapeProperties(XmlReaderWrapper reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReaderWrapper reader)
		{
			string elementName = "spPr";

			// bwMode is read first, while the reader is still on spPr; once the loop moves on,
			// GetAttribute would look at a child node instead. A missing or empty attribute leaves
			// the field at None.
			string attributeBlackWhiteMode = reader.Reader.GetAttribute("bwMode");

			if (attributeBlackWhiteMode != null && attributeBlackWhiteMode.Length > 0)
			{
				blackWhiteMode = BlackWhiteModeConverter.Convert(attributeBlackWhiteMode);
			}
			
			// Each pass checks the current node against the known child names in the DrawingML
			// main namespace, and a match hands the reader to that type's constructor, which
			// consumes the child. A later element of the same name overwrites the earlier value.
			// Unknown nodes are passed over by the Read at the end of the loop.
			while (true)
			{
				if (reader.Reader.LocalName == "blipFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					pictureFill = new Drawing.PictureFill(reader);
				}
				else if (reader.Reader.LocalName == "effectLst" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					effectList = new Drawing.EffectList(reader);
				}
				else if (reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					gradientFill = new Drawing.GradientFill(reader);
				}
				else if (reader.Reader.LocalName == "grpFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					// grpFill and noFill carry no content here, so these objects are made without
					// reading from the reader.
					groupFill = new Independentsoft.Office.Drawing.GroupFill();
				}
				else if (reader.Reader.LocalName == "ln" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					outline = new Drawing.Outline(reader);
				}
				else if (reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					noFill = new Independentsoft.Office.Drawing.NoFill();
				}
				else if (reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					patternFill = new Drawing.PatternFill(reader);
				}
				else if (reader.Reader.LocalName == "prstGeom" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					presetGeometry = new Drawing.PresetGeometry(reader);
				}
				else if (reader.Reader.LocalName == "scene3d" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					scene3D = new Drawing.Scene3D(reader);
				}
				else if (reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					solidFill = new Drawing.SolidFill(reader);
				}
				else if (reader.Reader.LocalName == "sp3d" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					shape3D = new Drawing.Shape3D(reader);
				}
				else if (reader.Reader.LocalName == "xfrm" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					transform2D = new Drawing.Transform2D(reader);
				}
				else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement()) 
				{
					// Extension lists are consumed whole and not stored, so they are not written
					// back by ToString.
					reader.Reader.ReadInnerXml();
				}

				// The loop exits on the spPr end tag, or on the first pass when spPr is empty, in
				// which case there are no children. Without this check, Read would carry on past
				// the element into the content that follows it.
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/diagram" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}
		
		/// <summary>
		/// Each part is copied through its own Clone, so later changes to the copy's parts leave
		/// this instance untouched, and null parts stay null.
		/// </summary>
		public DiagramShapeProperties Clone()
		{
			DiagramShapeProperties diagramShapeProperties = new DiagramShapeProperties();
			
			diagramShapeProperties.blackWhiteMode = blackWhiteMode;
			if (pictureFill != null)
			{
				diagramShapeProperties.pictureFill = pictureFill.Clone();
			}
			if (effectList != null)
			{
				diagramShapeProperties.effectList = effectList.Clone();
			}			
			if (gradientFill != null)
			{
				diagramShapeProperties.gradientFill = gradientFill.Clone();
			}			
			if (groupFill != null)
			{
				diagramShapeProperties.groupFill = groupFill.Clone();
			}			
			if (outline != null)
			{
				diagramShapeProperties.outline = outline.Clone();
			}			
			if (noFill != null)
			{
				diagramShapeProperties.noFill = noFill.Clone();
			}			
			if (patternFill != null)
			{
				diagramShapeProperties.patternFill = patternFill.Clone();
			}			
			if (presetGeometry != null)
			{
				diagramShapeProperties.presetGeometry = presetGeometry.Clone();
			}			
			if (scene3D != null)
			{
				diagramShapeProperties.scene3D = scene3D.Clone();
			}			
			if (solidFill != null)
			{
				diagramShapeProperties.solidFill = solidFill.Clone();
			}			
			if (shape3D != null)
			{
				diagramShapeProperties.shape3D = shape3D.Clone();
			}			
			if (transform2D != null)
			{
				diagramShapeProperties.transform2D = transform2D.Clone();
			}
			
			return diagramShapeProperties;
		}
		
		/// <summary>
		/// Output order is fixed no matter what order the parts were parsed in: xfrm, prstGeom, the
		/// fills, ln, effectLst, scene3d, then sp3d. Every fill that is set is written. Example:
		/// with BlackWhiteMode None and only an outline set, the result is &lt;dgm:spPr&gt;, the
		/// outline's XML, then &lt;/dgm:spPr&gt;.
		/// </summary>
		public override string ToString()
		{
			string property = "";
			
			if (blackWhiteMode != Drawing.BlackWhiteMode.None)
			{
				property = property + " bwMode=\"" + BlackWhiteModeConverter.Convert(blackWhiteMode) + "\"";	
			}
			
			// The opening and closing tags are written even when every part is null, which gives
			// an empty element pair.
			string xml = "<dgm:spPr" + property + ">";
			
			if (transform2D != null)
			{
				xml = xml + transform2D.ToString();
			}			
			if (presetGeometry != null)
			{
				xml = xml + presetGeometry.ToString();
			}			
			if (noFill != null)
			{
				xml = xml + noFill.ToString();
			}			
			if (solidFill != null)
			{
				xml = xml + solidFill.ToString();
			}			
			if (gradientFill != null)
			{
				xml = xml + gradientFill.ToString();
			}			
			if (pictureFill != null)
			{
				xml = xml + pictureFill.ToString();
			}			
			if (patternFill != null)
			{
				xml = xml + patternFill.ToString();
			}			
			if (groupFill != null)
			{
				xml = xml + groupFill.ToString();
			}			
			if (outline != null)
			{
				xml = xml + outline.ToString();
			}			
			if (effectList != null)
			{
				xml = xml + effectList.ToString();
			}			
			if (scene3D != null)
			{
				xml = xml + scene3D.ToString();
			}			
			if (shape3D != null)
			{
				xml = xml + shape3D.ToString();
			}
			
			xml = xml + "</dgm:spPr>";
			
			return xml;
		}

		/// <summary>
		/// Returns true only for the exact string "&lt;a:xfrm&gt;"; any other input, including
		/// null, gives false.
		/// </summary>
		internal static bool IsBlackWhiteModeSupported(string elementName)
		{
			if (elementName == "<a:xfrm>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Each setter stores whatever is passed, including null, and a null part is left out of
		/// the ToString output.
		/// </summary>
		public Drawing.BlackWhiteMode BlackWhiteMode
		{
			get{ return blackWhiteMode; }
			set{ blackWhiteMode = value; }
		}
		
		public Drawing.PictureFill PictureFill
		{
			get{ return pictureFill; }
			set{ pictureFill = value; }
		}
		
		public Drawing.EffectList EffectList
		{
			get{ return effectList; }
			set{ effectList = value; }
		}

		public Drawing.GradientFill GradientFill
		{
			get{ return gradientFill; }
			set{ gradientFill = value; }
		}
		
		public Drawing.GroupFill GroupFill
		{
			get{ return groupFill; }
			set{ groupFill = value; }
		}
		
		public Drawing.Outline Outline
		{
			get{ return outline; }
			set{ outline = value; }
		}
		
		public Drawing.NoFill NoFill
		{
			get{ return noFill; }
			set{ noFill = value; }
		}
		
		public Drawing.PatternFill PatternFill
		{
			get{ return patternFill; }
			set{ patternFill = value; }
		}
		
		public Drawing.PresetGeometry PresetGeometry
		{
			get{ return presetGeometry; }
			set{ presetGeometry = value; }
		}
		
		public Drawing.Scene3D Scene3D
		{
			get{ return scene3D; }
			set{ scene3D = value; }
		}
		
		public Drawing.SolidFill SolidFill
		{
			get{ return solidFill; }
			set{ solidFill = value; }
		}
		
		public Drawing.Shape3D Shape3D
		{
			get{ return shape3D; }
			set{ shape3D = value; }
		}
		
		public Drawing.Transform2D Transform2D
		{
			get{ return transform2D; }
			set{ transform2D = value; }
		}
	}
}
