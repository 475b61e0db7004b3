/*
 * Defines a solid fill from a single color, read from a solid-fill element and written back as
 * "<a:solidFill>" markup. Parse hands the reader to the matching ColorChoice subtype's constructor
 * for each recognised color start element, and a later color replaces an earlier one. Clone copies
 * the color. The IFill implementation lets the fill be cloned and used through that interface.
 */
namespace Independentsoft.Office.Drawing
{
     /// <summary>
    /// Represents solid color fill. This element defines a solid color fill. With this fill type, the DrawingML color specified will be the only color used.
    /// </summary> 
	public class SolidFill : IFill
	{
		/// <summary>
		/// Null until a color is parsed or set; ToString and Clone skip it in that case.
		/// </summary>
		private ColorChoice colorChoice;		

		public SolidFill()
		{
		}

		internal SolidFill(XmlDescendantsReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlDescendantsReader reader)
		{
			string nodeName = "a:solidFill";

			// Recognises hslClr, prstClr, schemeClr, scrgbClr, srgbClr and sysClr, each creating
			// its matching ColorChoice subtype; scrgbClr becomes RgbColor and srgbClr becomes
			// RgbHexColor. Any other node leaves colorChoice as it is.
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
                // Each pass applies the same tests to the current node and then advances with
                // Read, so with several color elements the last one read is kept.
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
        /// Returns a SolidFill whose color is a separate Clone of this one, or has no color when
        /// this fill has none.
        /// </summary>
        public SolidFill Clone()
		{
			SolidFill solidFill = new SolidFill();

			if (colorChoice != null) 
			{
				solidFill.colorChoice = colorChoice.Clone();
			}
			
			return solidFill;
		}

        /// <summary>
        /// Explicit IFill member: callers holding an IFill get a SolidFill copy made by the typed
        /// Clone above.
        /// </summary>
        IFill IFill.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// A fill with no color yields "&lt;a:solidFill&gt;&lt;/a:solidFill&gt;".
		/// </summary>
		public override string ToString()
		{
			string content = "";

			if (colorChoice != null) 
			{
				content += colorChoice.ToString();
			}

			return "<a:solidFill>" + content + "</a:solidFill>";
		}

        /// <summary>
        /// Gets or sets the color choice.
        /// </summary>
        /// <value>The color choice.</value>
		public ColorChoice ColorChoice
		{
			get { return colorChoice; }
			set { this.colorChoice = value; }
		}
	}
}
