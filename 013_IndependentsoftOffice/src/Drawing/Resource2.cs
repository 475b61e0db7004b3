/*
 * Reads and writes a DrawingML blipFill element. The XmlReader constructor takes the dpi and
 * rotWithShape attributes from the reader's current element. It then moves forward through the
 * reader, handing each blip, srcRect, stretch and tile start element to that type's own reader
 * constructor. ToString writes the element back with an "a:" prefix in a fixed child order, and
 * Clone builds an independent copy by cloning each child that is set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class Resource2
    {
		SourceRectangle sourceRectangle = null;
		Stretch stretch = null;
		Tile tile = null;
		bool rotateWithShape = false;
		/// <summary>
		/// Starts as a new Blip, so ToString can call blip.ToString when no blip element was read.
		/// </summary>
		Blip blip = new Blip();
		/// <summary>
		/// -1 marks an absent dpi attribute, and ToString writes dpi only when it is 0 or more.
		/// </summary>
		int dpi = -1;

		internal Resource2()
		{
		}

		internal Resource2(XmlReader xmlTextReader)
		{
			Parse(ref xmlTextReader);
		}
  
		private void Parse(ref XmlReader xmlTextReader)
		{
			string localName  = "blipFill";
			string ns = "http://schemas.openxmlformats.org/drawingml/2006/main";
			
			string dpiString  = xmlTextReader.GetAttribute("dpi");

			if(dpiString  != null && dpiString.Length > 0)
			{
				// Int32.Parse throws on text that is not a whole number: "96" gives 96, but "96.5"
				// raises a FormatException.
				dpi = Int32.Parse(dpiString);
			}

			string rotateWithShapeString  = xmlTextReader.GetAttribute("rotWithShape");

			if(rotateWithShapeString != null && rotateWithShapeString.Length > 0)
			{
				// Convert.ToBoolean accepts only "true" or "false" in any case, so "1" and "0"
				// are handled here before it is called.
				rotateWithShape = rotateWithShapeString == "1" || (rotateWithShapeString != "0" && Convert.ToBoolean(rotateWithShapeString));
			}

			// The reader starts on the blipFill start element. An empty blipFill ends the loop at
			// once, and otherwise it runs until the matching end tag. After each check, Read
			// advances one node.
			while(!(xmlTextReader.LocalName == localName && xmlTextReader.NamespaceURI == ns && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)))
			{
				if(xmlTextReader.LocalName == "blip" && xmlTextReader.NamespaceURI == ns && xmlTextReader.IsStartElement())
				{
					blip = new Blip(xmlTextReader);
				}
				else if(xmlTextReader.LocalName == "srcRect" && xmlTextReader.NamespaceURI == ns  && xmlTextReader.IsStartElement())
				{
					sourceRectangle = new SourceRectangle(xmlTextReader);
				}
				else if(xmlTextReader.LocalName == "stretch" && xmlTextReader.NamespaceURI == ns  && xmlTextReader.IsStartElement())
				{
					stretch = new Stretch(xmlTextReader);
				}
				else if(xmlTextReader.LocalName == "tile" && xmlTextReader.NamespaceURI == ns  && xmlTextReader.IsStartElement())
				{
					tile = new Tile(xmlTextReader);
				}	
				
				xmlTextReader.Read();
			}	
		}	

		/// <summary>
		/// Deep copy of Independentsoft.Office.Drawing.Resource2 object
		/// </summary>
		internal Resource2 Clone()
		{
			// When this blip is null, the copy keeps the new Blip its constructor made.
			Resource2 resource2 = new Resource2();
			resource2.rotateWithShape = rotateWithShape;
	
			if(blip != null)
			{
				resource2.blip = blip.Clone();
			}

			resource2.dpi = dpi;
		
			if(sourceRectangle != null)
			{
				resource2.sourceRectangle = sourceRectangle.Clone();
			}

			if(stretch != null)
			{
				resource2.stretch = stretch.Clone();
			}

			if(tile != null)
			{
				resource2.tile = tile.Clone();
			}
						
			
			return resource2;
		}
		
		
		/// <summary>
        /// Returns a string that represents the current Resource2 
        /// </summary>
		public override string ToString()
		{			
			
			string xml = ""; 
			string attributes = "";

			if(dpi > -1)
			{
				attributes += " dpi=\"" + dpi.ToString() + "\"";
			}
		
			if(rotateWithShape)
			{
				// bool.ToString gives "True", so it is lowered to "true" to match the XML boolean
				// form.
				attributes += " rotWithShape=\"" + rotateWithShape.ToString().ToLower() + "\"";
			}
			
			xml += "<a:blipFill" + attributes + ">";

			// The blip's XML is included only when Blip.IsEmpty does not report it as empty.
			string blipXml = blip.ToString();

			if(!Blip.IsEmpty(blipXml))
			{
				xml += blipXml;
			}

			if(sourceRectangle != null)
			{
				xml += sourceRectangle.ToString();
			}

			if(stretch != null)
			{
				xml += stretch.ToString();
			}

			if(tile != null)
			{
				xml += tile.ToString();
			}
			
			xml += "</a:blipFill>";

			return xml;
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
