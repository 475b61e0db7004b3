/*
 * Reads the attributes of a draw:handle element into fields and writes them back as a self-closing
 * element. Most attributes are kept as raw strings, and each is written only when it is non-null.
 * The three booleans each have a companion Specified flag that decides whether the attribute is
 * written. Parse sets that flag when the attribute is present, and so does the value setter. Clone
 * copies every field, so a copy serialises the same way as the original.
 */
namespace Independentsoft.Office.Odf.Drawing
{
	public class Handle
	{
		public Handle()
		{
		}

		/// <summary>
		/// The reader must be on the draw:handle start tag. Parse leaves it on that element's end
		/// tag, or on the start tag itself when the element is self-closing.
		/// </summary>
		internal Handle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "handle";
			string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// Values are stored unparsed, so any text in them, formulas included, is written back
			// exactly as read.
			position = reader.XmlReader.GetAttribute("handle-position", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			positionX = reader.XmlReader.GetAttribute("handle-position-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			positionY = reader.XmlReader.GetAttribute("handle-position-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			rangeXMinimum = reader.XmlReader.GetAttribute("handle-range-x-minimum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            rangeXMaximum = reader.XmlReader.GetAttribute("handle-range-x-maximum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			rangeYMinimum = reader.XmlReader.GetAttribute("handle-range-y-minimum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			rangeYMaximum = reader.XmlReader.GetAttribute("handle-range-y-maximum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			polar = reader.XmlReader.GetAttribute("handle-polar", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			radiusRangeMinimum = reader.XmlReader.GetAttribute("handle-radius-range-minimum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			radiusRangeMaximum = reader.XmlReader.GetAttribute("handle-radius-range-maximum", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string mirrorVertical = reader.XmlReader.GetAttribute("handle-mirror-vertical", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string mirrorHorizontal = reader.XmlReader.GetAttribute("handle-mirror-horizontal", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string isSwitched = reader.XmlReader.GetAttribute("handle-switched", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			// When the attribute is absent or empty, both the value and its Specified flag keep
			// their current values, so a fresh handle omits it from ToString. When the attribute
			// is present, the flag is set whatever ParseBoolean returns.
			if (mirrorVertical != null && mirrorVertical.Length > 0)
			{
                this.mirrorVertical = Util.ParseBoolean(mirrorVertical);
				this.mirrorVerticalSpecified = true;
			}

			if (mirrorHorizontal != null && mirrorHorizontal.Length > 0)
			{
				this.mirrorHorizontal = Util.ParseBoolean(mirrorHorizontal);
				this.mirrorHorizontalSpecified = true;
			}
			
			if (isSwitched != null && isSwitched.Length > 0)
			{
                this.isSwitched = Util.ParseBoolean(isSwitched);
				this.isSwitchedSpecified = true;
			}

			// A handle has no modelled children, so this loop only moves the reader forward to the
			// handle's end tag.
			while (true)
			{
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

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

		public string PositionX
		{
			get
			{
				return positionX;
			}
			set
			{
				positionX = value;
			}
		}

		public string PositionY
		{
			get
			{
				return positionY;
			}
			set
			{
				positionY = value;
			}
		}

		public string RangeXMinimum
		{
			get
			{
				return rangeXMinimum;
			}
			set
			{
				rangeXMinimum = value;
			}
		}

		public string RangeXMaximum
		{
			get
			{
				return rangeXMaximum;
			}
			set
			{
				rangeXMaximum = value;
			}
		}

		public string RangeYMinimum
		{
			get
			{
				return rangeYMinimum;
			}
			set
			{
				rangeYMinimum = value;
			}
		}

		public string RangeYMaximum
		{
			get
			{
				return rangeYMaximum;
			}
			set
			{
				rangeYMaximum = value;
			}
		}

		public string Polar
		{
			get
			{
                return polar;
			}
			set
			{
				polar = value;
			}
		}

		public string RadiusRangeMinimum
		{
			get
			{
				return radiusRangeMinimum;
			}
			set
			{
				radiusRangeMinimum = value;
			}
		}

		public string RadiusRangeMaximum
		{
			get
			{
				return radiusRangeMaximum;
			}
			set
			{
				radiusRangeMaximum = value;
			}
		}

		public bool MirrorVertical
		{
			get
			{
				return mirrorVertical;
			}
			// Setting the value also marks it specified, so even assigning false makes ToString
			// write handle-mirror-vertical="false".
			set
			{
				mirrorVertical = value;
				mirrorVerticalSpecified = true;
			}
		}

		public bool MirrorVerticalSpecified
		{
			get
			{
				return mirrorVerticalSpecified;
			}
			// Setting this to false hides the attribute from ToString but keeps the stored value,
			// so setting it back to true restores it.
			set
			{
				mirrorVerticalSpecified = value;
			}
		}

		public bool MirrorHorizontal
		{
			get
			{
				return mirrorHorizontal;
			}
			set
			{
				mirrorHorizontal = value;
				mirrorHorizontalSpecified = true;
			}
		}

		public bool MirrorHorizontalSpecified
		{
			get
			{
				return mirrorHorizontalSpecified;
			}
			set
			{
				mirrorHorizontalSpecified = value;
			}
		}

		public bool IsSwitched
		{
			get
			{
				return isSwitched;
			}
			set
			{
				isSwitched = value;
				isSwitchedSpecified = true;
			}
		}

		public bool IsSwitchedSpecified
		{
			get
			{
				return isSwitchedSpecified;
			}
			set
			{
				isSwitchedSpecified = value;
			}
		}

		/// <summary>
		/// Copies each field one by one. All fields are strings or booleans, so the copy shares no
		/// mutable state with the original.
		/// </summary>
		public Handle Clone()
		{
			Handle newHandle = new Handle();

			newHandle.position = position;
			newHandle.positionX = positionX;
			newHandle.positionY = positionY;
			newHandle.rangeXMinimum = rangeXMinimum;
			newHandle.rangeXMaximum = rangeXMaximum;
			newHandle.rangeYMinimum = rangeYMinimum;
			newHandle.rangeYMaximum = rangeYMaximum;
			newHandle.polar = polar;
			newHandle.radiusRangeMinimum = radiusRangeMinimum;
			newHandle.radiusRangeMaximum = radiusRangeMaximum;
			newHandle.mirrorVertical = mirrorVertical;
			newHandle.mirrorVerticalSpecified = mirrorVerticalSpecified;
			newHandle.mirrorHorizontal = mirrorHorizontal;
			newHandle.mirrorHorizontalSpecified = mirrorHorizontalSpecified;
			newHandle.isSwitched = isSwitched;
			newHandle.isSwitchedSpecified = isSwitchedSpecified;
	        
            return newHandle;
		}

		public override string ToString()
		{
			string attributes = "";

			// handle-position is always written, as "0 0" when none is set; every other attribute
			// is optional.
			attributes += " draw:handle-position=\"" + (position != null ? Util.EncodeEscapeCharacters(position) : "0 0") + "\"";

			if (positionX != null)
			{
				attributes += " draw:handle-position-x=\"" + Util.EncodeEscapeCharacters(positionX) + "\"";
			}

			if (positionY != null)
			{
				attributes += " draw:handle-position-y=\"" + Util.EncodeEscapeCharacters(positionY) + "\"";
			}

			// Booleans follow their Specified flags, not their values: a specified false writes
			// "false", and an unspecified true writes nothing.
			if (mirrorVerticalSpecified)
			{
				attributes += " draw:handle-mirror-vertical=\"" + (mirrorVertical ? "true" : "false") + "\"";
			}

			if (mirrorHorizontalSpecified)
			{
				attributes += " draw:handle-mirror-horizontal=\"" + (mirrorHorizontal ? "true" : "false") + "\"";
			}
			
			if (isSwitchedSpecified)
			{
				attributes += " draw:handle-switched=\"" + (isSwitched ? "true" : "false") + "\"";
			}

			if (rangeXMinimum != null)
			{
				attributes += " draw:handle-range-x-minimum=\"" + Util.EncodeEscapeCharacters(rangeXMinimum) + "\"";
			}

			if (rangeXMaximum != null)
			{
				attributes += " draw:handle-range-x-maximum=\"" + Util.EncodeEscapeCharacters(rangeXMaximum) + "\"";
			}

			if (rangeYMinimum != null)
			{
				attributes += " draw:handle-range-y-minimum=\"" + Util.EncodeEscapeCharacters(rangeYMinimum) + "\"";
			}

			if (rangeYMaximum != null)
			{
				attributes += " draw:handle-range-y-maximum=\"" + Util.EncodeEscapeCharacters(rangeYMaximum) + "\"";
			}

			if (polar != null)
			{
				attributes += " draw:handle-polar=\"" + Util.EncodeEscapeCharacters(polar) + "\"";
			}

			if (radiusRangeMinimum != null)
			{
				attributes += " draw:handle-radius-range-minimum=\"" + Util.EncodeEscapeCharacters(radiusRangeMinimum) + "\"";
			}

			if (radiusRangeMaximum != null)
			{
				attributes += " draw:handle-radius-range-maximum=\"" + Util.EncodeEscapeCharacters(radiusRangeMaximum) + "\"";
			}

			// Handle has no children, so the element is self-closing.
			string xml = "<draw:handle" + attributes + "/>";

			return xml;
		}

        /// <summary>
        /// Raw attribute texts; null means the attribute was absent, and it is then not written.
        /// </summary>
        private string position;
        private string positionX;
        private string positionY;
        private string rangeXMinimum;
        private string rangeXMaximum;
        private string rangeYMinimum;
        private string rangeYMaximum;
        private string polar;
        private string radiusRangeMinimum;
        private string radiusRangeMaximum;
        /// <summary>
        /// Each boolean is paired with a Specified flag, because the value alone cannot tell false
        /// apart from absent.
        /// </summary>
        private bool mirrorVertical;
        private bool mirrorVerticalSpecified;
        private bool mirrorHorizontal;
        private bool mirrorHorizontalSpecified;
        private bool isSwitched;
        private bool isSwitchedSpecified;
	}
}
