/*
 * Models a spreadsheet drawing picture, the xdr:pic element. It reads the element from an XML
 * reader and writes it back as an XML string. The image data and its effects live in a
 * PictureProperties object, and its Blip does the loading, saving and streaming, so most of
 * Picture's members forward to it. Parse reads the non-visual properties, shape properties and
 * optional style as child elements, and ToString emits them in a fixed order. Clone builds a new
 * Picture and copies each part through that part's own Clone.
 */
using System;
using System.Xml;
using System.IO;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class Picture : IPicture, IGroupElement, IAnchorElement
	{
		/// <summary>
		/// Blip fill: the Blip holds the image, and this object also holds the source rectangle,
		/// stretch and tile. Parse replaces it as a whole when it meets a blipFill element. The
		/// effect, file and buffer properties reach through its Blip, so they need Blip to be set.
		/// </summary>
		private PictureProperties pictureProperties = new PictureProperties();
		/// <summary>
		/// Read from the fPublished attribute and written back only when true.
		/// </summary>
		private bool publish;
		/// <summary>
		/// Stays null when the attribute is absent, and then ToString emits no macro attribute.
		/// </summary>
		private string macro;
		/// <summary>
		/// Optional: ToString omits it and Clone skips it while it is null.
		/// </summary>
		ShapeStyle style;
		/// <summary>
		/// Non-visual properties that back ID, Name, Description, IsHidden, Locking and
		/// PreferRelativeResize.
		/// </summary>
		private NonVisualDrawingProperties properties = new NonVisualDrawingProperties();
		/// <summary>
		/// Exposed only through a getter, so callers change it in place and cannot replace it.
		/// </summary>
		private ShapeProperties shapeProperties = new ShapeProperties();

		public Picture()
		{
		}

		/// <summary>
		/// The reader must be on the xdr:pic start tag, because Parse reads the macro and
		/// fPublished attributes from the current node before it walks the children.
		/// </summary>
		internal Picture(FormattingReader reader)
		{
			Parse(reader);
        }

		public Picture( string filePath )
		{
			// Replaces the default blip with one built from the file path; the stream and buffer
			// constructors below do the same from their sources.
			pictureProperties.Blip = new PictureBlip(filePath);
		}

        public Picture( string fileName, Stream stream )
		{
			pictureProperties.Blip = new PictureBlip(fileName, stream);
		}

		public Picture( string fileName, byte[] buffer )
		{
			pictureProperties.Blip = new PictureBlip(fileName, buffer);
		}

		public System.IO.Stream GetStream()
		{
			// Forwards to the blip, so the result is whatever stream the blip holds for its image.
			return pictureProperties.Blip.GetStream();
		}

		public void Load( string filePath )
		{
			// Loads into the existing blip rather than creating a new one.
			pictureProperties.Blip.Load( filePath );
		}

		public void Load( string fileName, Stream stream )
		{
			pictureProperties.Blip.Load( fileName, stream );
        }

        public void Load(string fileName, byte[] buffer)
        {
            pictureProperties.Blip.Load(fileName, buffer);
        }

        public void Save( string filePath )
        {
            // Delegates with overwrite set to false.
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
		{
			pictureProperties.Blip.Save( filePath, overwrite );
		}

		public void Save( Stream stream )
		{
			pictureProperties.Blip.Save( stream );
		}

		private void Parse( FormattingReader reader  )
		{
			string name = "";
			string ns = "";

			// GetAttribute returns null for a missing attribute, which keeps macro null for
			// round-tripping.
			macro = reader.XmlReader.GetAttribute("macro");

			string published = reader.XmlReader.GetAttribute("fPublished");

			// Accepts "1" or a case-insensitive "true", and any other value such as "0" gives
			// false. When the attribute is absent, publish keeps its current value, false by
			// default.
			if (published != null)
			{
				publish = published == "1" || published.ToLower() == "true";
			}

			// Walks the reader node by node and hands each recognised child element to the
			// constructor of its type, which reads it.
			do
			{
				name = reader.XmlReader.LocalName;
				ns = reader.XmlReader.NamespaceURI;

				if ( name == "nvSpPr" && ns == Namespace.Xdr)
				{
					// The IsStartElement check makes sure a closing tag with the same name does
					// not start a second parse.
					if (reader.XmlReader.IsStartElement())
					{
						properties = new NonVisualDrawingProperties(reader);
                    }
				}
				else if ( name == "spPr" && ns == Namespace.Xdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						shapeProperties = new ShapeProperties(reader);
					}
				}
				else if ( name == "style" && ns == Namespace.Xdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						style = new ShapeStyle(reader);
					}
				}
				else if (name == "blipFill" && ns == Namespace.Xdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						pictureProperties = new PictureProperties(reader);
					}
				}
                else if (name == "cNvPicPr" && ns == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Skips the element's content without keeping it.
                        reader.XmlReader.ReadInnerXml();
                    }
                }

				// Ends on the xdr:pic end tag, or at once when pic is an empty element. The loop
				// has no other exit, so it depends on that closing node being reached.
				if (reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.Xdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Moves one node forward before the next name test.
				reader.XmlReader.Read();
			}
			while (true);
		}

        public Picture Clone()
        {
            // Starts from the parameterless constructor, then overwrites every field with a copy.
            Picture picture = new Picture();

            if (pictureProperties != null)
            {
                picture.pictureProperties = pictureProperties.Clone();
            }

            // Cloned with no null check, unlike the optional parts around it.
            picture.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                picture.style = style.Clone();
            }

            // A bool and a string are copied directly.
            picture.publish = this.publish;
            picture.macro = this.macro;

            if (properties != null)
            {
                picture.properties = properties.Clone();
            }

            return picture;
        }

        #region IGroupElement Members

        /// <summary>
        /// Explicit interface implementation that returns the typed clone, so the picture can be
        /// copied as a group element; the IAnchorElement version below does the same.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        #endregion

        #region IAnchorElement Members

        IAnchorElement IAnchorElement.Clone()
        {
            return this.Clone();
        }

        #endregion

        /// <summary>
        /// Builds the xdr:pic markup in this order: non-visual properties, blip fill, shape
        /// properties, style. Each part is added only when its type's isNull helper does not report
        /// the part's string as empty.
        /// </summary>
        public override string  ToString()
        {
            string xml = "";

            string attributes = "";

            if (macro != null)
            {
                // The macro passes through Util.encodeURL before it is put inside the quotes.
                attributes += " macro=\"" + Util.encodeURL(this.macro) + "\"";
            }

            // Written as "1" only when true, which is a form Parse reads back as true.
            if (this.publish != false)
            {
                attributes += " fPublished=\"1\"";
            }

            xml = "<xdr:pic" + attributes + ">";

            // Uses properties without a null check, so it must not have been set to null.
            string nonVisualDrawingProperties = this.properties.ToString();

            if (!NonVisualDrawingProperties.isNull(nonVisualDrawingProperties))
            {
                xml += nonVisualDrawingProperties;
            }

            string pictureProperties = this.pictureProperties.ToString();

            if (!PictureProperties.isNull(pictureProperties))
            {
                xml += pictureProperties;
            }

            string shapeProperties = this.shapeProperties.ToString();

            if (!ShapeProperties.isNull(shapeProperties))
            {
                xml += shapeProperties;
            }

            if (style != null)
            {
                // Added without an isNull test because the null check above already covers it.
                xml += style.ToString();
            }

            xml += "</xdr:pic>";

            return xml;
        }

        /// <summary>
        /// Each get or set reaches through pictureProperties.Blip, so both must be non-null. The
        /// effect properties that follow, down to TintEffect, work the same way.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaBiLevelEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaBiLevelEffect = value;
            }
        }

        public bool AlphaCeilingEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaCeilingEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaCeilingEffect = value;
            }
        }

        public bool AlphaFloorEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaFloorEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaFloorEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaInverseEffect AlphaInverseEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaInverseEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaInverseEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaModulateEffect AlphaModulateEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaModulateEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaModulateEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaModulateFixedEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaModulateFixedEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaReplaceEffect AlphaReplaceEffect
        {
            get
            {
                return pictureProperties.Blip.AlphaReplaceEffect;
            }
            set
            {
                pictureProperties.Blip.AlphaReplaceEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.BiLevelEffect BiLevelEffect
        {
            get
            {
                return pictureProperties.Blip.BiLevelEffect;
            }
            set
            {
                pictureProperties.Blip.BiLevelEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.BlurEffect BlurEffect
        {
            get
            {
                return pictureProperties.Blip.BlurEffect;
            }
            set
            {
                pictureProperties.Blip.BlurEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.ColorChangeEffect ColorChangeEffect
        {
            get
            {
                return pictureProperties.Blip.ColorChangeEffect;
            }
            set
            {
                pictureProperties.Blip.ColorChangeEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.SolidColorReplacement SolidColorReplacement
        {
            get
            {
                return pictureProperties.Blip.SolidColorReplacement;
            }
            set
            {
                pictureProperties.Blip.SolidColorReplacement = value;
            }
        }

        public Independentsoft.Office.Drawing.DuotoneEffect DuotoneEffect
        {
            get
            {
                return pictureProperties.Blip.DuotoneEffect;
            }
            set
            {
                pictureProperties.Blip.DuotoneEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.FillOverlayEffect FillOverlayEffect
        {
            get
            {
                return pictureProperties.Blip.FillOverlayEffect;
            }
            set
            {
                pictureProperties.Blip.FillOverlayEffect = value;
            }
        }

        public bool GrayScaleEffect
        {
            get
            {
                return pictureProperties.Blip.GrayScaleEffect;
            }
            set
            {
                pictureProperties.Blip.GrayScaleEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.LuminanceEffect LuminanceEffect
        {
            get
            {
                return pictureProperties.Blip.LuminanceEffect;
            }
            set
            {
                pictureProperties.Blip.LuminanceEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.TintEffect TintEffect
        {
            get
            {
                return pictureProperties.Blip.TintEffect;
            }
            set
            {
                pictureProperties.Blip.TintEffect = value;
            }
        }

        /// <summary>
        /// Forwards to the blip like the effects do.
        /// </summary>
        public Independentsoft.Office.Drawing.BlipCompressionType CompressionState
        {
            get
            {
                return pictureProperties.Blip.CompressionState;
            }
            set
            {
                pictureProperties.Blip.CompressionState = value;
            }
        }
      
        /// <summary>
        /// File name stored on the blip and given by the path and stream constructors.
        /// </summary>
        public string FileName
        {
            get
            {
                return pictureProperties.Blip.FileName;
            }
            set
            {
                pictureProperties.Blip.FileName = value;
            }
        }

        /// <summary>
        /// Raw image bytes held by the blip.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return pictureProperties.Blip.Buffer;
            }
            set
            {
                pictureProperties.Blip.Buffer = value;
            }
        }

        /// <summary>
        /// Unlike the effects, this and Stretch and Tile sit on pictureProperties itself, not on
        /// its Blip.
        /// </summary>
        public Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get
            {
                return pictureProperties.SourceRectangle;
            }
            set
            {
                pictureProperties.SourceRectangle = value;
            }
        }

        public Independentsoft.Office.Drawing.Stretch Stretch
        {
            get
            {
                return pictureProperties.Stretch;
            }
            set
            {
                pictureProperties.Stretch = value;
            }
        }

        public Independentsoft.Office.Drawing.Tile Tile
        {
            get
            {
                return pictureProperties.Tile;
            }
            set
            {
                pictureProperties.Tile = value;
            }
        }

        /// <summary>
        /// Sets whether ToString writes fPublished="1".
        /// </summary>
        public bool Publish
        {
            get
            {
                return publish;
            }
            set
            {
                publish = value;
            }
        }

        /// <summary>
        /// A null value drops the macro attribute from the output.
        /// </summary>
        public string Macro
        {
            get
            {
                return macro;
            }
            set
            {
                macro = value;
            }
        }

        /// <summary>
        /// Setting null removes the style from both the output and any clone.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Reaches through properties.PictureMark, as PreferRelativeResize does.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get
            {
                return properties.PictureMark.Locking;
            }
            set
            {
                properties.PictureMark.Locking = value;
            }
        }

        public bool PreferRelativeResize
        {
            get
            {
                return properties.PictureMark.PreferRelativeResize;
            }
            set
            {
                properties.PictureMark.PreferRelativeResize = value;
            }
        }

        /// <summary>
        /// Reaches through properties.DrawingProperties, as Name, Description and IsHidden do.
        /// </summary>
        public string ID
        {
            get
            {
                return properties.DrawingProperties.ID;
            }
            set
            {
                properties.DrawingProperties.ID = value;
            }
        }

        public string Name
        {
            get
            {
                return properties.DrawingProperties.Name;
            }
            set
            {
                properties.DrawingProperties.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return properties.DrawingProperties.Description;
            }
            set
            {
                properties.DrawingProperties.Description = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return properties.DrawingProperties.IsHidden;
            }
            set
            {
                properties.DrawingProperties.IsHidden = value;
            }
        }
    }
}
