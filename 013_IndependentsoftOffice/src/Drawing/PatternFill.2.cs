/*
 * Reads and writes a DrawingML pattern fill (`pattFill`) as one IFill variant. Parse takes the
 * preset pattern from prst and builds the foreground and background colours from fgClr and bgClr
 * children, stopping at the closing or self-closing pattFill. ToString writes them back, and Clone
 * deep-copies them.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class PatternFill : IFill
	{
		private BackgroundColor backgroundColor;
		private ForegroundColor foregroundColor;
		private PatternFillType  type = PatternFillType.None;

		public PatternFill()
		{
		}

		internal PatternFill(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader partReader)
		{
			XmlReader reader = partReader.Reader;

			if (reader.AttributeCount > 0 )
			{
				string patternFillType = reader.GetAttribute("prst");

				if (patternFillType != null && patternFillType.Length > 0)
				{
					this.type = ThemeColorConverter.GetPatternFillType(patternFillType);
				}
			}

			while (!(reader.LocalName == "pattFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.NodeType == System.Xml.XmlNodeType.EndElement))
			{
				if (reader.LocalName == "bgClr" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.backgroundColor = new BackgroundColor(partReader);
				}
				else if (reader.LocalName == "fgClr" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
				{
					if (reader.IsStartElement())
					{
						this.foregroundColor = new ForegroundColor(partReader);
					}
				}

				// This is a separate if rather than an else-if, so the exit test runs on every
				// node. The IsEmptyElement case covers <a:pattFill/>, on which the loop starts and
				// must stop without reading into the siblings.
				if (reader.LocalName == "pattFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}
	
		public PatternFill Clone()
		{
			PatternFill pattFill = new PatternFill();

			if (this.backgroundColor != null)
			{
				pattFill.backgroundColor = this.backgroundColor.Clone();
			}

			if (this.foregroundColor != null)
			{
				pattFill.foregroundColor = this.foregroundColor.Clone();
			}

			pattFill.type = this.type;

			return pattFill;
		}

		/// <summary>
		/// Lets code holding an IFill get a deep copy typed as the interface, by delegating to the
		/// public Clone.
		/// </summary>
		IFill IFill.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string xml ="";

			xml += "<a:pattFill";

			if (this.type != PatternFillType.None)
			{
				xml += " prst=\"" + ThemeColorConverter.GetPatternFillTypeText(this.type)+ "\"";
			}

			xml += ">";

			// The foreground is always written before the background, whatever order the two were
			// parsed in.
			if (this.foregroundColor != null)
			{
				xml += this.foregroundColor.ToString();
			}

			if (this.backgroundColor != null)
			{
				xml += this.backgroundColor.ToString();
			}
			
			xml += "</a:pattFill>";
	
			return xml;
		}

		public BackgroundColor BackgroundColor
		{
			get { return backgroundColor;}
			set { backgroundColor = value;}
		}

		public ForegroundColor ForegroundColor
		{
			get { return foregroundColor;}
			set { foregroundColor = value;}
		}

		public PatternFillType Type
		{
			get { return type;}
			set { type = value;}
		}
	}
}
