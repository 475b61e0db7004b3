/*
 * Models the style element, which holds up to four theme references: line, fill, effect and font.
 * Parse starts on the style start element and tests each node against the four reference names. It
 * then checks whether it has reached the style end before reading on. ToString writes whichever
 * references are set, and Clone copies each one through its own Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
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

        internal ShapeStyle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Unlike the sibling parsers, this loop tests children first and the end condition second,
		/// inside while(true). The effect is the same: an empty &lt;a:style/&gt; matches no child
		/// and then breaks on the end check, leaving all four references null.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "style";

			while (true)
			{
				// A later reference of the same kind replaces the earlier one.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					effectReference = new EffectReference(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fillRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fillReference = new FillReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fontRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    fontReference = new FontReference(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    lineReference = new LineReference(reader);
                }

				// This check also runs right after a child parser returns. Child parsers stop on
				// their own end tags, whose names differ from style, so the loop continues until
				// the real style end.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        public ShapeStyle Clone()
        {
            ShapeStyle copy = new ShapeStyle();

            if (effectReference != null)
            {
                copy.effectReference = effectReference.Clone();
            }

            if (fillReference != null)
            {
                copy.fillReference = fillReference.Clone();
            }

            if (fontReference != null)
            {
                copy.fontReference = fontReference.Clone();
            }

			if (lineReference != null)
			{
				copy.lineReference = lineReference.Clone();
			}

			return copy;
        }

        /// <summary>
        /// References are written as lnRef, fillRef, effectRef, fontRef, independent of the parse
        /// order. With none set the result is &lt;a:style&gt;&lt;/a:style&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:style>";

			if (lineReference != null)
			{
				xml += lineReference.ToString();
			}

			if (fillReference != null)
            {
                xml += fillReference.ToString();
            }
            
            if (effectReference != null)
            {
                xml += effectReference.ToString();
            }

            if (fontReference != null)
            {
                xml += fontReference.ToString();
            }
           
            xml += "</a:style>";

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
