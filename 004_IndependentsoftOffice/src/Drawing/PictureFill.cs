using System;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a picture fill.
    /// </summary>
    public class PictureFill : IFill
    {
        /// <summary>
        /// -1 means "not set". ToString writes dpi only when it is above -1, so 0 and higher values
        /// are written and -1 is dropped.
        /// </summary>
        private int dpi = -1;
        private Blip blip = new Blip();
        /// <summary>
        /// Nullable so that a missing attribute stays missing on output, instead of becoming an
        /// explicit "0".
        /// </summary>
        private bool? rotateWithShape;        
        private SourceRectangle sourceRectangle;
        private Stretch stretch;
        private Tile tile;

        /// <summary>
        /// PictureFill constructor.
        /// </summary>
        public PictureFill()
        {

        }

        /// <summary>
        /// Expects the reader on the blipFill start element, so that the attributes can be read.
        /// </summary>
        internal PictureFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// This constructor creates a new picture from the local file.
        /// </summary>
        /// <param name="filePath">This is the name of the image file with path. </param>
        public PictureFill(string filePath)
        {
            // Replaces only the Blip. dpi stays -1, rotateWithShape stays unset, and crop, stretch
            // and tile stay null.
            blip = new Blip(filePath);
        }

        /// <summary>
        /// This constructor creates a new picture from the stream.
        /// </summary>
        /// <param name="fileName">This is the name of the image. </param>
        /// <param name="stream">This is the image stream. </param>
        public PictureFill(string fileName, Stream stream)
        {
            blip = new Blip(fileName, stream);
        }

        /// <summary>
        /// This constructor creates a new picture from the buffer.
        /// </summary>
        /// <param name="fileName">This is the name of the image. </param>
        /// <param name="buffer">This is the image buffer. </param>
        public PictureFill(string fileName, byte[] buffer)
        {
            blip = new Blip(fileName, buffer);
        }

        /// <summary>
        /// This method returns the picture as a stream.
        /// </summary>
        /// <returns>The picture stream.</returns>
        public Stream GetStream()
        {
            return blip.GetStream();
        }

        /// <summary>
        /// This method loads the picture from the local file.
        /// </summary>
        /// <param name="filePath">This is the name of the local file. </param>
        public void Load(string filePath)
        {
            blip.Load(filePath);
        }

        /// <summary>
        /// This method loads the picture from the stream.
        /// </summary>
        /// <param name="fileName">This is the name of the image that will also be stored in the object. </param>
        /// <param name="stream">This is the image stream that will be loaded into the objects stream. </param>
        public void Load(string fileName, Stream stream)
        {
            blip.Load(fileName, stream);
        }

        /// <summary>
        /// This method loads the picture from the buffer.
        /// </summary>
        /// <param name="fileName">This is the name of the image that will also be stored in the object. </param>
        /// <param name="buffer">This is the image buffer that will also be loaded into the objects stream. </param>
        public void Load(string fileName, byte[] buffer)
        {
            blip.Load(fileName, buffer);
        }

        /// <summary>
        /// This method saves the picture into the local file.
        /// </summary>
        /// <param name="filePath">This name of the local file. </param>
        public void Save(string filePath)
        {
            blip.Save(filePath);
        }

        /// <summary>
        /// This method saves the picture into the local file. If the file already exists it will be overwritten.
        /// </summary>
        /// <param name="filePath">This is the name of the local file. </param>
        /// <param name="overwrite">This parameter should be set to true if existing file should be overwritten. </param>
        public void Save(string filePath, bool overwrite)
        {
            blip.Save(filePath, overwrite);
        }

        /// <summary>
        /// This method saves the picture to the stream.
        /// </summary>
        /// <param name="stream">This is the image stream that will also be loaded into the picture stream. </param>
        public void Save(Stream stream)
        {
            blip.Save(stream);
        }

        /// <summary>
        /// The attributes must be read before the loop. Once Read moves off the start element,
        /// GetAttribute no longer sees them.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "blipFill";

            string dpiString = reader.XmlReader.GetAttribute("dpi");
            string rotateWithShapeString = reader.XmlReader.GetAttribute("rotWithShape");

            if (dpiString != null && dpiString.Length > 0)
            {
                // int.Parse throws on text that is not a number and on values outside the int
                // range. Nothing catches the exception here, so the whole parse fails.
                dpi = int.Parse(dpiString);
            }

            if (rotateWithShapeString != null && rotateWithShapeString.Length > 0)
            {
                // A missing or empty attribute leaves the value null, which keeps "absent" apart
                // from an explicit false.
                rotateWithShape = DrawingEnumUtil.ParseBoolean(rotateWithShapeString);
            }

            while (true)
            {
                // Children are matched in the main namespace, in any order. When a child is
                // repeated, the last one wins.
                if (reader.XmlReader.LocalName == "blip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    blip = new Blip(reader);
                }
                else if (reader.XmlReader.LocalName == "stretch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    stretch = new Stretch(reader);
                }
                else if (reader.XmlReader.LocalName == "srcRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    sourceRectangle = new SourceRectangle(reader);
                }
                else if (reader.XmlReader.LocalName == "tile" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    tile = new Tile(reader);
                }

                // This stops on the end of blipFill, or on blipFill itself when it is
                // self-closing. In that case only the attributes are taken and the default Blip
                // stays.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves past each child's end node, where that child's constructor left the
                // reader.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the deep copy of this object.
        /// </summary>
        /// <returns>The new PictureFill deep copy of this object. </returns> 
        public PictureFill Clone()
        {
            PictureFill copy = new PictureFill();

            if (blip != null)
            {
                copy.blip = blip.Clone();
            }

            // dpi and rotateWithShape are value types, so plain assignment is already an
            // independent copy.
            copy.dpi = dpi;
            copy.rotateWithShape = rotateWithShape;

            if (sourceRectangle != null)
            {
                copy.sourceRectangle = sourceRectangle.Clone();
            }

            if (stretch != null)
            {
                copy.stretch = stretch.Clone();
            }

            if (tile != null)
            {
                copy.tile = tile.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Routes the interface copy to the same deep Clone.
        /// </summary>
        IFill IFill.Clone()
        {
            return Clone();
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns> A String.</returns>
        /// <remarks>For informational purposes only.</remarks>
        public override string ToString()
        {
            // The attributes are collected first because they have to go into the opening tag.
            string dpiAndRotateWithShape = "";

            if (dpi > -1)
            {
                dpiAndRotateWithShape += " dpi=\"" + dpi + "\"";
            }

            if (rotateWithShape != null)
            {
                // Written as "1" or "0", the same form Parse reads back through ParseBoolean.
                dpiAndRotateWithShape += " rotWithShape=\"" + (rotateWithShape == true ? "1" : "0") + "\"";
            }

            string xml = "<a:blipFill" + dpiAndRotateWithShape + ">";

            string blipString = blip.ToString();
            // An empty Blip is left out, so a fill with no image writes no blip element.
            if (!Blip.IsEmpty(blipString))
            {
                xml += blipString;
            }

            // Written in the order blip, srcRect, then the fill mode (stretch or tile), as the
            // schema requires. Parse accepts any order, but output is always this order.
            if (sourceRectangle != null)
            {
                xml += sourceRectangle.ToString();
            }

            if (stretch != null)
            {
                xml += stretch.ToString();
            }

            if (tile != null)
            {
                xml += tile.ToString();
            }

            xml += "</a:blipFill>";
            return xml;
        }

        /// <summary>
        /// Internal access lets other library types reach or replace the whole image object. The
        /// public properties below reach only its parts.
        /// </summary>
        internal Blip Blip
        {
            get { return blip; }
            set { blip = value; }
        }

        /// <summary>
        /// Specifies an alpha bi-level effect (chroma key).
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            // Every property from here down forwards to the current Blip.
            get { return blip.AlphaBiLevelEffect; }
            set { blip.AlphaBiLevelEffect = value; }
        }

        /// <summary>
        /// Alpha ceiling effect. Once an alpha value has reached a certain level of opacity it will appear as solid.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get { return blip.AlphaCeilingEffect; }
            set { blip.AlphaCeilingEffect = value; }
        }

        /// <summary>
        /// Alpha floor effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get { return blip.AlphaFloorEffect; }
            set { blip.AlphaFloorEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha inverse effect.
        /// </summary>
        public AlphaInverseEffect AlphaInverseEffect
        {
            get { return blip.AlphaInverseEffect; }
            set { blip.AlphaInverseEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect.
        /// </summary>
        public AlphaModulateEffect AlphaModulateEffect
        {
            get { return blip.AlphaModulateEffect; }
            set { blip.AlphaModulateEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect that is fixed to a certain percentage.
        /// </summary>
        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return blip.AlphaModulateFixedEffect; }
            set { blip.AlphaModulateFixedEffect = value; }
        }

        /// <summary>
        /// Alpha replace effect.
        /// </summary>
        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return blip.AlphaReplaceEffect; }
            set { blip.AlphaReplaceEffect = value; }
        }

        /// <summary>
        /// BiLevel (black / white) effect.
        /// </summary>
        public BiLevelEffect BiLevelEffect
        {
            get { return blip.BiLevelEffect; }
            set { blip.BiLevelEffect = value; }
        }

        /// <summary>
        /// Blur effect.
        /// </summary>
        public BlurEffect BlurEffect
        {
            get { return blip.BlurEffect; }
            set { blip.BlurEffect = value; }
        }

        /// <summary>
        /// Specifies a solid color change with a Click Color and To Color to be used to change the color of the picture in the object. The click color is the color in the picture to change and the to color is the color to change it to.
        /// </summary>
        public ColorChangeEffect ColorChangeEffect
        {
            get { return blip.ColorChangeEffect; }
            set { blip.ColorChangeEffect = value; }
        }

        /// <summary>
        /// Specifies solid color replacement.
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get { return blip.SolidColorReplacement; }
            set { blip.SolidColorReplacement = value; }
        }

        /// <summary>
        /// Specifies Duotone Effect.
        /// </summary>
        public DuotoneEffect DuotoneEffect
        {
            get { return blip.DuotoneEffect; }
            set { blip.DuotoneEffect = value; }
        }

        /// <summary>
        /// Specifies fill overlay effect.
        /// </summary>
        public FillOverlayEffect FillOverlayEffect
        {
            get { return blip.FillOverlayEffect; }
            set { blip.FillOverlayEffect = value; }
        }

        /// <summary>
        /// Specifies gray scale effect.
        /// </summary>
        public bool GrayScaleEffect
        {
            get { return blip.GrayScaleEffect; }
            set { blip.GrayScaleEffect = value; }
        }

        /// <summary>
        /// Specifies the luminance effect.
        /// </summary>
        public LuminanceEffect LuminanceEffect
        {
            get { return blip.LuminanceEffect; }
            set { blip.LuminanceEffect = value; }
        }

        /// <summary>
        /// Specifies tint effect.
        /// </summary>
        public TintEffect TintEffect
        {
            get { return blip.TintEffect; }
            set { blip.TintEffect = value; }
        }

        /// <summary>
        /// Specifies compression state.
        /// </summary>
        public BlipCompressionType CompressionState
        {
            get { return blip.CompressionState; }
            set { blip.CompressionState = value; }
        }

        /// <summary>
        /// The source file name. It can be an URI or a relative file path from the root of the .pptx file.
        /// </summary>
        public string FileName
        {
            get { return blip.FileName; }
            set { blip.FileName = value; }
        }

        /// <summary>
        /// Gets or sets a byte array to be saved as new media file. The FileName property specified the name of the file as it appears in the package.
        /// When retrieving the value, this property is always empty.
        /// If you need to get the content of the a media file, call the GetStream method.
        /// </summary>
        public byte[] Buffer
        {
            get { return blip.Buffer; }
            set { blip.Buffer = value; }
        }

        /// <summary>
        /// Specifies a rectangular portion of the picture. It removes the cropped, or unused, portions of the source picture.
        /// </summary>
        public SourceRectangle SourceRectangle
        {
            // Held on the fill itself. Null means no srcRect is written.
            get { return sourceRectangle; }
            set { sourceRectangle = value; }
        }

        /// <summary>
        /// Specific a stretch operation that is performed on a picture fill.
        /// </summary>
        public Stretch Stretch
        {
            get { return stretch; }
            set { stretch = value; }
        }

        /// <summary>
        /// Specifies a tile operation that is performed on a picture fill.
        /// </summary>
        public Tile Tile
        {
            get { return tile; }
            set { tile = value; }
        }
    }
}
