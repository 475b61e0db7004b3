/*
 * Represents a DrawingML pattern fill (pattFill element) with a preset pattern type and optional
 * foreground and background colors. The internal constructor parses it from a reader on the
 * pattFill start tag, Clone copies the colors deeply, and ToString writes an a:pattFill string.
 * The class also implements IFill, so it can be cloned through that interface.
 */
namespace Independentsoft.Office.Drawing
{
	public class PatternFill : IFill
	{
        private BackgroundColor backgroundColor;
        private ForegroundColor foregroundColor;
        /// <summary>
        /// None means no prst attribute. It is written only when set to another value.
        /// </summary>
        private PatternFillType type = PatternFillType.None;

        public PatternFill()
        {
		}

        internal PatternFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads prst from the start tag, then scans forward, keeping the last bgClr and fgClr
        /// children, until the pattFill end tag or an empty pattFill element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "pattFill";
            string prst = reader.XmlReader.GetAttribute("prst");

            if (prst != null && prst.Length > 0)
            {
                type = DrawingEnumUtil.ParsePatternFillType(prst);
            }

            while(true)
			{
				// bgClr and fgClr may appear in either order; each branch just replaces the
				// matching field.
				if(reader.XmlReader.LocalName == "bgClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    backgroundColor = new BackgroundColor(reader);
				}
				else if(reader.XmlReader.LocalName == "fgClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    foregroundColor = new ForegroundColor(reader);
				}
                
				if(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
        }

        public PatternFill Clone()
        {
            PatternFill clone = new PatternFill();

            if(backgroundColor != null)
            {
                clone.backgroundColor = backgroundColor.Clone();
            }
            if(foregroundColor != null)
            {
                clone.foregroundColor = foregroundColor.Clone();
            }

            clone.type = this.type;
            return clone;
        }

        /// <summary>
        /// Lets code holding an IFill get a deep copy. It delegates to the typed Clone, so both
        /// paths give the same result.
        /// </summary>
        IFill IFill.Clone()
		{
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if(type != PatternFillType.None)
            {
                attributes += " prst=\"" + DrawingEnumUtil.ParsePatternFillType(type) + "\"";
            }

            string childNodes = "";

            // The foreground color is always written before the background color, whatever order
            // they had when parsed.
            if(foregroundColor != null)
            {
                childNodes += foregroundColor.ToString();
            }
            if(backgroundColor != null)
            {
                childNodes += backgroundColor.ToString();
            }

            return "<a:pattFill" + attributes + ">" + childNodes + "</a:pattFill>";
        }

        public BackgroundColor BackgroundColor
        {
            get{ return backgroundColor; }
            set{ backgroundColor = value; }
        }

        public ForegroundColor ForegroundColor
        {
            get{ return foregroundColor; }
            set{ foregroundColor = value; }
        }

        public PatternFillType Type
        {
            get{ return type; }
            set{ type = value; }
        }
	}
}
