/*
 * Holds a picture fill read from a blipFill element: the dpi and rotWithShape attributes plus
 * blip, srcRect, stretch and tile children from the DrawingML main namespace. Parse fills the
 * fields, and Clone copies each non-null part. ToString writes them back under the pic prefix, and
 * IsEmpty recognises output with nothing in it.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	internal class DefaultPictureFill
	{
        /// <summary>
        /// Only blip starts with an object. The other children stay null until parsed or set, and
        /// ToString skips the null ones. dpi uses -1 for absent.
        /// </summary>
        private Blip blip = new Blip();
        private SourceRectangle sourceRectangle;
        private Stretch stretch;
        private Tile tile;
        private int dpi = -1;
        private bool rotateWithShape;

        internal DefaultPictureFill()
		{
		}

        internal DefaultPictureFill(InternalXmlReader reader)
		{
			Parse( reader );
		}

        void Parse(InternalXmlReader reader)
		{
			string endElementName = "blipFill";

			string dpiString = reader.XmlReader.GetAttribute("dpi");
			// rotWithShape is parsed through DrawingEnumUtil.ParseBoolean, and the field stays
			// false when the attribute is missing.
			string rotateWithShapeString = reader.XmlReader.GetAttribute("rotWithShape");
			
			if(dpiString != null && dpiString.Length > 0)
			{
				dpi = int.Parse(dpiString);
			}
			
			if(rotateWithShapeString != null && rotateWithShapeString.Length > 0)
			{
				rotateWithShape = DrawingEnumUtil.ParseBoolean(rotateWithShapeString);
			}

			while(true)
			{
				if(reader.XmlReader.LocalName == "blip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.blip = new Blip(reader);
				}
				else if(reader.XmlReader.LocalName == "stretch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.stretch = new Stretch(reader);
				}
				else if(reader.XmlReader.LocalName == "srcRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.sourceRectangle = new SourceRectangle(reader);
				}
				else if(reader.XmlReader.LocalName == "tile" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.tile = new Tile(reader);
				}
				// The closing blipFill is matched in the picture namespace, not the main one used
				// for its children, which fits the pic prefix that ToString writes.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal DefaultPictureFill Clone()
		{				
			DefaultPictureFill clone = new DefaultPictureFill();

			if(blip != null)
			{
				clone.blip = this.blip.Clone();
			}

			clone.dpi = dpi;
			clone.rotateWithShape = rotateWithShape;

			if(sourceRectangle != null)
			{
				clone.sourceRectangle = this.sourceRectangle.Clone();
			}

			if(stretch != null)
			{
				clone.stretch = this.stretch.Clone();
			}

			if(tile != null)
			{
				clone.tile = this.tile.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string attributesString = "";

			if(dpi > -1)
			{
				attributesString += (" dpi=\"" + dpi.ToString() + "\"");
			}

			// Only true is written, so an explicit rotWithShape="false" in the input and a missing
			// attribute both come out with no attribute.
			if(rotateWithShape)
			{
				attributesString += (" rotWithShape=\"true\"");
			}

			string blipFillString = "<pic:blipFill" + attributesString + ">";

			// Blip output is left out when Blip.IsEmpty recognises it as empty. The children then
			// follow in the fixed order blip, srcRect, stretch, tile, whatever order they were
			// read in.
			string blipString= blip.ToString();
			if(!Independentsoft.Office.Drawing.Blip.IsEmpty(blipString))
			{
				blipFillString += blipString;
			}

			if(sourceRectangle != null)
			{
				blipFillString += this.sourceRectangle.ToString();
			}

			if(stretch != null)
			{
				blipFillString += this.stretch.ToString();
			}

			if(tile != null)
			{
				blipFillString += this.tile.ToString();
			}

			blipFillString += "</pic:blipFill>";
			return blipFillString;
		}
		
		/// <summary>
		/// Any attribute makes this false. With dpi 96 and nothing else, the output carries
		/// dpi="96" and so does not match.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<pic:blipFill></pic:blipFill>")
			{
				return true;
			}

			return false;
		}

		internal Blip Blip
		{
			get
			{
				return blip;
			}
			set
			{
				blip = value;
			}
		}

		internal SourceRectangle SourceRectangle
		{
			get
			{
				return sourceRectangle;
			}
			set
			{
				sourceRectangle = value;
			}
		}

		internal Stretch Stretch
		{
			get
			{
				return stretch;
			}
			set
			{
				stretch = value;
			}
		}

		internal Tile Tile
		{
			get
			{
				return tile;
			}
			set
			{
				tile = value;
			}
		}
	}
}
