/*
 * Represents a VML textpath element, holding its attributes in private fields exposed through
 * plain get/set properties. Parse reads the attributes from the reader's current start tag,
 * turning the flag attributes into booleans through VmlEnumUtil.ParseTrueFalse and the style
 * attribute into a ShapeStyle. It then advances to the element's end. Clone copies the fields,
 * duplicating the style object. ToString writes the fields back as a self-closing <v:textpath/>
 * tag.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class TextPath : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private bool fitPath;
		private bool fitShape;
		private string id;
		private bool display;
		private string text;
		private ShapeStyle style;
		private bool trim;
		private bool xScaling;

		public TextPath()
		{
		}	

		internal TextPath(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElement = "textpath";

			// id and string are stored as read, so a missing attribute gives null and an empty one
			// stays empty.
			id = reader.XmlReader.GetAttribute("id");
		    text = reader.XmlReader.GetAttribute("string");
			// These locals share names with the fields, which is why the conversions below assign
			// through this.
			string fitPath = reader.XmlReader.GetAttribute("fitpath");
			string fitShape = reader.XmlReader.GetAttribute("fitshape");
			string display = reader.XmlReader.GetAttribute("on");
			string style = reader.XmlReader.GetAttribute("style");
			string trim = reader.XmlReader.GetAttribute("trim");
			string xscale = reader.XmlReader.GetAttribute("xscale");

			if(fitPath != null && fitPath.Length > 0)
			{
				this.fitPath = VmlEnumUtil.ParseTrueFalse(fitPath);
			}

			if(fitShape != null && fitShape.Length > 0)
			{
				this.fitShape = VmlEnumUtil.ParseTrueFalse(fitShape);
			}

			if(display != null && display.Length > 0)
			{
				this.display = VmlEnumUtil.ParseTrueFalse(display);
			}

			if(style != null && style.Length > 0)
			{
				// A non-empty style string is handed to ShapeStyle to interpret. When it is
				// absent, the field stays null and ToString omits the attribute.
				this.style = new ShapeStyle(style);
			}

			if(trim != null && trim.Length > 0)
			{
				this.trim = VmlEnumUtil.ParseTrueFalse(trim);
			}

			if(xscale != null && xscale.Length > 0)
			{
				this.xScaling = VmlEnumUtil.ParseTrueFalse(xscale);
			}

			while(true)
			{
				// Stops on the closing textpath tag in the VML namespace, or at once when the
				// start tag is self-closing, leaving the reader on the last node of this element.
				if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public TextPath Clone()
		{
			TextPath tempTextPath = new TextPath();
			
			tempTextPath.display = display;
			tempTextPath.fitPath = fitPath;
			tempTextPath.fitShape = fitShape;
			tempTextPath.id = id;

			// The style is cloned rather than shared, so editing the copy's Style does not affect
			// this instance; a null style stays null.
			if(style != null)
			{
				tempTextPath.style = style.Clone();
			}

			tempTextPath.text = text;
			tempTextPath.trim = trim;
			tempTextPath.xScaling = xScaling;

			return tempTextPath;
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}
	
		public override string ToString()
		{
			string outputString = "";

			if(id != null)
			{
				outputString += " id=\"" + Util.EncodeEscapeCharacters(id) +"\"";
			}

			// Written only when the style's text is non-empty. Unlike id and string, it is
			// inserted without EncodeEscapeCharacters.
			if(style != null && style.ToString().Length > 0)
			{
				outputString += " style=\"" + style.ToString() + "\"";
			}

			// Each flag is written as "t" only when true; false flags produce no attribute.
			if(display)
			{
				outputString += " on=\"t\"";
			}

			if(fitShape)
			{
				outputString += " fitshape=\"t\"";
			}
		
			if(fitPath)
			{
				outputString += " fitpath=\"t\"";
			}
			
			if(trim)
			{
				outputString += " trim=\"t\"";
			}
			
			if(xScaling)
			{
				outputString += " xscale=\"t\"";
			}
			
			if(text != null)
			{
				outputString += " string=\"" + Util.EncodeEscapeCharacters(text) +"\"";
			}

			return "<v:textpath" + outputString + "/>";
		}

		public bool FitPath
		{
			get
			{
				return fitPath;
			}
			set
			{
				fitPath = value;
			}
		}

		public bool FitShape
		{
			get
			{
				return fitShape;
			}
			set
			{
				fitShape = value;
			}
		}

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public bool Display
		{
			get
			{
				return display;
			}
			set
			{
				display = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public ShapeStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		public bool Trim
		{
			get
			{
				return trim;
			}
			set
			{
				trim = value;
			}
		}

		public bool XScaling
		{
			get
			{
				return xScaling;
			}
			set
			{
				xScaling = value;
			}
		}
	}
}
