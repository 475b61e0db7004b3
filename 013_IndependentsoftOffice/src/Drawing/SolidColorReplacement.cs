/*
 * Holds one replacement color, read from a color-replacement element and written back as
 * "<a:clrRepl>" markup. Parse hands the reader to the constructor of the ColorChoice subtype that
 * matches each recognised color element. Clone copies the color, and ToString wraps its markup.
 * The color may be null, in which case ToString still writes an empty element.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents solid color replacement. This element specifies how a DrawingML handler should replace the colors of DML main.
    /// </summary> 
	public class SolidColorReplacement 
	{
		/// <summary>
		/// Holds whichever ColorChoice subtype Parse built; null when no recognised color element
		/// was read, or after null is assigned.
		/// </summary>
		private ColorChoice colorChoice;
				
		public SolidColorReplacement()
		{
		}

		internal SolidColorReplacement(XmlDescendantsReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Recognises the hslClr, prstClr, schemeClr, scrgbClr, srgbClr and sysClr element names.
		/// When several colors appear, the last one read is kept.
		/// </summary>
		private void Parse(XmlDescendantsReader reader)
		{
			string nodeName = "a:clrRepl";

			// Names map to types as follows: hslClr to HslColor, prstClr to PresetColor, schemeClr
			// to SchemeColor, scrgbClr to RgbColor, srgbClr to RgbHexColor and sysClr to
			// SystemColor. Any other node leaves the field unchanged.
			if (reader.xmlReader.LocalName == "hslClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new HslColor(reader);
			}
			else if (reader.xmlReader.LocalName == "prstClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new PresetColor(reader);
			}
			else if (reader.xmlReader.LocalName == "schemeClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new SchemeColor(reader);
			}
			else if (reader.xmlReader.LocalName == "scrgbClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new RgbColor(reader);
			}
			else if (reader.xmlReader.LocalName == "srgbClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new RgbHexColor(reader);
			}
			else if (reader.xmlReader.LocalName == "sysClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
			{
			    colorChoice = new SystemColor(reader);
			}

			while (!(reader.xmlReader.LocalName == nodeName && reader.xmlReader.NamespaceURI == Namespace.drawingMain)
				|| (reader.xmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.xmlReader.IsEmptyElement)) 
			{                
                // The same six tests are applied to each node the loop visits, before Read moves
                // to the next one.
                if (reader.xmlReader.LocalName == "hslClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new HslColor(reader);
    			}
    			else if (reader.xmlReader.LocalName == "prstClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new PresetColor(reader);
    			}
    			else if (reader.xmlReader.LocalName == "schemeClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new SchemeColor(reader);
    			}
    			else if (reader.xmlReader.LocalName == "scrgbClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new RgbColor(reader);
    			}
    			else if (reader.xmlReader.LocalName == "srgbClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new RgbHexColor(reader);
    			}
    			else if (reader.xmlReader.LocalName == "sysClr" && reader.xmlReader.NamespaceURI == Namespace.drawingMain && reader.xmlReader.IsStartElement())
    			{
    			    colorChoice = new SystemColor(reader);
    			}

				reader.xmlReader.Read();
			}
		}

        /// <summary>
        /// The copy gets its own ColorChoice through the color's Clone, so editing one does not
        /// affect the other; a null color stays null.
        /// </summary>
        public SolidColorReplacement Clone()
		{
			SolidColorReplacement solidColorReplacement = new SolidColorReplacement();

			if (colorChoice != null) 
			{
				solidColorReplacement.colorChoice = colorChoice.Clone();
			}
			
			return solidColorReplacement;
		}

		/// <summary>
		/// With no color the result is "&lt;a:clrRepl&gt;&lt;/a:clrRepl&gt;"; otherwise the color's
		/// own markup sits between the tags.
		/// </summary>
		public override string ToString()
		{
			string content = "";

			if (colorChoice != null) 
			{
				content += colorChoice.ToString();
			}

			return "<a:clrRepl>" + content + "</a:clrRepl>";
		}

        /// <summary>
        /// Gets or sets the color choice.
        /// </summary>
        /// <value>The color choice.</value>
        public ColorChoice ColorChoice
		{
			get { return colorChoice; }
			// Any ColorChoice subtype can be assigned, and so can null.
			set { this.colorChoice = value; }
		}

	}
}
