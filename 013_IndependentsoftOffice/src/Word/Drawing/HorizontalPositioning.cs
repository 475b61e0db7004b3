using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	/// Specifies positioning for a floating DrawingML object along a horizontal axis in a word processing document.
	/// </summary>
	public class HorizontalPositioning
	{
		Unit offset;
		HorizontalRelativePositioning relativePositioning = HorizontalRelativePositioning.None;
		RelativeHorizontalAlignment alignment = RelativeHorizontalAlignment.None;

		/// <summary>
		/// Constructs a new HorizontalPositioning.
		/// </summary>
		public HorizontalPositioning()
		{
		}

		/// <summary>
		/// Constructs a new HorizontalPositioning.
		/// </summary>
		/// <param name="alignment">Specifies the relative alignment measurement between the current drawing and its anchor measurement.</param>
		public HorizontalPositioning(RelativeHorizontalAlignment alignment)
		{
			this.alignment = alignment;
		}

		/// <summary>
		/// Constructs a new HorizontalPositioning.
		/// </summary>
		/// <param name="relativePositioning">Specifies relative anchoring to the named measurement</param>
		public HorizontalPositioning(HorizontalRelativePositioning relativePositioning)
		{
			this.relativePositioning = relativePositioning;
		}

		/// <summary>
		/// Constructs a new HorizontalPositioning.
		/// </summary>
		/// <param name="relativePositioning">Specifies relative anchoring to the named measurement</param>
		/// <param name="absolutePositionOffset">Specifies the absolute distance to offset the drawing object.</param>
		public HorizontalPositioning(HorizontalRelativePositioning relativePositioning, Unit absolutePositionOffset)
		{
			this.relativePositioning = relativePositioning;
			this.offset = absolutePositionOffset;
		}

		/// <summary>
		/// Constructs a new HorizontalPositioning.
		/// </summary>
		/// <param name="relativePositioning">Specifies relative anchoring to the named measurement</param>
		/// <param name="absolutePositionOffset">Specifies the absolute distance to offset the drawing object.</param>
		public HorizontalPositioning(HorizontalRelativePositioning relativePositioning, long absolutePositionOffset)
		{
			this.relativePositioning = relativePositioning;
			this.offset = new Unit(absolutePositionOffset, UnitType.EnglishMetricUnit);
		}

		internal HorizontalPositioning(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string attribute = reader.XmlReader.GetAttribute("relativeFrom");
			if (attribute != null && attribute.Length > 0)
			{
				relativePositioning = JavaConversions.toHorizontalRelPos(attribute);
			}

			// Both children are read in whatever order they appear, and each ReadString leaves the
			// reader on that child's end tag, which the next Read moves past.
			while (true)
			{
				if (reader.XmlReader.LocalName == "align" && reader.XmlReader.NamespaceURI == Namespace.WP)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string value = reader.ReadString();
						// An empty align or posOffset leaves the existing value untouched: None
						// for alignment, null for the offset.
						if (value != null && value.Length > 0)
						{
							alignment = JavaConversions.toRelativeHorizontalAlignment(value);
						}
					}
				}
				if (reader.XmlReader.LocalName == "posOffset" && reader.XmlReader.NamespaceURI == Namespace.WP)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string value2 = reader.ReadString();
						if (value2 != null && value2.Length > 0)
						{
							offset = new Unit(value2);
						}
					}
				}

				// Ends only on positionH's end tag or on a self-closing positionH, leaving the
				// reader on it for the caller; the loop has no other exit.
				if (reader.XmlReader.LocalName == "positionH" && reader.XmlReader.NamespaceURI == Namespace.WP && (reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "positionH") && (reader.XmlReader.NamespaceURI == Namespace.WP) && reader.XmlReader.IsEmptyElement)
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of HorizontalPositioning.
		/// </summary>
		/// <returns>A copy of HorizontalPositioning.</returns>
		public HorizontalPositioning Clone()
		{
			HorizontalPositioning horizontalPositioning = new HorizontalPositioning();

			// Only the offset is cloned; the two enum values are copied directly.
			if (offset != null)
			{
				horizontalPositioning.offset = offset.Clone();
			}

			horizontalPositioning.alignment = alignment;
			horizontalPositioning.relativePositioning = relativePositioning;

			return horizontalPositioning;
		}

		/// <summary>
		/// Returns the XML representation of the current HorizontalPositioning.
		/// </summary>
		/// <returns>XML representation of the current HorizontalPositioning.</returns>
		public override string ToString()
		{
			string relativeFrom = "";

			// None is the "not set" value: the relativeFrom attribute and the align child are
			// written only when their value is something else.
			if (relativePositioning != HorizontalRelativePositioning.None)
			{
				relativeFrom = " relativeFrom=\"" + JavaConversions.toString(relativePositioning) + "\"";
			}

			string outerXml = "<wp:positionH" + relativeFrom + ">";

			if (alignment != RelativeHorizontalAlignment.None)
			{
				outerXml += "<wp:align>" + JavaConversions.toString(alignment) + "</wp:align>";
			}

			// Both align and posOffset are written if both are set; this code does not make them
			// exclusive.
			if (offset != null)
			{
				// The offset is written as English Metric Units whatever unit it was given in; for
				// example a value given as the long 914400 is written back as 914400.
				outerXml += "<wp:posOffset>" + offset.ToEnglishMetricUnit().ToString() + "</wp:posOffset>";
			}

			outerXml += "</wp:positionH>";

			return outerXml;
		}

		///<summary>
		/// Gets or sets the relative anchoring to the named measurement.
		///</summary>
		public HorizontalRelativePositioning RelativePositioning
		{
			get
			{
				return relativePositioning;
			}
			set
			{
				relativePositioning = value;
			}
		}

		///<summary>
		/// Gets or sets the relative alignment measurement between the current drawing and its anchor measurement.
		///</summary>
		public RelativeHorizontalAlignment Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		///<summary>
		/// Gets or sets the absolute distance to offset the drawing object.
		///</summary>
		public Unit AbsolutePositionOffset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}
	}
}
