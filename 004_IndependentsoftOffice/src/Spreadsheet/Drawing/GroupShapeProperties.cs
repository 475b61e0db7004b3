/*
 * Models the grpSpPr element of a group shape: a black-and-white mode attribute plus optional
 * transform, fill, effect, 3D scene and extension-list children. Parse reads the attribute first,
 * while the reader still sits on the opening tag. It then hands each recognised child to its own
 * reading constructor, keeping only the raw XML of the extension list. Every child is a separate
 * nullable field, so ToString writes only the ones that are set, in one fixed order that does not
 * depend on the order they were read or assigned. Clone copies the mode and extension text and
 * clones each non-null child, giving an independent copy.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class GroupShapeProperties
	{
		/// <summary>
		/// None means no bwMode attribute. Parse leaves the field unchanged when the attribute is
		/// missing or empty, and ToString writes the attribute only for other values.
		/// </summary>
		private Independentsoft.Office.Drawing.BlackWhiteMode blackWhiteMode	= Independentsoft.Office.Drawing.BlackWhiteMode.None;
		/// <summary>
		/// The fill fields are independent. Nothing here clears one when another is set, and
		/// ToString writes every non-null one.
		/// </summary>
		private Independentsoft.Office.Drawing.PictureFill pictureFill;
		private Independentsoft.Office.Drawing.EffectDag effectDag;
		private Independentsoft.Office.Drawing.EffectList effectList;
		private Independentsoft.Office.Drawing.GradientFill gradientFill;
		private Independentsoft.Office.Drawing.GroupFill groupFill;
		private Independentsoft.Office.Drawing.NoFill noFill;
		private Independentsoft.Office.Drawing.PatternFill patternFill;
		private Independentsoft.Office.Drawing.Scene3D scene3D; 
		private Independentsoft.Office.Drawing.SolidFill solidFill;
		private Independentsoft.Office.Drawing.TransformGroup2D transformGroup2D;
		private string extensionList;

		public GroupShapeProperties()
		{

		}
		
		internal GroupShapeProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// This must run before the loop, because after the first Read the reader is no longer
			// on the grpSpPr start tag that holds the attribute.
			string bwMode = reader.XmlReader.GetAttribute("bwMode");

			if(bwMode != null && bwMode.Length > 0)
			{
				// Maps the attribute text to the enum. ToString calls the overload that takes the
				// enum to turn it back into text.
				blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(bwMode);
			}

			while (true)
			{
				if(reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					pictureFill = new Independentsoft.Office.Drawing.PictureFill(reader);
				}
				else if(reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					effectDag = new Independentsoft.Office.Drawing.EffectDag(reader);
				}
				else if(reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					effectList = new Independentsoft.Office.Drawing.EffectList(reader);
				}
				else if(reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					gradientFill = new Independentsoft.Office.Drawing.GradientFill(reader);
				}
				else if(reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// Group fill and no fill are created without the reader, so only the presence
					// of the element is recorded.
					groupFill = new Independentsoft.Office.Drawing.GroupFill();
				}
				else if(reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					noFill = new Independentsoft.Office.Drawing.NoFill();
				}
				else if(reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					patternFill = new Independentsoft.Office.Drawing.PatternFill(reader);
				}
				else if(reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
				}
				else if(reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					solidFill = new Independentsoft.Office.Drawing.SolidFill(reader);
				}
				else if(reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					transformGroup2D = new Independentsoft.Office.Drawing.TransformGroup2D(reader);
				}
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// Kept as its outer XML and written back unchanged.
					extensionList = reader.XmlReader.ReadOuterXml();
				}

				// The loop ends at the closing grpSpPr tag, or at once when grpSpPr is an empty
				// element, such as one that carries only a bwMode attribute.
				if(reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each child is cloned only when present, so a null field stays null in the copy.
		/// </summary>
		public GroupShapeProperties Clone()
		{
			GroupShapeProperties copy = new GroupShapeProperties();

			copy.blackWhiteMode = blackWhiteMode;
			copy.extensionList = extensionList;

			if(pictureFill != null)
			{
				copy.pictureFill = pictureFill.Clone();
			}

			if(effectDag != null)
			{
				copy.effectDag = effectDag.Clone();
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

			if(noFill != null)
			{
				copy.noFill = noFill.Clone();
			}

			if(patternFill != null)
			{
				copy.patternFill = patternFill.Clone();
			}

			if(scene3D != null)
			{
				copy.scene3D = scene3D.Clone();
			}
 
			if(solidFill != null)
			{
				copy.solidFill = solidFill.Clone();
			}

			if(transformGroup2D != null)
			{
				copy.transformGroup2D = transformGroup2D.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Example: with the mode at None and only noFill set, the result is "&lt;xdr:grpSpPr&gt;"
		/// followed by the noFill XML and "&lt;/xdr:grpSpPr&gt;". Setting a mode other than None
		/// adds a bwMode attribute to the opening tag.
		/// </summary>
		public override string ToString()
		{
			string bwModeString = "";

			if(blackWhiteMode != Independentsoft.Office.Drawing.BlackWhiteMode.None)
			{
				bwModeString = " bwMode=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}

			// Children follow in this order: xfrm, the fills (none, solid, gradient, picture,
			// pattern, group), effectDag, effectLst, scene3d, then extLst.
			string result = "<xdr:grpSpPr" + bwModeString + ">";
			
			if(transformGroup2D != null)
			{
				result += transformGroup2D.ToString();
			}

			if(noFill != null)
			{
				result += noFill.ToString();
			}

			if(solidFill != null)
			{
				result += solidFill.ToString();
			}

			if(gradientFill != null)
			{
				result += gradientFill.ToString();
			}

			if(pictureFill != null)
			{
				result += pictureFill.ToString();
			}

			if(patternFill != null)
			{
				result += patternFill.ToString();
			}

			if(groupFill != null)
			{
				result += groupFill.ToString();
			}

			if(effectDag != null)
			{
				result += effectDag.ToString();
          	}

			if(effectList != null)
			{
				result += effectList.ToString();
			}

			if(scene3D != null)
			{
				result += scene3D.ToString();
			}

			if(extensionList != null && extensionList.Length > 0)
			{
				result += extensionList;
			}

			result += "</xdr:grpSpPr>";

			return result;
		}

		/// <summary>
		/// True only for the exact text ToString gives when the mode is None and no child is set.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<xdr:grpSpPr></xdr:grpSpPr>")
			{
				return true;
			}
			
			return false;
		}
        
		/// <summary>
		/// These properties give direct access to the fields. Assigning null removes that child
		/// from the output.
		/// </summary>
		public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
		{
		    set
	        {
			    blackWhiteMode = value;
	        }
			get
			{
				return blackWhiteMode;
			}
	    }

		public Independentsoft.Office.Drawing.PictureFill PictureFill
		{
		    set
	        {
			    pictureFill = value;
	        }
			get
			{
				return pictureFill;
			}
	    }

		public Independentsoft.Office.Drawing.EffectDag EffectDag
		{
		    set
	        {
			    effectDag = value;
	        }
			get
			{
				return effectDag;
			}
	    }

		public Independentsoft.Office.Drawing.EffectList EffectList
		{
		    set
	        {
			    effectList = value;
	        }
			get
			{
				return effectList;
			}
	    }

		public Independentsoft.Office.Drawing.GradientFill GradientFill
		{
		    set
	        {
			    gradientFill = value;
	        }
			get
			{
				return gradientFill;
			}
	    }

		public Independentsoft.Office.Drawing.GroupFill GroupFill
		{
		    set
	        {
			    groupFill = value;
	        }
			get
			{
				return groupFill;
			}
	    }

		public Independentsoft.Office.Drawing.NoFill NoFill
		{
		    set
	        {
			    noFill = value;
	        }
			get
			{
				return noFill;
			}
	    }

		public Independentsoft.Office.Drawing.PatternFill PatternFill
		{
		    set
	        {
			    patternFill = value;
	        }
			get
			{
				return patternFill;
			}
	    }

		public Independentsoft.Office.Drawing.Scene3D Scene3D
		{
		    set
	        {
			    scene3D = value;
	        }
			get
			{
				return scene3D;
			}
	    }

		public Independentsoft.Office.Drawing.SolidFill SolidFill
		{
		    set
	        {
			    solidFill = value;
	        }
			get
			{
				return solidFill;
			}
	    }

		public Independentsoft.Office.Drawing.TransformGroup2D TransformGroup2D
		{
		    set
	        {
			    transformGroup2D = value;
	        }
			get
			{
				return transformGroup2D;
			}
	    }
	}
}
