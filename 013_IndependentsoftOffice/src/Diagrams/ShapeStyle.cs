/*
 * Holds the optional effect, fill, font and line references that style a diagram shape. Parsing
 * walks the children of a DGM14 style element and passes each matching child from the A namespace
 * to the constructor of its reference type. Clone and ToString touch only the references that are
 * set, and ToString wraps them in a dgm:style element.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class ShapeStyle
	{
		private EffectReference effectReference;
		private FillReference fillReference;
		private FontReference fontReference;
		private LineReference lineReference;

        public ShapeStyle()
        {
        }

		internal ShapeStyle(OpenXmlReader reader)
		{
            Parse(reader);
		}

        private void Parse(OpenXmlReader reader)
        {
            string element = "style";

            // The loop runs until the closing style tag, or until the style tag itself when it is
            // empty. The Read at the bottom of the loop passes over any child that matches none of
            // the four names. A later child with the same name replaces the reference read
            // earlier.
            while (!((reader.Reader.LocalName == element && reader.Reader.NamespaceURI == Namespace.DGM14) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "effectRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    effectReference = new EffectReference(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "fillRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "fontRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "lnRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    lineReference = new LineReference(reader);
                }

                reader.Reader.Read();
            }
        }

		public ShapeStyle Clone()
		{
			// Each reference that is set is copied through its own Clone, so the copy holds
			// different reference objects from this instance. References that are not set stay
			// null.
			ShapeStyle shapeStyleCopy = new ShapeStyle();
			
			if(effectReference != null)
			{
				shapeStyleCopy.effectReference = effectReference.Clone();
			}

			if(fillReference != null)
			{
				shapeStyleCopy.fillReference = fillReference.Clone();
			}

			if(fontReference != null)
			{
				shapeStyleCopy.fontReference = fontReference.Clone();
			}

			if(lineReference != null)
			{
				shapeStyleCopy.lineReference = lineReference.Clone();
			}

			return shapeStyleCopy;
		}

		public override string ToString()
		{
			// Children are written in the order line, fill, effect, font, whatever order they were
			// read in. With no reference set, the result is <dgm:style></dgm:style>.
			string xml = "<dgm:style>";

			if(lineReference != null)
			{
				xml += lineReference.ToString();
			}

			if(fillReference != null)
			{
				xml += fillReference.ToString();
			}

			if(effectReference != null)
			{
				xml += effectReference.ToString();
			}

			if(fontReference != null)
			{
				xml += fontReference.ToString();
			}

			xml += "</dgm:style>";
						
			return xml;			
		}

		public EffectReference EffectReference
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

		public FillReference FillReference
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

		public FontReference FontReference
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

		public LineReference LineReference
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
