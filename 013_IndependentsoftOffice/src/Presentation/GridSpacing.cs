namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the distance between grid as distance from top of slide to the spacing between horizontal snaps and the distance from left of slide to spacing between vertical snaps.
	/// </summary>
	public class GridSpacing
	{
		/// <summary>
		/// Null means unset; ToString omits the cy or cx attribute for a null value.
		/// </summary>
		private Unit length = null;
		private Unit width = null;
	
		/// <summary>
		/// Creates a new GridSpacing instance.
		/// </summary>
		public GridSpacing()
		{
		}

		/// <summary>
		/// Creates a new GridSpacing instance.
		/// </summary>
		/// <param name="length">Grid spacing for y-axis.</param>
		/// <param name="width">Grid spacing for x-axis.</param>
		public GridSpacing(Unit length, Unit width)
		{
			this.length = length;
			this.width = width;
		}

		/// <summary>
		/// Creates a new GridSpacing instance.
		/// </summary>
		/// <param name="length">Grid spacing for y-axis in EMU.</param>
		/// <param name="width">Grid spacing for x-axis in EMU.</param>
		public GridSpacing(long length, long width)
		{
			// Raw numbers are taken as EMU, so a width of 914400 is stored as 914400
			// EnglishMetricUnit.
			this.length = new Unit(length, UnitType.EnglishMetricUnit);
			this.width = new Unit(width, UnitType.EnglishMetricUnit);
		}

		internal GridSpacing(InternalXmlReader reader)
		{
			Load(reader);
		}
				
		private void Load(InternalXmlReader reader)
		{ 
			string cyAttribute = reader.XmlReader.GetAttribute("cy");
			string cxAttribute = reader.XmlReader.GetAttribute("cx");

			if(cyAttribute != null && cyAttribute.Length > 0)
			{
				// cy maps to length and cx to width; swapping them would exchange the y-axis and
				// x-axis spacing.
				length = new Unit(cyAttribute);
			}

			if(cxAttribute != null && cxAttribute.Length > 0)
			{
				width = new Unit(cxAttribute);
			}

			// Loading stops at the end of a p:gridSpacing element, and output below writes
			// p:gridSpacing, so the input and output element names match.
			while(!(reader.XmlReader.LocalName == "gridSpacing" &&
				(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
				reader.XmlReader.NamespaceURI == Namespace.P))
			{			
				reader.XmlReader.Read();		
			}
		}

		/// <summary>
		/// Creates a copy of the GridSpacing instance.
		/// </summary>
		/// <returns>A new GridSpacing instance.</returns>
		public GridSpacing Clone()
		{
			// Each unit is cloned separately, so editing the copy does not change this instance.
			GridSpacing newGridSpacing = new GridSpacing();
	
			if(length != null)
			{
				newGridSpacing.length = length.Clone();
			}

			if(width != null)
			{
				newGridSpacing.width = width.Clone();
			}

			return newGridSpacing;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains GridSpacing data in XML format.</returns>
		public override string  ToString()
		{
			string result = "";

			if (length != null)
			{
				// Always written in EMU whatever unit type was used to build the value.
				result += " cy=\"" + length.ToEnglishMetricUnit() + "\"";
			}

			if (width != null)
			{
				result += " cx=\"" + width.ToEnglishMetricUnit() + "\"";
			}

			return "<p:gridSpacing" + result + "></p:gridSpacing>";
		}

		/// <summary>
		/// Gets or sets the length (ST_SlideSizeCoordinate). This property is required.
		/// </summary>		
		public Unit Length
		{
			get
			{
				return length;
			}

			set
			{
				length = value;
			}
		}

		/// <summary>
		/// Gets or sets the width (ST_SlideSizeCoordinate). This property is required.
		/// </summary>		
		public Unit Width
		{
			get
			{
				return width;
			}

			set
			{
				width = value;
			}
		}

	}
}
