/*
 * Represents the DrawingML accent6 color element. It reads one nested color into the colorChoice
 * inherited from Color, copies it in Clone, and writes it inside a:accent6 tags in ToString. Only
 * children whose name and namespace match one of the six known color kinds are picked up; anything
 * else inside is read past and dropped.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Accent6 : Color
	{
		public Accent6()
		{
		}

		/// <summary>
		/// The caller must have the reader positioned on the accent6 start tag, since the loop only
		/// stops on a node named accent6 in the DrawingML namespace.
		/// </summary>
		internal Accent6(XmlReader reader)
		{			
			while (true)
			{ 
				if (reader.LocalName == "hslClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new HslColor(reader);
				}
				else if (reader.LocalName == "prstClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new PresetColor(reader);
				}
				else if (reader.LocalName == "schemeClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new SchemeColor(reader);
				}
				else if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new RgbColor(reader);
				}
				else if (reader.LocalName == "srgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new RgbHexColor(reader);
				}
				else if (reader.LocalName == "sysClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true )
				{
					this.colorChoice  = new SystemColor(reader);
				}

				// The color test and this exit test run on the same node before Read advances. An
				// empty <a:accent6/> stops on the first pass and leaves colorChoice null.
				if (reader.LocalName == "accent6" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public Accent6 Clone()
		{
			Accent6 clone = new Accent6();

			if (this.colorChoice != null)
			{
				clone.colorChoice  = this.colorChoice.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string output = "<a:accent6>";

            // With no color set, the output is still an open and close pair,
            // <a:accent6></a:accent6>, not a self-closing tag.
            if (this.colorChoice != null)
            {
			    output += this.colorChoice.ToString();
            }

			output += "</a:accent6>";

			return output;
		}
	}
}
