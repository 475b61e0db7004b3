using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Defines the manipulations that can be performed on VML curve controls. 
	/// </summary>
	public class Handle
	{
		private bool invertXPosition;
		private bool invertYPosition;
		private string coordinateMapping;
		private string polarCenter;
		private string position;
		private string polarRadiusRange;
		private bool enableInversion;
		private string xPositionRange;
		private string yPositionRange;

        /// <summary>
        /// Initializes a new instance of the Handle class.
        /// </summary>
		public Handle()
		{ 

		}

		internal Handle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the handle's attributes from the reader's current "h" start element, then advances
		/// the reader until it sits on that element's end tag, or stays put if the element is
		/// self-closing. Attributes must be read first, because they are only available while the
		/// reader is on the start element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string element = "h";

			coordinateMapping = reader.XmlReader.GetAttribute("map");
			polarCenter = reader.XmlReader.GetAttribute("polar");				
			position = reader.XmlReader.GetAttribute("position");				
			polarRadiusRange = reader.XmlReader.GetAttribute("radiusrange");
			xPositionRange = reader.XmlReader.GetAttribute("xrange");
			yPositionRange = reader.XmlReader.GetAttribute("yrange");		

			string invx = reader.XmlReader.GetAttribute("invx");
			string invy = reader.XmlReader.GetAttribute("invy");
			string enableInv = reader.XmlReader.GetAttribute("switch");
			
			// Empty or missing flag attributes leave the flag at its default of false, so an
			// absent invx and invx="" both parse the same way.
			if(invx != null && invx.Length > 0)
			{
				invertXPosition = VmlEnumUtil.ParseTrueFalse(invx); 
			}

			if(invy != null && invy.Length > 0)
			{
				invertYPosition = VmlEnumUtil.ParseTrueFalse(invy);
			}			

			if(enableInv != null && enableInv.Length > 0)
			{
				enableInversion = VmlEnumUtil.ParseTrueFalse(enableInv);
			}
						
			// Only a "h" element in the VML namespace ends the loop. Reaching the end of the
			// document without one is not checked here.
			while (true)
			{
                if (reader.XmlReader.LocalName == element &&
                    reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // A self-closing <v:h .../> already counts as the end, so no further read
                    // happens for it. This leaves the reader on the handle element for the caller.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
				}

				reader.XmlReader.Read();
			}							
		}

		/// <summary>
		/// Creates a new Handle that is a copy of the current instance.
		/// </summary>
		/// <returns>A new Handle that is a copy of this instance. </returns>
		public Handle Clone()
		{
			// Every field is a string or a bool, so copying field by field gives an independent
			// copy.
			Handle handle = new Handle();
			handle.coordinateMapping = coordinateMapping;
			handle.enableInversion = enableInversion;
			handle.invertXPosition = invertXPosition;
			handle.invertYPosition = invertYPosition;
			handle.polarCenter = polarCenter;
			handle.polarRadiusRange = polarRadiusRange;
			handle.position = position;
			handle.xPositionRange = xPositionRange;
			handle.yPositionRange = yPositionRange;

			return handle;
		}

		/// <summary>
		/// Returns the XML representation of the current Handle instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Only non-null string attributes are written. An empty string still produces an
			// attribute, such as position="".
			string xml = "";

			if(position != null)
			{
				xml += " position=\"" + Util.EncodeEscapeCharacters(position) + "\"";					
			}

			if(polarCenter != null)
			{
				xml += " polar=\"" + Util.EncodeEscapeCharacters(polarCenter) + "\"";			
			}

			if(coordinateMapping != null)
			{
				xml += " map=\"" + Util.EncodeEscapeCharacters(coordinateMapping) + "\"";			
			}

			// Flags are written only when true, as "t". False is expressed by leaving the
			// attribute out, which matches the parse default.
			if(invertXPosition)
			{
				xml += " invx=\"t\"";
			}

			if(invertYPosition)
			{
				xml += " invy=\"t\"";
			}                           

			if(enableInversion)
			{
				xml += " switch=\"t\"";
			}

			if(xPositionRange != null)
			{
				xml += " xrange=\"" + Util.EncodeEscapeCharacters(xPositionRange) + "\"";	
			}

			if(yPositionRange != null)
			{
				xml += " yrange=\"" + Util.EncodeEscapeCharacters(yPositionRange) + "\"";	
			}

			if(polarRadiusRange != null)
			{
				xml += " radiusrange=\"" + Util.EncodeEscapeCharacters(polarRadiusRange) + "\"";					
			}

			// Handles are always written as self-closing elements with no children.
			return  "<v:h" + xml + "/>";
		}

		/// <summary>
		/// Specifies whether the handle can be moved only along the x axis.
		/// </summary>
		public bool InvertXPosition
		{
			get
			{
				return invertXPosition;
			}

			set
			{
				invertXPosition = value;
			}
		}

		/// <summary>
		/// Specifies whether the handle can be moved only along the y axis.
		/// </summary>
		public bool InvertYPosition
		{
			get
			{
				return invertYPosition;
			}

			set
			{
				invertYPosition = value;
			}
		}

		/// <summary>
		/// Specifies how to convert between pixels on screen and positions in the VML coordinate system
		/// (values in the coordsize path attribute). The pixel values can be converted as if they were x values, y values, or both.
		/// </summary>
		public string CoordinateMapping
		{
			get
			{
				return coordinateMapping;
			}

			set
			{
				coordinateMapping = value;
			}
		}

		/// <summary>
		/// Center for the polar coordinate system - a point to which radiusrange values are relative.
		/// </summary>
		public string PolarCenter
		{
			get
			{
				return polarCenter;
			}

			set
			{
				polarCenter = value;
			}
		}

		/// <summary>
		/// Handle location.
		/// </summary>
		public string Position
		{
			get
			{
				return position;
			}

			set
			{
				position = value;
			}
		}

		/// <summary>
		/// Radius range used by the pixel-to-VML conversion for the polar handle.
		/// </summary>
		public string PolarRadiusRange
		{
			get
			{
				return polarRadiusRange;
			}

			set
			{
				polarRadiusRange = value;
			}
		}

		/// <summary>
		/// Previously, the polar and yrange attributes were used separately and could not be used together.
		/// This field modifies the behavior of the handle so that polar and yrange can be used together for a single handle.
		/// In other words, it forces the pixel-to-VML conversion.
		/// </summary>
		public bool EnableInversion
		{
			get
			{
				return enableInversion;
			}

			set
			{
				enableInversion = value;
			}
		}

		/// <summary>
		/// X position range used by the pixel-to-VML conversion.
		/// </summary>
		public string XPositionRange
		{
			get
			{
				return xPositionRange;
			}

			set
			{
				xPositionRange = value;
			}
		}

		/// <summary>
		/// Y position range used by the pixel-to-VML conversion.
		/// </summary>
		public string YPositionRange
		{
			get
			{
				return yPositionRange;
			}

			set
			{
				yPositionRange = value;
			}
		}
	}
}
