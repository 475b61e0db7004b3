using Independentsoft.Office.Charts;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represents up-down bars of the chart group.
	/// </summary>		
	public class UpDownBars
	{
		private ChartShapeProperties downBarFormatting = new ChartShapeProperties();
		/// <summary>
		/// A gap width of -1 means not set. ToString writes gapWidth only for values of 0 or more,
		/// so -1 leaves the element out.
		/// </summary>
		private int width = -1;
		private ChartShapeProperties upBarFormatting = new ChartShapeProperties();

		/// <summary>
		/// Gets formatting for down bar.
		/// </summary>
		public ChartShapeProperties DownBars
		{
			get
			{
				return downBarFormatting;
			}
		}

		/// <summary>
		/// Gets or sets width between bar groups in percents of 75% bar width. Default is -1.
		/// </summary>
		public int GapWidth
		{
			get
			{
				return width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>
		/// Gets formatting for up bar.
		/// </summary>
		public ChartShapeProperties UpBars
		{
			get
			{
				return upBarFormatting;
			}
		}		

		public UpDownBars()
		{

		}

		internal UpDownBars( ChartReader reader)
		{
			Parse(reader);
		}

		private void Parse( ChartReader reader)
		{
			// Stops on the upDownBars end tag, or on the element itself when it is self-closing,
			// leaving the reader positioned there for the caller.
			while ( !(reader.XmlReader.LocalName == "upDownBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") )
			{
				if ( reader.XmlReader.LocalName == "gapWidth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{	
					string valueString = reader.XmlReader.GetAttribute("val");

					// A missing or empty val attribute keeps the current width. A value that is
					// not an integer makes int.Parse throw, which ends the whole parse.
					if (valueString != null && valueString.Length > 0)
					{
						width = int.Parse(valueString);
					}
				}
				else if ( reader.XmlReader.LocalName == "downBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					// Reads inside downBars until its end tag, or stops at once if it is
					// self-closing. Only an spPr child in the chart namespace is kept; anything
					// else is skipped.
					while (true)
					{						

						if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{							
							downBarFormatting = new ChartShapeProperties(reader);
						}

						if (reader.XmlReader.LocalName == "downBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();		
					}
				}
				else if ( reader.XmlReader.LocalName == "upBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					// Handles upBars the same way as downBars above, keeping only its spPr child.
					while (true)
					{						

						if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{							
							upBarFormatting = new ChartShapeProperties(reader);
						}

						if (reader.XmlReader.LocalName == "upBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();		
					}
				}

				if ( reader.XmlReader.LocalName == "upDownBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement )
				{
					break;
				}
				else if ( reader.XmlReader.LocalName == "upDownBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();		
			}
		}

		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		public UpDownBars Clone()
		{
			UpDownBars copy = new UpDownBars();	
			copy.downBarFormatting = downBarFormatting.Clone();
			copy.width = width;
			copy.upBarFormatting = upBarFormatting.Clone();
			return copy;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string xml = "<c:upDownBars>";

			if (width > -1)
			{
				xml += "<c:gapWidth val=\"" + width + "\"/>";
			}

			// The upBars and downBars wrappers are written only when their shape properties
			// produce markup, so empty formatting drops the element completely. For example, an
			// object with only a width of 150 writes just the gapWidth element.
			string upBars = upBarFormatting.ToString();			

			if (upBars != "")
			{
				xml += "<c:upBars>";
				xml += upBars;
				xml += "</c:upBars>";
			}			

			string downBars = downBarFormatting.ToString();			

			if (downBars != "")
			{
				xml += "<c:downBars>";
				xml += downBars;
				xml += "</c:downBars>";
			}

			xml += "</c:upDownBars>";

			return xml;
		}
	}
}
