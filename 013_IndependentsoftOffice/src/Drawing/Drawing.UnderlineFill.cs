/*
 * Represents the a:uFill element, which carries the underline fill as one of six fill kinds.
 * Reading walks from the uFill start tag to its end tag and builds the matching fill object for
 * each recognised child. Picture, gradient, pattern and solid fills parse their own content from
 * the reader, while group and no-fill markers are created empty. More than one field can be set at
 * once, and ToString writes every non-null fill inside the uFill wrapper.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class UnderlineFill 
	{
		/// <summary>
		/// Each field is null unless that fill kind was read or assigned. The element names map
		/// blipFill to pictureFill, gradFill to gradientFill, grpFill to groupFill and pattFill to
		/// patternFill.
		/// </summary>
		private PictureFill pictureFill;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private NoFill noFill;
		private PatternFill patternFill;
		private SolidFill solidFill;

		public UnderlineFill()
		{
		}

		internal UnderlineFill(DocumentReader reader)
		{
			Read(reader);
		}

		private void Read(DocumentReader reader)
		{
			string richStart = "uFill";

			// Ends on the uFill end tag in Namespace.Default, or at once if uFill is self-closing.
			// Non-matching nodes are passed over by the Read below.
			while (!(reader.XmlReader.LocalName == richStart && reader.XmlReader.NamespaceURI == Namespace.Default && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
			{
				if(reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					pictureFill = new PictureFill(reader);
				}
				else if(reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					gradientFill = new GradientFill(reader);
				}
				else if(reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					// grpFill and noFill are built with their parameterless constructors and read
					// nothing from the reader.
					groupFill = new GroupFill();
				}
				else if(reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					noFill = new NoFill();
				}
				else if(reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					patternFill = new PatternFill(reader);
				}
				else if(reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.Default && reader.XmlReader.IsStartElement()) 
				{
					solidFill = new SolidFill(reader);
				}
	  
				// Moves one node past whatever was just handled, so the loop advances toward the
				// end tag.
				reader.XmlReader.Read(); 
			}
		}

		public UnderlineFill Clone()
		{
			UnderlineFill copy = new UnderlineFill();

			// Each fill is cloned only when present, leaving the copy's field null otherwise.
			if (this.pictureFill != null)
			{
				copy.pictureFill = this.pictureFill.Clone();
			}

			if (this.gradientFill != null)
			{
				copy.gradientFill = this.gradientFill.Clone();
			}

			if (this.groupFill != null)
			{
				copy.groupFill = this.groupFill.Clone();
			}

			if (this.noFill != null)
			{
				copy.noFill = this.noFill.Clone();
			}

			if (this.patternFill != null)
			{
				copy.patternFill = this.patternFill.Clone();
			}

			if (this.solidFill != null)
			{
				copy.solidFill = this.solidFill.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			// Fills are written in the order none, solid, gradient, picture, pattern, group,
			// whatever order they were read in. With no fill set the result is
			// <a:uFill></a:uFill>.
			string returnValue = "<a:uFill>";

			if (noFill != null)
			{
				returnValue += noFill.ToString();
			}

			if (solidFill != null)
			{
				returnValue += solidFill.ToString();
			}

			if (gradientFill != null)
			{
				returnValue += gradientFill.ToString();
			}

			if (pictureFill != null)
			{
				returnValue += pictureFill.ToString();
			}

			if (patternFill != null)
			{
				returnValue += patternFill.ToString();
			}

			if (groupFill != null)
			{
				returnValue += groupFill.ToString();
			}

			returnValue += "</a:uFill>";

			return returnValue;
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
	}
}
