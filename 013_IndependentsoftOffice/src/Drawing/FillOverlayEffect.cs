/*
 * Holds a fillOverlay element in the drawing namespace with the same shape as a fill effect: a
 * blend mode and six optional fill slots. The reader constructor takes the blend attribute first.
 * It then scans forward, turning each matching child into a fill object, until the fillOverlay
 * element ends. Clone copies the slots that are set and the blend. ToString writes one opening
 * tag, every non-null fill, and the closing tag.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class FillOverlayEffect
	{
		private PictureFill pictureFill;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private NoFill noFill;
		private PatternFill patternFill;
		private SolidFill solidFill;
		/// <summary>
		/// The None default suppresses the blend attribute on output.
		/// </summary>
		private BlendMode blend = BlendMode.None;

		public FillOverlayEffect()
		{
		}

		internal FillOverlayEffect(OfficeXmlReader xmlReader)
		{
			ParseXML(xmlReader);
		}

		private void ParseXML(OfficeXmlReader xmlReader)
		{
			const string searchedElementName = "fillOverlay";
			string blendAttb = xmlReader.Reader.GetAttribute("blend");
			// An absent or empty blend attribute leaves blend at None.
			if (blendAttb != null && blendAttb.Length > 0)
			{
				blend = EnumHelper.ParseBlendMode(blendAttb);
			}

			while (true)
			{
				// Matching needs the drawing namespace and a start tag. Two children of the same
				// kind leave only the later one, and different kinds fill separate slots.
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
					// These two fills are built without the reader, so nothing inside grpFill or
					// noFill is parsed; the loop reads over those nodes.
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

				// Placed after the child checks so that an empty fillOverlay stops at once.
				// Otherwise the loop halts on the matching end tag and does not read past it.
				if (xmlReader.Reader.LocalName == searchedElementName && xmlReader.Reader.NamespaceURI == Constants.DrawingNamespace && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
				{
					break;
				}

				xmlReader.Reader.Read();
			}
		}

		public FillOverlayEffect Clone()
		{
			FillOverlayEffect clone = new FillOverlayEffect();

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

			// The blend mode is carried over directly; only the fill slots need their own Clone
			// calls.
			clone.blend = blend;

			return clone;
		}

		public override string ToString()
		{
			string attributes = "";

			if (this.blend != BlendMode.None)
			{
				// The spaces on both sides of the attribute give an opening tag like
				// <a:fillOverlay blend="…" >. When blend is None the tag is "<a:fillOverlay>".
				attributes = attributes + " blend=\"" + EnumHelper.GetString(blend) + "\" ";
			}

			string value = "<a:fillOverlay" + attributes + ">";

			// Fills appear in this order whatever order they were parsed in: none, solid,
			// gradient, picture, pattern, group. For example, if only PatternFill is set and blend
			// is None, the result is "<a:fillOverlay>", then the PatternFill markup, then
			// "</a:fillOverlay>".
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

			value += "</a:fillOverlay>";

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
