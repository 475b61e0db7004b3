/*
 * Holds the style element of a spreadsheet drawing shape, which has up to four DrawingML
 * references: line, fill, effect and font. Each reference is parsed by its own class. Parse
 * collects whichever references appear, Clone copies each one that is set, and ToString writes
 * them back in the fixed order lnRef, fillRef, effectRef, fontRef. That order does not depend on
 * the order they were read in.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class ShapeStyle
	{
		private Independentsoft.Office.Drawing.EffectReference effectReference;
		private Independentsoft.Office.Drawing.FillReference fillReference;
		private Independentsoft.Office.Drawing.FontReference fontReference;
		private Independentsoft.Office.Drawing.LineReference lineReference;

		public ShapeStyle()
		{
		}

		internal ShapeStyle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the style start tag. In this loop IsStartElement is tested first,
		/// and because it calls MoveToContent, whitespace and comments are skipped before the name
		/// is compared. The loop stops at the style end tag in the spreadsheet drawing namespace,
		/// or at once for a self-closing style.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "style";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
					effectReference = new Independentsoft.Office.Drawing.EffectReference(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
					fillReference = new Independentsoft.Office.Drawing.FillReference(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
					fontReference = new Independentsoft.Office.Drawing.FontReference(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == Namespace.DrawingML)
				{
					lineReference = new Independentsoft.Office.Drawing.LineReference(reader);
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Each reference that is set is cloned separately, so the copy shares no reference object
		/// with this style.
		/// </summary>
		public ShapeStyle Clone()
		{
			ShapeStyle style = new ShapeStyle();
			
			if (effectReference != null)
			{
				style.effectReference = effectReference.Clone();
			}

			if (fillReference != null)
			{
				style.fillReference = fillReference.Clone();
			}

			if (fontReference != null)
			{
				style.fontReference = fontReference.Clone();
			}

			if (lineReference != null)
			{
				style.lineReference = lineReference.Clone();
			}

			return style;
		}

		/// <summary>
		/// Every reference is optional, and with none set the result is an empty xdr:style element.
		/// </summary>
		public override string ToString()
		{
			string nodeString = "<xdr:style>";

			if (lineReference != null)
			{
				nodeString += lineReference.ToString();
			}

			if (fillReference != null)
			{
				nodeString += fillReference.ToString();
			}

			if (effectReference != null)
			{
				nodeString += effectReference.ToString();
			}

			if (fontReference != null)
			{
				nodeString += fontReference.ToString();
			}

			nodeString += "</xdr:style>";

			return nodeString;
		}

		public Independentsoft.Office.Drawing.EffectReference EffectReference
		{
			get
			{
				return effectReference;
			}
			set
			{
				effectReference = value;
			}
		}

		public Independentsoft.Office.Drawing.FillReference FillReference
		{
			get
			{
				return fillReference;
			}
			set
			{
				fillReference = value;
			}
		}

		public Independentsoft.Office.Drawing.FontReference FontReference
		{
			get
			{
				return fontReference;
			}
			set
			{
				fontReference = value;
			}
		}

		public Independentsoft.Office.Drawing.LineReference LineReference
		{
			get
			{
				return lineReference;
			}
			set
			{
				lineReference = value;
			}
		}
	}
}
