/*
 * Holds the body properties, optional list style and paragraphs of a chart txPr element. It fills
 * them from an XmlTextReader or writes them back as c:txPr markup. The reader constructor hands
 * each recognised child to the matching Drawing type. Clone builds a deep copy through each part's
 * own Clone, and ToString joins the parts' markup in a fixed order.
 */
using Independentsoft.Office.Drawing;
using System.Xml;
using System.Collections.Generic;


namespace Independentsoft.Office.Charts
{	
	/// <summary>
	/// Represents text properties.
	/// </summary>
	public class TextProperties
	{
		/// <summary>
		/// Starts non-null and has no setter, so Clone and ToString use it without a null check;
		/// parsing only replaces it.
		/// </summary>
		private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new Independentsoft.Office.Drawing.TextBodyProperties();
		/// <summary>
		/// Null until a lstStyle element is parsed or the property is set; while null, no list
		/// style is written.
		/// </summary>
		private Independentsoft.Office.Drawing.TextListStyle textListStyle;
		private IList<Independentsoft.Office.Drawing.TextParagraph> paragraphs = new List<Independentsoft.Office.Drawing.TextParagraph>();

		public TextProperties()
		{
		}

		/// <summary>
		/// Expects the reader on the txPr start element and leaves it on the matching end element,
		/// or on the element itself when it is empty.
		/// </summary>
		internal TextProperties(XmlTextReader reader)
		{
			ProcessNode(reader);	
		}

		private void ProcessNode(XmlTextReader reader)
		{						
			// Each child constructor gets the reader on its start element, and the Read at the
			// bottom moves past wherever it stopped; nodes with other names or namespaces are
			// skipped.
			while ( !(reader.LocalName == "txPr" && reader.NamespaceURI == Namespace.C && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) )
			{			
				if(reader.LocalName == "bodyPr" && reader.NamespaceURI == Namespace.A && reader.NodeType == XmlNodeType.Element)
				{
					textBodyProperties = new TextBodyProperties(reader);
				}
				else if(reader.LocalName == "lstStyle" && reader.NamespaceURI == Namespace.A && reader.NodeType == XmlNodeType.Element)
				{ 
					textListStyle = new TextListStyle(reader);
				}
				else if(reader.LocalName == "p" && reader.NamespaceURI == Namespace.A && reader.NodeType == XmlNodeType.Element)
				{ 
					Independentsoft.Office.Drawing.TextParagraph paragraph = new Independentsoft.Office.Drawing.TextParagraph(reader);
					paragraphs.Add(paragraph);
				}
				
				reader.Read();
			}
		}
		
		public TextProperties Clone()
		{
			TextProperties copy = new TextProperties();
			copy.textBodyProperties = textBodyProperties.Clone();
			
			if(textListStyle != null)
			{
				copy.textListStyle = textListStyle.Clone();
			}
			
			foreach(Independentsoft.Office.Drawing.TextParagraph paragraph in paragraphs)
			{
				copy.paragraphs.Add( paragraph.Clone() );
			}
			
			return copy;
		}

		public override string ToString()
		{
			string outString = "<c:txPr>";
			outString += textBodyProperties.ToString();
			
			if(textListStyle != null)
			{
				outString += textListStyle.ToString();
			}
			
			// Paragraphs are written in list order after the body properties and list style.
			for(int i = 0; i < paragraphs.Count; i++)
			{
				outString += paragraphs[i].ToString();
			}

			outString += "</c:txPr>";
			return outString;
		}
		
		internal static bool CheckNamespace(string name)
		{
			// Returns true only for an exact match with the chart namespace URI, not for markup
			// that merely contains it.
			if(name == "http://schemas.openxmlformats.org/drawingml/2006/chart")
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// A getter property for TextBodyProperties object.
		/// </summary>
		public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
		{
			get{return textBodyProperties;}
		}

		/// <summary>
		/// A getter and setter property for TextListStyle object.
		/// </summary>
		public Independentsoft.Office.Drawing.TextListStyle TextListStyle
		{
			get{return textListStyle;	}
			set{textListStyle = value;}
		}

		/// <summary>
		/// A getter property for paragraph collection.
		/// </summary>
		public IList<Independentsoft.Office.Drawing.TextParagraph> Paragraphs
		{
			get{return paragraphs;}
		}
	}
}
