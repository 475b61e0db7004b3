/*
 * Models a chart title: optional text and layout, an overlay flag, shape properties and text
 * properties. The reader constructor walks the title's children and passes each recognised one to
 * its own parser, reading the overlay flag from its val attribute. Clone copies the flag and
 * deep-copies each part. ToString writes the parts back as c:title markup, adding shape and text
 * properties only when their markup passes the CheckNamespace test.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts 
{
	/// <summary>
	/// Represents chart title.
	/// </summary>
	public class Title
	{          
		/// <summary>
		/// Layout and chartText stay null unless parsed or set, and are then left out of the
		/// output; shape and text properties always hold an object.
		/// </summary>
		private Layout layout;
		private bool overlay = false;   
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private ChartText chartText;
		private TextProperties textProperties = new TextProperties();

		public Title()
		{
		}        

		internal Title(XmlTextReader reader)
		{
			ProcessNode(reader);		
		}

		private void ProcessNode(XmlTextReader reader)
		{						
			// Stops on the title end element, or at once if the reader starts on an empty title
			// element, so an empty title keeps every default.
			while ( !(reader.LocalName == "title" && reader.NamespaceURI == Namespace.C && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) )
			{						
				if(reader.LocalName == "layout" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					layout = new Layout(reader);
				}
				else if(reader.LocalName == "overlay" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string booleanValue = reader.GetAttribute("val");

					// A missing or empty val attribute leaves overlay at false.
					if(booleanValue != null && booleanValue.Length > 0)
					{
						overlay = Convertor.ToBoolean(booleanValue);
					}
				}
				else if(reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if(reader.LocalName == "tx" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					chartText = new ChartText(reader);
				}
				else if(reader.LocalName == "txPr" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					textProperties = new TextProperties(reader);
				}

				reader.Read();
			}
		}
		
		public Title Clone()
		{
			Title copy = new Title();
			
			if(layout != null)
			{
				copy.layout = layout.Clone();
			}

			copy.overlay = overlay;

			// Called without a null check because the field starts non-null and has no setter.
			copy.chartShapeProperties = chartShapeProperties.Clone();

			if(chartText != null)
			{
				copy.chartText = chartText.Clone();
			}
			
			copy.textProperties = textProperties.Clone();

			return copy;
		}

		public override string ToString()
		{
            string outString = "<c:title>";

			// Children are written as tx, layout, overlay, spPr, txPr, whatever order they were
			// read in.
			if(chartText != null)
			{
				outString += chartText.ToString();
    		}
			
			if(layout != null)
			{
				outString += layout.ToString();
			}

			// Overlay is always written, as val 1 or 0, even when it is false.
			if(overlay)
			{
				outString += "<c:overlay val=\"1\"/>";
			}
			else
			{
				outString += "<c:overlay val=\"0\"/>";
			}

			string protertiesXml = chartShapeProperties.ToString();

			// The markup is appended only when CheckNamespace returns false, that is, when it is
			// not exactly the chart namespace URI.
			if(!ChartShapeProperties.CheckNamespace(protertiesXml))
			{
				outString += protertiesXml;
			}		

			string textPropertiesXml = textProperties.ToString();

			if(!TextProperties.CheckNamespace(textPropertiesXml))
			{
				outString += textPropertiesXml;
			}	

            outString += "</c:title>";
			return outString;
		}

		/// <summary>
		/// A getter and setter property for Layout object.
		/// </summary>
		public Layout Layout
		{
			get{return layout;  }
			set{layout = value; }
		}

		/// <summary>
		/// A getter and setter property for overlay boolean value.
		/// </summary>
		public bool Overlay
		{
			get{return overlay; }
			set{overlay = value;}
		}

		/// <summary>
		/// A getter property for ChartShapeProperties object.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get{return chartShapeProperties;}
		}
		
		/// <summary>
		/// A getter and setter ChartText object.
		/// </summary>
		public ChartText ChartText
		{
			get{return chartText; }
			set{chartText = value;}
		}		

		/// <summary>
		/// A getter property for TextProperties object (only relevant if no txPr element is specified at a lower level for this title).
		/// </summary>
		public TextProperties TextProperties
		{
			get{return textProperties;}
		}
	}
}
