/*
 * Models a fillEffect element in the drawing namespace as an optional blend mode plus one slot for
 * each kind of fill. Parsing first reads the blend attribute. It then walks the element's nodes
 * and builds a fill object for each recognised child until the element closes. Clone copies every
 * non-null slot and the blend. ToString rebuilds the markup from whichever slots are set, so a
 * caller that assigns several fills gets all of them written.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class FillEffect
	{
		private PictureFill pictureFill;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private NoFill noFill;
		private PatternFill patternFill;
		private SolidFill solidFill;
		/// <summary>
		/// None means no blend attribute is written; any other value goes through
		/// EnumHelper.GetString.
		/// </summary>
		private BlendMode blend = BlendMode.None;

		public FillEffect()
		{
		}

		internal FillEffect(OfficeXmlReader xmlReader)
		{
			this.ParseXML(xmlReader);
		}

		private void ParseXML(OfficeXmlReader xmlReader)
		{
			const string searchedElementName = "fillEffect";
			string blendAttb = xmlReader.Reader.GetAttribute("blend");
			// A missing or empty blend attribute keeps the None default.
			if (blendAttb != null && blendAttb.Length > 0)
			{
				blend = EnumHelper.ParseBlendMode(blendAttb);
			}

			while (true)
			{
				// Only start tags in the drawing namespace match. A repeated child of the same
				// kind replaces the earlier one, while different kinds each land in their own
				// slot.
				if (xmlReader.Reader.LocalName == "blipFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.pictureFill = new PictureFill(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "gradFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.gradientFill = new GradientFill(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "grpFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					// grpFill and noFill objects are built without the reader, so their markup is
					// not read into them; the loop simply steps past it.
					this.groupFill = new GroupFill();
				}
				else if (xmlReader.Reader.LocalName == "noFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.noFill = new NoFill();
				}
				else if (xmlReader.Reader.LocalName == "pattFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.patternFill = new PatternFill(xmlReader);
				}
				else if (xmlReader.Reader.LocalName == "solidFill" && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && xmlReader.Reader.IsStartElement())
				{
					this.solidFill = new SolidFill(xmlReader);
				}

				// This runs after the child tests, so a self-closing fillEffect ends the loop on
				// its first pass. Otherwise the loop stops on the element's end tag and leaves the
				// reader there.
				if (xmlReader.Reader.LocalName == searchedElementName && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
				{
					break;
				}

				xmlReader.Reader.Read();
			}
		}

		public FillEffect Clone()
		{
			FillEffect clone = new FillEffect();

			if (this.pictureFill != null)
			{
				clone.pictureFill = this.pictureFill.Clone();
			}

			if (this.gradientFill != null)
			{
				clone.gradientFill = this.gradientFill.Clone();
			}

			if (this.groupFill != null)
			{
				clone.groupFill = this.groupFill.Clone();
			}

			if (this.noFill != null)
			{
				clone.noFill = this.noFill.Clone();
			}

			if (this.patternFill != null)
			{
				clone.patternFill = this.patternFill.Clone();
			}

			if (this.solidFill != null)
			{
				clone.solidFill = this.solidFill.Clone();
			}

			// BlendMode is copied by plain assignment along with the fill slots.
			clone.blend = blend;

			return clone;
		}

		public override string ToString()
		{
			string attributes = "";

			if (this.blend != BlendMode.None)
			{
				// The attribute text has a leading and a trailing space, giving an opening tag of
				// the form <a:fillEffect blend="…" >. With None the opening tag is just
				// "<a:fillEffect>".
				attributes = attributes + " blend=\"" + EnumHelper.GetString(blend) + "\" ";
			}

			string value = "<a:fillEffect" + attributes + ">";

			// Set fills are written in a fixed order: none, solid, gradient, picture, pattern,
			// group. For example, with only SolidFill set and no blend, the output is
			// "<a:fillEffect>", then the SolidFill markup, then "</a:fillEffect>".
			if (this.noFill != null)
			{
				value += noFill.ToString();
			}

			if (this.solidFill != null)
			{
				value += solidFill.ToString();
			}

			if (this.gradientFill != null)
			{
				value += gradientFill.ToString();
			}

			if (this.pictureFill != null)
			{
				value += pictureFill.ToString();
			}

			if (this.patternFill != null)
			{
				value += patternFill.ToString();
			}

			if (this.groupFill != null)
			{
				value += groupFill.ToString();
			}

			value += "</a:fillEffect>";

			return value;
		}

		public PictureFill PictureFill
		{
			get
			{
				return this.pictureFill;
			}
			set
			{
				this.pictureFill = value;
			}
		}

		public GradientFill GradientFill
		{
			get
			{
				return this.gradientFill;
			}
			set
			{
				this.gradientFill = value;
			}
		}

		public GroupFill GroupFill
		{
			get
			{
				return this.groupFill;
			}
			set
			{
				this.groupFill = value;
			}
		}

		public NoFill NoFill
		{
			get
			{
				return this.noFill;
			}
			set
			{
				this.noFill = value;
			}
		}

		public PatternFill PatternFill
		{
			get
			{
				return this.patternFill;
			}
			set
			{
				this.patternFill = value;
			}
		}

		public SolidFill SolidFill
		{
			get
			{
				return this.solidFill;
			}
			set
			{
				this.solidFill = value;
			}
		}

		public BlendMode Blend
		{
			get
			{
				return this.blend;
			}
			set
			{
				this.blend = value;
			}
		}
	}
}
