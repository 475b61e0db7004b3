/*
 * Reads and writes a DrawingML path gradient element (`path`). Parse takes the shade type from the
 * path attribute and builds a FillToRectangle from a fillToRect child, stopping at the closing or
 * self-closing path element. ToString writes both back, and Clone deep-copies them.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class PathGradient
	{
		private FillToRectangle fillToRectangle;
		private PathShadeType path = PathShadeType.None;

		public PathGradient()
		{
		}

		internal PathGradient(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader partReader)
		{
			XmlReader reader = partReader.Reader;

			string pathAttribute = reader.GetAttribute("path");

			if (pathAttribute != null && pathAttribute.Length > 0)
			{
				this.path = ThemeColorConverter.GetPathShadeType(pathAttribute);
			}

			// Stops on the path end tag; the break below handles <a:path/>, which has no end tag.
			// A second fillToRect replaces the first.
			while (!(reader.LocalName == "path" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.NodeType == System.Xml.XmlNodeType.EndElement))
			{
				if (reader.LocalName == "fillToRect" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.fillToRectangle = new FillToRectangle(partReader);
				}
				else if (reader.LocalName == "path" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
				{
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
				}

				reader.Read();
			}
		}
	
		public PathGradient Clone()
		{
			PathGradient pathGradient = new PathGradient();

			if (this.fillToRectangle != null)
			{
				pathGradient.fillToRectangle = this.fillToRectangle.Clone();
			}

			pathGradient.path = this.path;

			return pathGradient;
		}

		public override string ToString()
		{
			string xml ="";

			xml += "<a:path";

			// PathShadeType.None omits the path attribute. The element is always written with an
			// explicit end tag, never self-closing, even when empty.
			if (this.path != PathShadeType.None)
			{
				xml += " path=\"" + ThemeColorConverter.GetPathShadeTypeText(this.path) + "\"";
			}
			
			xml += ">";

			if (this.fillToRectangle != null)
			{
				xml += fillToRectangle.ToString();
			}
			
			xml += "</a:path>";
	
			return xml;
		}

		public FillToRectangle FillToRectangle
		{
			get { return fillToRectangle;}
			set { fillToRectangle = value;}
		}

		public PathShadeType Path
		{
			get { return path;}
			set { path = value;}
		}
	}
}
