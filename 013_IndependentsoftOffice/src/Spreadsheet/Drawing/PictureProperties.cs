/*
 * Models a picture's xdr:blipFill element. It holds the optional dpi and rotWithShape attributes,
 * the PictureBlip with the image and its effects, and optional source rectangle, stretch and tile
 * settings. Parsing reads the attributes off the start element, then hands each known a: child to
 * its type until the closing xdr:blipFill. Picture owns one instance, routes its image and effect
 * properties through Blip, and uses ToString and isNull when it serializes.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class PictureProperties
	{
		/// <summary>
		/// -1 marks an unset dpi. ToString writes the attribute only for values above -1, so a
		/// parsed 0 is still written back as dpi="0".
		/// </summary>
		private int dpi = -1;
		private bool rotateWithShape = false;
		/// <summary>
		/// Starts as an empty PictureBlip so that Picture can forward to it before any image is
		/// loaded. Parsing replaces it only when an a:blip start element is found.
		/// </summary>
		private PictureBlip blip = new PictureBlip();
		private Independentsoft.Office.Drawing.SourceRectangle sourceRectangle;
		private Independentsoft.Office.Drawing.Stretch stretch;
		private Independentsoft.Office.Drawing.Tile tile;

		public PictureProperties()
		{
		}

        internal PictureProperties( FormattingReader reader  )
		{
            Parse(reader);
		}

        private void Parse( FormattingReader reader )
        {
            // Both attributes are taken while the reader is still on the xdr:blipFill start
            // element; once Read runs, they are no longer reachable.
            string dpiValue = reader.XmlReader.GetAttribute("dpi");
            string rotateWithShapeValue = reader.XmlReader.GetAttribute("rotWithShape");

            if (dpiValue != null && dpiValue.Length > 0)
            {
                // int.Parse throws FormatException on text that is not a plain integer, such as
                // "96.0", and the exception propagates out of this constructor.
                dpi = int.Parse(dpiValue);
            }

            if (rotateWithShapeValue != null && rotateWithShapeValue.Length > 0)
            {
                rotateWithShape = Util.ParseBool(rotateWithShapeValue);
            }

            string name = "";
            string ns = "";

            do
            {
                name = reader.XmlReader.LocalName;
                ns = reader.XmlReader.NamespaceURI;

                if (name == "blip" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        blip = new PictureBlip(reader);
                    }
                }
                else if (name == "stretch" && ns == Namespace.A)
                {                   
                    if (reader.XmlReader.IsStartElement())
                    {
                        stretch = new Independentsoft.Office.Drawing.Stretch(reader);
                    }
                }
                else if (name == "srcRect" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        sourceRectangle = new Independentsoft.Office.Drawing.SourceRectangle(reader);
                    }
                }
                else if (name == "tile" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        tile = new Independentsoft.Office.Drawing.Tile(reader);
                    }
                }

                // A self-closing <xdr:blipFill/> ends the loop at once because it yields no
                // EndElement node.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.Xdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

		/// <summary>
		/// Copies the value fields and clones each reference part that is set, so the copy never
		/// shares a blip, rectangle, stretch or tile with the source.
		/// </summary>
		public Independentsoft.Office.Spreadsheet.Drawing.PictureProperties Clone()
		{
			Independentsoft.Office.Spreadsheet.Drawing.PictureProperties properties = new Independentsoft.Office.Spreadsheet.Drawing.PictureProperties();

			if(blip != null)
			{
				properties.blip = blip.Clone();
			}

			properties.dpi = this.dpi;
			properties.rotateWithShape = this.rotateWithShape;

			if(sourceRectangle != null)
			{
				properties.sourceRectangle = sourceRectangle.Clone();
			}

			if(stretch != null)
			{
				properties.stretch = stretch.Clone();
			}

			if(tile != null)
			{
				properties.tile = tile.Clone();
			}

			return properties;
		}

		/// <summary>
		/// Children are written in the fixed order blip, srcRect, stretch, tile. The blip is
		/// skipped when PictureBlip.isNull recognises its text, and the other three are skipped
		/// when null.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string attributes = "";

			if(dpi > -1)
			{
				attributes += " dpi=\"" + dpi.ToString() + "\"";
			}

			if(rotateWithShape)
			{
				attributes += " rotWithShape=\"1\"";
			}

			xml = "<xdr:blipFill" + attributes + ">";

			string blipXml = blip.ToString();

			if(!PictureBlip.isNull(blipXml))
			{
				xml += blipXml;
			}

			if(sourceRectangle != null)
			{
				xml += sourceRectangle.ToString();
			}

			if(stretch != null)
			{
				xml += stretch.ToString();
			}

			if(tile != null)
			{
				xml += tile.ToString();
			}

            xml += "</xdr:blipFill>";

            return xml;
		}
  
		/// <summary>
		/// Plain string equality with the fixed text in s; no xml is parsed, so differences in
		/// whitespace or attribute order give false.
		/// </summary>
		public static bool isNull( string thisPictureProperties )
		{
			string s = "<xdr:imgLayer xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\">";
			s += "</xdr:imgLayer>";

			if(thisPictureProperties == s )
			{
				return true;
			}

			return false;
		}

		public PictureBlip Blip
		{
			get
			{
				return blip;
			}
			// ToString and Picture's forwarding properties dereference Blip without a null check,
			// so the value assigned here must stay non-null.
			set
			{
				blip = value;
			}
		}

		public Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
		{
			get
			{
				return sourceRectangle;
			}
			set
			{
				sourceRectangle = value;
			}
		}

		public Independentsoft.Office.Drawing.Stretch Stretch
		{
			get
			{
				return stretch;
			}
			set
			{
				stretch = value;
			}
		}

		public Independentsoft.Office.Drawing.Tile Tile
		{
			get
			{
				return tile;
			}
			set
			{
				tile = value;
			}
		}
	}
}
