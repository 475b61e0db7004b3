using Independentsoft.Office.Charts.Drawing;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represents a trendline label.
	/// </summary>		
	public class TrendlineLabel
	{
		private Layout layout;
		private NumberFormat numberFormat;
		/// <summary>
		/// Shape and text properties start as empty objects rather than null, so Clone and ToString
		/// can use them without null checks; the other children stay null until parsed.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private ChartText text;
		private TextProperties textProperties = new TextProperties();

		/// <summary>
		/// Gets or sets layout.
		/// </summary>
		public Layout Layout
		{
			get
			{
				return layout;
			}
			set
			{
				this.layout = value;
			}
		}

		/// <summary>
		/// Gets or sets number format.
		/// </summary>
		public NumberFormat NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				this.numberFormat = value;
			}
		}

		/// <summary>
		/// Gets chart shape properties.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

		/// <summary>
		/// Gets or sets text.
		/// </summary>
		public ChartText ChartText
		{
			get
			{
				return text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// Gets text properties.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}

		public TrendlineLabel()
		{

		}

		internal TrendlineLabel( ChartReader reader)
		{
			Parse(reader);
		}

		private void Parse( ChartReader reader)
		{
			// Reads forward from the opening tag until the reader sits on the trendlineLbl end
			// tag, or on the element itself when it is empty. Every child element is matched by
			// local name and the chart namespace, so a same-named element from another namespace
			// is skipped.
			while (!(reader.XmlReader.LocalName == "trendlineLbl"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart"))
			{				

				if ( reader.XmlReader.LocalName == "layout"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					layout = new Layout( reader);
				}
				else if ( reader.XmlReader.LocalName == "numFmt"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					numberFormat = new NumberFormat( reader);
				}
				else if ( reader.XmlReader.LocalName == "spPr"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					shapeProperties = new ChartShapeProperties( reader);
				}
				else if ( reader.XmlReader.LocalName == "tx"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					text = new ChartText( reader);
				}
				else if ( reader.XmlReader.LocalName == "txPr"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{										
					textProperties = new TextProperties( reader);
				}

				// The loop must stop on the end tag without calling Read again; the caller resumes
				// from this position, and reading past it would swallow the next sibling.
				if ( reader.XmlReader.LocalName == "trendlineLbl"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement )
				{
					break;
				}
				else if ( reader.XmlReader.LocalName == "trendlineLbl"  && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();		
			}
		}

		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		public TrendlineLabel Clone()
		{
			TrendlineLabel copy = new TrendlineLabel();

			if (layout != null)
			{
				copy.layout = layout.Clone();
			}

			if (numberFormat != null)
			{
				copy.numberFormat = numberFormat.Clone();
			}

			// Shape and text properties are never null here, because the constructor sets them and
			// they have no setters, so they are cloned without a check.
			copy.shapeProperties = shapeProperties.Clone();

			if (text != null)
			{
				copy.text = text.Clone();
			}

			copy.textProperties = textProperties.Clone(); ;
		
			return copy;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Children are written in the order layout, tx, numFmt, spPr, txPr, whatever order
			// they were read in. Null children and empty property objects are left out.
			string xml = "<c:trendlineLbl>";

			if (layout != null)
			{
				xml += layout.ToString();
			}

			if (text != null)
			{
				xml += text.ToString();
			}

			if (numberFormat != null)
			{
				xml += numberFormat.ToString();
			}

			string shapePropertiesXml = shapeProperties.ToString();
			if (shapePropertiesXml != "")
			{
				xml += shapePropertiesXml;
			}

			string textPropertiesXml = textProperties.ToString();
			if (textPropertiesXml != "")
			{
				xml += textPropertiesXml;
			}

			xml += "</c:trendlineLbl>";

			return xml;
		}
	}
}
