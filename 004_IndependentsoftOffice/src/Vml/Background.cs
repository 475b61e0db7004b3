/*
 * Reads a VML background element from an XML reader into fields, writes it back as markup through
 * ToString, and deep-copies it through Clone. Parse reads every attribute first and then moves the
 * reader forward until it reaches the end of the background element, building a Fill from any
 * nested fill child on the way. Unset values keep defaults of null, None or true. ToString writes
 * only the values that differ from those defaults, so defaults are left out of the output.
 * Attributes from the office namespace are read by namespace URI and written with the o: prefix.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class Background : IVmlElement, IContentElement
	{
		private string fillColor;
		private string id;
		private Fill fill;
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
		private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
		private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
		/// <summary>
		/// Defaults to true, and only a false value is written, as filled="f".
		/// </summary>
		private bool isFilled = true;
		private ScreenSize targetScreenSize = ScreenSize.None;

		public Background()
		{
		}

		/// <summary>
		/// The reader must be on the background start element; when this returns, the reader is on
		/// the matching end element, or still on the element itself if it was empty.
		/// </summary>
		internal Background(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "background";

			this.fillColor = reader.XmlReader.GetAttribute("fillcolor");
			this.id = reader.XmlReader.GetAttribute("id");

			// The three black-and-white modes and the target screen size are looked up in the
			// office namespace, while fillcolor, id and filled have no namespace.
			string bwMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
			string bwNormal = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
			string bwPure = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
			string filled = reader.XmlReader.GetAttribute("filled");
			string targetScreenSize = reader.XmlReader.GetAttribute("targetscreensize", "urn:schemas-microsoft-com:office:office");

			// A missing or empty attribute leaves the field at its default rather than passing an
			// empty string to the parser.
			if (bwMode != null && bwMode.Length > 0)
			{
				this.blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwMode);
			}

			if (bwNormal != null && bwNormal.Length > 0)
			{
				this.normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwNormal);
			}

			if (bwPure != null && bwPure.Length > 0)
			{
				this.pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwPure);
			}

			if (filled != null && filled.Length > 0)
			{
				this.isFilled = VmlEnumUtil.ParseTrueFalse(filled);
			}

			if (targetScreenSize != null && targetScreenSize.Length > 0)
			{
				this.targetScreenSize = VmlEnumUtil.ParseScreenSize(targetScreenSize);
			}

			// The fill check runs before the end check, so a fill child is consumed by the Fill
			// constructor before the loop reads past it. Each fill found replaces the previous
			// one. For an empty <v:background/>, the first pass breaks at once because
			// IsEmptyElement is true.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					this.fill = new Fill(reader);
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a new empty list on each call, so callers get no child content from this
		/// element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Fill is copied through its own Clone so the copy does not share it, and strings and
		/// enums are assigned directly.
		/// </summary>
		public Background Clone()
		{
			Background copy = new Background();
			copy.blackWhiteMode = this.blackWhiteMode;
			if (this.fill != null)
			{
				copy.fill = this.fill.Clone();
			}
			copy.fillColor = this.fillColor;
			copy.id = this.id;
			copy.isFilled = this.isFilled;
			copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
			copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
			copy.targetScreenSize = this.targetScreenSize;
			return copy;
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The attribute string is built in a fixed order: id, fillcolor, filled, then the office
		/// attributes. For example, id "b1" with IsFilled false gives &lt;v:background id="b1"
		/// filled="f"&gt;&lt;/v:background&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (this.id != null)
			{
				attributes = attributes + " id=\"" + Util.EncodeEscapeCharacters(this.id) + "\"";
			}

			if (this.fillColor != null)
			{
				attributes = attributes + " fillcolor=\"" + Util.EncodeEscapeCharacters(this.fillColor) + "\"";
			}

			if (!this.isFilled)
			{
				attributes = attributes + " filled=\"f\"";
			}

			if (this.blackWhiteMode != BlackWhiteMode.None)
			{
				// The enum-to-string overload of ParseBlackWhiteMode turns the stored mode back
				// into attribute text, the reverse of its use in Parse.
				attributes = attributes + " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.blackWhiteMode) + "\"";
			}

			if (this.normalBlackWhiteMode != BlackWhiteMode.None)
			{
				attributes = attributes + " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.normalBlackWhiteMode) + "\"";
			}

			if (this.pureBlackWhiteMode != BlackWhiteMode.None)
			{
				attributes = attributes + " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.pureBlackWhiteMode) + "\"";
			}

			if (this.targetScreenSize != ScreenSize.None)
			{
				attributes = attributes + " o:targetscreensize=\"" + VmlEnumUtil.ParseScreenSize(this.targetScreenSize) + "\"";
			}

			// A separate closing tag is always written, even when there is no fill inside.
			string xml = "<v:background" + attributes + ">";

			if (this.fill != null)
			{
				xml = xml + this.fill.ToString();
			}

			xml = xml + "</v:background>";

			return xml;
		}

		public Fill Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		public BlackWhiteMode BlackWhiteMode
		{
			get { return blackWhiteMode; }
			set { blackWhiteMode = value; }
		}

		public BlackWhiteMode NormalBlackWhiteMode
		{
			get { return normalBlackWhiteMode; }
			set { normalBlackWhiteMode = value; }
		}

		public BlackWhiteMode PureBlackWhiteMode
		{
			get { return pureBlackWhiteMode; }
			set { pureBlackWhiteMode = value; }
		}

		public string FillColor
		{
			get { return fillColor; }
			set { fillColor = value; }
		}

		public bool IsFilled
		{
			get { return isFilled; }
			set { isFilled = value; }
		}

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public ScreenSize TargetScreenSize
		{
			get { return this.targetScreenSize; }
			set { this.targetScreenSize = value; }
		}
	}
}
