/*
 * Holds one background color choice, either read from a drawingml bgClr element or set through the
 * inherited choice, and writes it back inside a presentation bgClr element. Parse maps each known
 * color child to its color class, Clone deep-copies the choice through InnerClone, and ToString
 * wraps the choice's own output.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class represents the background color used for a presentation.
	/// </summary>
	public class BackgroundColor : Color
	{
		/// <summary>
		/// Creates a new BackgroundColor class instance.
		/// </summary>
		public BackgroundColor()
		{
		}

		internal BackgroundColor(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "bgClr";
			
			// Each recognised child replaces choice, so if several color children appear, only the
			// last one is kept. Unknown children are passed over by Read.
			do
			{
				if(reader.Reader.LocalName == "hslClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new HslColor(reader);
				}
				else if(reader.Reader.LocalName == "prstClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new PresetColor(reader);
				}
				else if(reader.Reader.LocalName == "schemeClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new SchemeColor(reader);
				}
				else if(reader.Reader.LocalName == "scrgbClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new RgbColor(reader);
				}
				else if(reader.Reader.LocalName == "srgbClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new RgbHexColor(reader);
				}
				else if(reader.Reader.LocalName == "sysClr" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					choice = new SystemColor(reader);
				}

				// After a child constructor returns, the reader is on that child's end node, which
				// fails these checks and is stepped past by Read. An empty bgClr stops the loop at
				// once.
				if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsEmptyElement)
				{
					break;
				}				
				else
				{
					reader.Reader.Read();
				}

			}while(true);
		}

		/// <summary>
		/// Copies the background color.
		/// </summary>
		/// <returns>New BackgroundColor instance</returns>
		public BackgroundColor Clone()
		{
			BackgroundColor backgroundColorCopy = new BackgroundColor();

			if(choice != null)
			{
				backgroundColorCopy.choice = choice.InnerClone();
			}

			return backgroundColorCopy;
		}

		public override string ToString()
		{
			// When no choice is set, the output is an empty bgClr pair.
			string xml="<p:bgClr>";
			
			if(choice != null)
			{
				xml +=  choice.ToString();
			}

			xml += "</p:bgClr>";
			return xml;
		}
	}
}
