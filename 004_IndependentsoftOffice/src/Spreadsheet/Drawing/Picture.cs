using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Represents a picture in a drawing.
	/// </summary>
	public class Picture : IPicture, IGroupElement, IAnchorElement
	{
        /// <summary>
        /// Starts with an empty fill so the image members and the effect properties have a target;
        /// a parsed picture replaces it with the fill read from markup.
        /// </summary>
        private PictureFill pictureFill = new PictureFill();
        /// <summary>
        /// Always non-null, because ToString, Clone and the ID, Name, Description and IsHidden
        /// properties dereference it without a check.
        /// </summary>
        private PictureNonVisualProperties nonVisualProperties = new PictureNonVisualProperties();
        /// <summary>
        /// Always non-null for the same reason: ToString and Clone call into it unguarded, and the
        /// property exposes it with no setter.
        /// </summary>
        private ShapeProperties shapeProperties = new ShapeProperties();
        /// <summary>
        /// Optional; null means no style element is written and Clone leaves the copy's style null.
        /// </summary>
        private ShapeStyle style;
        private bool publish;
        private string macro;
        /// <summary>
        /// Holds the raw outer markup of an extension list so it can be written back unchanged;
        /// null or empty writes nothing.
        /// </summary>
        private string extensionList;

        /// <summary>
        /// Initializes a new instance of the <see cref="Picture" /> class.
        /// </summary>
        public Picture()
		{

		}

        /// <summary>
        /// Expects the reader positioned on the start of the pic element; it returns with the
        /// reader on that element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal Picture(InternalXmlReader reader)
        {
            Parse(reader);
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="Picture" /> class with the specified file path.
		/// </summary>
		/// <param name="filePath">File path of the new image.</param>
		public Picture(string filePath)
		{
            // The image data lives in the fill's blip, so every image member of this class reads
            // and writes through pictureFill.Blip.
            pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(filePath);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Picture" /> class with the specified file name and stream.
        /// </summary>
        /// <param name="fileName">File name of the new image.</param>
        /// <param name="stream">Stream of the new image.</param>
        public Picture(string fileName, System.IO.Stream stream)
		{
            pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(fileName, stream);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Picture" /> class with the specified file name and byte array.
        /// </summary>
        /// <param name="fileName">File name of the new image.</param>
        /// <param name="buffer">Byte array of the new image.</param>
        public Picture(string fileName, Byte[] buffer)
		{
            pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(fileName, buffer);
		}

        /// <summary>
        /// Returns stream of the image.
        /// </summary>
        /// <returns>Image stream.</returns>
        public System.IO.Stream GetStream()
		{
            // Delegates to the blip; a picture whose fill was replaced by a parsed one without a
            // blip element still has the blip the fill was created with.
            return pictureFill.Blip.GetStream();
        }

		/// <summary>
		/// Loads image from the file path.
		/// </summary>
		/// <param name="filePath">Image file path.</param>
		public void Load(string filePath)
		{
            pictureFill.Blip.Load(filePath);
        }

		/// <summary>
		/// Loads image from the stream.
		/// </summary>
		/// /// <param name="fileName">Image file name.</param>
		/// <param name="stream">Image stream.</param>
		public void Load(string fileName, System.IO.Stream stream)
		{
            pictureFill.Blip.Load(fileName, stream);
        }

		/// <summary>
		/// Loads image from the byte array.
		/// </summary>
		/// /// <param name="fileName">Image file name.</param>
		/// <param name="buffer">Image byte array.</param>
		public void Load(string fileName, Byte[] buffer)
		{
            pictureFill.Blip.Load(fileName, buffer);
		}

		/// <summary>
		/// Saves image to the file. If a file with the same name exists, it will not be overwriten.
		/// </summary>
		/// <param name="filePath">File path of the resulting file.</param>
		public void Save(string filePath)
		{
			// Passing false means an existing file at the path is left alone, as the summary
			// states.
			Save(filePath, false);
		}

		/// <summary>
		/// Saves image to the file.
		/// </summary>
		/// <param name="filePath">File path of the resulting file.</param>
		/// <param name="overwrite">True if an existing file should be overwritten, false if it should not.</param>
		public void Save(string filePath, bool overwrite)
		{
            pictureFill.Blip.Save(filePath, overwrite);
		}

		/// <summary>
		/// Saves image to the stream.
		/// </summary>
		/// <param name="stream">Stream for saving the image.</param>
		public void Save(System.IO.Stream stream)
		{
            pictureFill.Blip.Save(stream);
        }

        /// <summary>
        /// Walks the reader forward node by node until the closing pic element and keeps the child
        /// elements it recognizes; unknown children are skipped over. The macro and fPublished
        /// attributes on pic itself are read first.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Used only to detect the end of this element in the exit test below.
            string localName = "pic";

            macro = reader.XmlReader.GetAttribute("macro");
            string fPublished = reader.XmlReader.GetAttribute("fPublished");

            if (fPublished != null && fPublished.Length > 0)
            {
                publish = SpreadsheetEnumUtil.ParseBoolean(fPublished);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    // Each child parser consumes its own element, so the loop continues from that
                    // child's end tag.
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new PictureNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // ReadOuterXml already moves the reader past the element, so the following
                    // Read can step over one more node; the extension list is expected last.
                    extensionList = reader.XmlReader.ReadOuterXml();
                }

                // Also stops on an empty pic element, whose start tag doubles as its end because
                // no EndElement node follows it.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Creates identical copy of the Picture object.
		/// </summary>
		/// <returns>New Picture object</returns>
		public Picture Clone()
		{
			// Fields are copied one by one so the clone shares no mutable part with this picture;
			// strings are immutable and are assigned directly.
			Picture picture = new Picture();

            if(pictureFill != null)
            {
                picture.pictureFill = pictureFill.Clone();
            }

            // Not null-checked because these two fields are always assigned, both initially and by
            // Parse.
            picture.nonVisualProperties = nonVisualProperties.Clone();
            picture.shapeProperties = shapeProperties.Clone();

            if(style != null)
            {
                picture.style = style.Clone();
            }

            picture.macro = macro;
			picture.publish = publish;
            picture.extensionList = extensionList;

            return picture;
		}

        /// <summary>
        /// The explicit interface clones return the same deep copy as the public Clone, typed for
        /// the interface.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns picture element as string.
        /// </summary>
        /// <returns>Picture element as string</returns>
        public override string ToString()
		{
			// Attribute text is built first, each entry with a leading space, so an empty string
			// gives a bare <xdr:pic>.
			string picture = "";

			if (macro != null)
			{
				// The macro is escaped because it goes inside a quoted attribute value.
				picture += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
			}

			// Only true is written; false is left implicit rather than written as "0".
			if (publish)
			{
				picture += " fPublished=\"1\"";
			}

			string xlsx = "<xdr:pic" + picture + ">";

            // Children are appended in a fixed order: non-visual properties, fill, shape
            // properties, style, then extensions. Reordering them changes the markup the reader of
            // the document sees.
            string nv = nonVisualProperties.ToString();
            xlsx += nv;

            string blipFill = pictureFill.ToString();
            xlsx += blipFill;
            
            string spPr = shapeProperties.ToString();
            xlsx += spPr;

            if(style != null)
            {
                xlsx += style.ToString();
            }

            if (extensionList != null && extensionList.Length > 0)
            {
                xlsx += extensionList;
            }

            xlsx += "</xdr:pic>";

			return xlsx;
		}

        /// <summary>
        /// Gets or sets alpha bilevel effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaBiLevelEffect AlphaBiLevelEffect
        {
            // Every effect property reads and writes the fill's blip, so the effects travel with
            // the image data when the fill is cloned or replaced.
            get { return pictureFill.Blip.AlphaBiLevelEffect; }
            set { pictureFill.Blip.AlphaBiLevelEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha ceiling effect.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get { return pictureFill.Blip.AlphaCeilingEffect; }
            set { pictureFill.Blip.AlphaCeilingEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha floor effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get { return pictureFill.Blip.AlphaFloorEffect; }
            set { pictureFill.Blip.AlphaFloorEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha inverse effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaInverseEffect AlphaInverseEffect
        {
            get { return pictureFill.Blip.AlphaInverseEffect; }
            set { pictureFill.Blip.AlphaInverseEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha modulate effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaModulateEffect AlphaModulateEffect
        {
            get { return pictureFill.Blip.AlphaModulateEffect; }
            set { pictureFill.Blip.AlphaModulateEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha modulate fixed effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return pictureFill.Blip.AlphaModulateFixedEffect; }
            set { pictureFill.Blip.AlphaModulateFixedEffect = value; }
        }

        /// <summary>
        /// Gets or sets alpha replace effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return pictureFill.Blip.AlphaReplaceEffect; }
            set { pictureFill.Blip.AlphaReplaceEffect = value; }
        }

        /// <summary>
        /// Gets or sets bilevel effect.
        /// </summary>
        public Independentsoft.Office.Drawing.BiLevelEffect BiLevelEffect
        {
            get { return pictureFill.Blip.BiLevelEffect; }
            set { pictureFill.Blip.BiLevelEffect = value; }
        }

        /// <summary>
        /// Gets or sets blur effect.
        /// </summary>
        public Independentsoft.Office.Drawing.BlurEffect BlurEffect
        {
            get { return pictureFill.Blip.BlurEffect; }
            set { pictureFill.Blip.BlurEffect = value; }
        }

        /// <summary>
        /// Gets or sets color change effect.
        /// </summary>
        public Independentsoft.Office.Drawing.ColorChangeEffect ColorChangeEffect
        {
            get { return pictureFill.Blip.ColorChangeEffect; }
            set { pictureFill.Blip.ColorChangeEffect = value; }
        }

        /// <summary>
        /// Gets or sets solid color replacement.
        /// </summary>
        public Independentsoft.Office.Drawing.SolidColorReplacement SolidColorReplacement
        {
            get { return pictureFill.Blip.SolidColorReplacement; }
            set { pictureFill.Blip.SolidColorReplacement = value; }
        }

        /// <summary>
        /// Gets or sets duotone effect.
        /// </summary>
        public Independentsoft.Office.Drawing.DuotoneEffect DuotoneEffect
        {
            get { return pictureFill.Blip.DuotoneEffect; }
            set { pictureFill.Blip.DuotoneEffect = value; }
        }

        /// <summary>
        /// Gets or sets fill overlay effect.
        /// </summary>
        public Independentsoft.Office.Drawing.FillOverlayEffect FillOverlayEffect
        {
            get { return pictureFill.Blip.FillOverlayEffect; }
            set { pictureFill.Blip.FillOverlayEffect = value; }
        }

        /// <summary>
        /// Gets or sets gray scale effect.
        /// </summary>
        public Boolean GrayScaleEffect
        {
            get { return pictureFill.Blip.GrayScaleEffect; }
            set { pictureFill.Blip.GrayScaleEffect = value; }
        }

        /// <summary>
        /// Gets or sets luminance effect.
        /// </summary>
        public Independentsoft.Office.Drawing.LuminanceEffect LuminanceEffect
        {
            get { return pictureFill.Blip.LuminanceEffect; }
            set { pictureFill.Blip.LuminanceEffect = value; }
        }

        /// <summary>
        /// Gets or sets tint effect.
        /// </summary>
        public Independentsoft.Office.Drawing.TintEffect TintEffect
        {
            get { return pictureFill.Blip.TintEffect; }
            set { pictureFill.Blip.TintEffect = value; }
        }

		/// <summary>
		/// Gets or sets image compression quality.
		/// </summary>
		public Independentsoft.Office.Drawing.BlipCompressionType CompressionState
		{
            get { return pictureFill.Blip.CompressionState; }
            set { pictureFill.Blip.CompressionState = value; }
		}

		/// <summary>
		/// Gets or sets image file name.
		/// </summary>
		public string FileName
		{
            get { return pictureFill.Blip.FileName; }
            set { pictureFill.Blip.FileName = value; }
        }
  
        /// <summary>
        /// Internal access to the non-visual properties so other drawing types can reach them
        /// without a public setter.
        /// </summary>
        internal PictureNonVisualProperties NonVisualProperties
        {
            get { return nonVisualProperties; }
        }

        /// <summary>
        /// Gets or sets image byte array.
        /// </summary>
        public Byte[] Buffer
		{
            get { return pictureFill.Blip.Buffer; }
            set { pictureFill.Blip.Buffer = value; }
		}

		/// <summary>
		/// Gets or sets link target.
		/// </summary>
		public string LinkTarget
		{
            get { return pictureFill.Blip.LinkTarget; }
            set { pictureFill.Blip.LinkTarget = value; }
		}

        /// <summary>
        /// Gets or sets source rectangle.
        /// </summary>
        public Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get { return pictureFill.SourceRectangle; }
            set { pictureFill.SourceRectangle = value; }
        }

        /// <summary>
        /// Gets or sets stretch.
        /// </summary>
        public Independentsoft.Office.Drawing.Stretch Stretch
        {
            get { return pictureFill.Stretch; }
            set { pictureFill.Stretch = value; }
        }

        /// <summary>
        /// Gets or sets tile.
        /// </summary>
        public Independentsoft.Office.Drawing.Tile Tile
        {
            get { return pictureFill.Tile; }
            set { pictureFill.Tile = value; }
        }

        /// <summary>
        /// Gets or sets published.
        /// </summary>
        public bool Publish
        {
            get { return publish; }
            set { publish = value; }
        }

        /// <summary>
        /// Gets or sets macro.
        /// </summary>
        public string Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        /// <summary>
        /// Gets or sets shape style.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets shape properties.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        /// <summary>
        /// Gets or sets locking.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureLocking Locking
        {
            // Routes through the cNvPicPr wrapper, which is always non-null after construction or
            // parsing.
            get { return nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        /// <summary>
        /// Gets or sets value indicating whether the drawing should resize based on the display resolution.
        /// </summary>
        public bool PreferRelativeResize
        {
            // A missing attribute reads as true through the wrapper's default, so this is true on
            // a new picture.
            get { return nonVisualProperties.NonVisualDrawingProperties.PreferRelativeResize; }
            set { nonVisualProperties.NonVisualDrawingProperties.PreferRelativeResize = value; }
        }

        /// <summary>
        /// Gets or sets shape ID.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.NonVisualProperties.ID; }
            set { nonVisualProperties.NonVisualProperties.ID = value; }
        }

        /// <summary>
        /// Gets or sets shape name.
        /// </summary>
        public string Name
        {
            get { return nonVisualProperties.NonVisualProperties.Name; }
            set { nonVisualProperties.NonVisualProperties.Name = value; }
        }

        /// <summary>
        /// Gets or sets shape description.
        /// </summary>
        public string Description
        {
            get { return nonVisualProperties.NonVisualProperties.Description; }
            set { nonVisualProperties.NonVisualProperties.Description = value; }
        }

        /// <summary>
        /// Gets or sets is hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return nonVisualProperties.NonVisualProperties.IsHidden; }
            set { nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
	}
}
