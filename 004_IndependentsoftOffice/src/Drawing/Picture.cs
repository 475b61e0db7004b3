using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the a picture.
    /// </summary>
    public class Picture : GraphicObject, IPicture, IGroupElement
    {
        /// <summary>
        /// The fill is created up front so every forwarding property below has an object to reach
        /// before any image is loaded. The file, stream and buffer constructors replace only its
        /// Blip, so the fill's other settings keep their defaults.
        /// </summary>
        private DefaultPictureFill pictureFill = new DefaultPictureFill();
        private PictureNonVisualProperties nonVisualProperties = new PictureNonVisualProperties();
        private PictureShapeProperties shapeProperties = new PictureShapeProperties();
        private ExtensionList extensionList;

        /// <summary>
        /// Picture constructor.
        /// </summary>
        public Picture()
        {

        }

        /// <summary>
        /// Expects the reader to sit on the pic start element. Parse leaves it on that element's
        /// end node, or on the element itself when it is empty.
        /// </summary>
        internal Picture(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// This constructor creates a new picture from the local file.
        /// </summary>
        /// <param name="filePath">This is the name of the image file with path. </param>
        public Picture(string filePath)
        {
            pictureFill.Blip = new Blip(filePath);
        }

        /// <summary>
        /// This constructor creates a new picture from the stream.
        /// </summary>
        /// <param name="fileName">This is the name of the image. </param>
        /// <param name="stream">This is the image stream. </param>
        public Picture(string fileName, Stream stream)
        {
            pictureFill.Blip = new Blip(fileName, stream);
        }

        /// <summary>
        /// This constructor creates a new picture from the buffer.
        /// </summary>
        /// <param name="fileName">This is the name of the image. </param>
        /// <param name="buffer">This is the image buffer. </param>
        public Picture(string fileName, byte[] buffer)
        {
            pictureFill.Blip = new Blip(fileName, buffer);
        }

        /// <summary>
        /// This method returns the picture as a stream.
        /// </summary>
        /// <returns>The picture stream.</returns>
        public Stream GetStream()
        {
            return pictureFill.Blip.GetStream();
        }

        /// <summary>
        /// This method loads the picture from the local file.
        /// </summary>
        /// <param name="filePath">This is the name of the local file. </param>
        public void Load(string filePath)
        {
            pictureFill.Blip.Load(filePath);
        }

        /// <summary>
        /// This method loads the picture from the stream.
        /// </summary>
        /// <param name="fileName">This is the name of the image that will also be stored in the object. </param>
        /// <param name="stream">This is the image stream that will be loaded into the objects stream. </param>
        public void Load(string fileName, Stream stream)
        {
            pictureFill.Blip.Load(fileName, stream);
        }

        /// <summary>
        /// This method loads the picture from the buffer.
        /// </summary>
        /// <param name="fileName">This is the name of the image that will also be stored in the object. </param>
        /// <param name="buffer">This is the image buffer that will also be loaded into the objects stream. </param>
        public void Load(string fileName, byte[] buffer)
        {
            pictureFill.Blip.Load(fileName, buffer);
        }

        /// <summary>
        /// This method saves the picture into the local file.
        /// </summary>
        /// <param name="filePath">This name of the local file. </param>
        public void Save(string filePath)
        {
            pictureFill.Blip.Save(filePath);
        }

        /// <summary>
        /// This method saves the picture into the local file. If the file already exists it will be overwritten.
        /// </summary>
        /// <param name="filePath">This is the name of the local file. </param>
        /// <param name="overwrite">This parameter should be set to true if existing file should be overwritten. </param>
        public void Save(string filePath, bool overwrite)
        {
            pictureFill.Blip.Save(filePath, overwrite);
        }

        /// <summary>
        /// This method saves the picture to the stream.
        /// </summary>
        /// <param name="stream">This is the image stream that will also be loaded into the picture stream. </param>
        public void Save(Stream stream)
        {
            pictureFill.Blip.Save(stream);
        }

        /// <summary>
        /// Walks nodes until the end of pic in the picture namespace. Each recognised child
        /// replaces the current field, so when a child is repeated the last one wins. Unknown nodes
        /// are stepped over one Read at a time.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "pic";

            while (true)
            {
                // blipFill, nvPicPr and spPr are matched in the picture namespace, while extLst is
                // matched in the main drawing namespace. A child in the wrong namespace is skipped
                // and its default stays.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new DefaultPictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new PictureNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new PictureShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // This end test runs after the child checks. When pic is self-closing, the loop
                // therefore stops on its first pass, and all defaults from the field initializers
                // stay in place.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // A child constructor leaves the reader on that child's own end node. This Read
                // moves past it, so the next iteration does not see the same child twice.
                reader.XmlReader.Read();
            }            
        }

        /// <inheritdoc/>
        public override IList<IContentElement> GetContentElements()
        {
            // Always a new, empty list: a picture exposes no content elements. Callers may change
            // the list without touching the picture.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns the deep copy of this object.
        /// </summary>
        /// <returns>The new Picture deep copy of this object. </returns> 
        public Picture Clone()
        {
            // nonVisualProperties and shapeProperties are cloned without a null check. They start
            // non-null and Parse only ever gives them new instances. Only extensionList can be
            // null here.
            Picture copy = new Picture();

            if (pictureFill != null)
            {
                copy.pictureFill = pictureFill.Clone();
            }

            copy.nonVisualProperties = nonVisualProperties.Clone();
            copy.shapeProperties = shapeProperties.Clone();

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Routes the base-class copy to Clone, so copying through GraphicObject is just as deep.
        /// </summary>
        internal override GraphicObject CloneGraphicObject()
        {
            return Clone();
        }

        /// <inheritdoc/>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns> A String.</returns>
        /// <remarks>For informational purposes only.</remarks>
        public override string ToString()
        {
            // Children are written as nvPicPr, blipFill, spPr, then extLst. The picture schema
            // requires that sequence, even though Parse accepts the children in any order.
            string xml = "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">";

            string picturePropertiesString = nonVisualProperties.ToString();
            xml += picturePropertiesString;

            string blipFillString = pictureFill.ToString();
            xml += blipFillString;

            string shapePropertiesString = shapeProperties.ToString();
            xml += shapePropertiesString;

            if (extensionList != null)
            {
                // The extension list is written with the a: prefix of the main namespace, which is
                // where Parse looks for it.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</pic:pic>";
            return xml;
        }

        /// <summary>
        /// Extension list.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Specifies an alpha bi-level effect (chroma key).
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            // Every effect property from here down reads and writes the fill's current Blip.
            // Values set before a Parse or a Blip replacement belong to the old Blip.
            get { return pictureFill.Blip.AlphaBiLevelEffect; }
            set { pictureFill.Blip.AlphaBiLevelEffect = value; }
        }

        /// <summary>
        /// Alpha ceiling effect. Once an alpha value has reached a certain level of opacity it will appear as solid.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get { return pictureFill.Blip.AlphaCeilingEffect; }
            set { pictureFill.Blip.AlphaCeilingEffect = value; }
        }

        /// <summary>
        /// Alpha floor effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get { return pictureFill.Blip.AlphaFloorEffect; }
            set { pictureFill.Blip.AlphaFloorEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha inverse effect.
        /// </summary>
        public AlphaInverseEffect AlphaInverseEffect
        {
            get { return pictureFill.Blip.AlphaInverseEffect; }
            set { pictureFill.Blip.AlphaInverseEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect.
        /// </summary>
        public AlphaModulateEffect AlphaModulateEffect
        {
            get { return pictureFill.Blip.AlphaModulateEffect; }
            set { pictureFill.Blip.AlphaModulateEffect = value; }
        }

        /// <summary>
        /// Specifies an alpha modulate effect that is fixed to a certain percentage.
        /// </summary>
        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return pictureFill.Blip.AlphaModulateFixedEffect; }
            set { pictureFill.Blip.AlphaModulateFixedEffect = value; }
        }

        /// <summary>
        /// Alpha replace effect.
        /// </summary>
        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return pictureFill.Blip.AlphaReplaceEffect; }
            set { pictureFill.Blip.AlphaReplaceEffect = value; }
        }

        /// <summary>
        /// BiLevel (black / white) effect.
        /// </summary>
        public BiLevelEffect BiLevelEffect
        {
            get { return pictureFill.Blip.BiLevelEffect; }
            set { pictureFill.Blip.BiLevelEffect = value; }
        }

        /// <summary>
        /// Blur effect.
        /// </summary>
        public BlurEffect BlurEffect
        {
            get { return pictureFill.Blip.BlurEffect; }
            set { pictureFill.Blip.BlurEffect = value; }
        }

        /// <summary>
        /// Specifies a solid color change with a Click Color and To Color to be used to change the color of the picture in the object. The click color is the color in the picture to change and the to color is the color to change it to.
        /// </summary>
        public ColorChangeEffect ColorChangeEffect
        {
            get { return pictureFill.Blip.ColorChangeEffect; }
            set { pictureFill.Blip.ColorChangeEffect = value; }
        }

        /// <summary>
        /// Specifies solid color replacement.
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get { return pictureFill.Blip.SolidColorReplacement; }
            set { pictureFill.Blip.SolidColorReplacement = value; }
        }

        /// <summary>
        /// Specifies Duotone Effect.
        /// </summary>
        public DuotoneEffect DuotoneEffect
        {
            get { return pictureFill.Blip.DuotoneEffect; }
            set { pictureFill.Blip.DuotoneEffect = value; }
        }

        /// <summary>
        /// Specifies fill overlay effect.
        /// </summary>
        public FillOverlayEffect FillOverlayEffect
        {
            get { return pictureFill.Blip.FillOverlayEffect; }
            set { pictureFill.Blip.FillOverlayEffect = value; }
        }

        /// <summary>
        /// Specifies gray scale effect.
        /// </summary>
        public bool GrayScaleEffect
        {
            get { return pictureFill.Blip.GrayScaleEffect; }
            set { pictureFill.Blip.GrayScaleEffect = value; }
        }

        /// <summary>
        /// Specifies the luminance effect.
        /// </summary>
        public LuminanceEffect LuminanceEffect
        {
            get { return pictureFill.Blip.LuminanceEffect; }
            set { pictureFill.Blip.LuminanceEffect = value; }
        }

        /// <summary>
        /// Specifies tint effect.
        /// </summary>
        public TintEffect TintEffect
        {
            get { return pictureFill.Blip.TintEffect; }
            set { pictureFill.Blip.TintEffect = value; }
        }

        /// <summary>
        /// Specifies compression state.
        /// </summary>
        public BlipCompressionType CompressionState
        {
            // Forwards to the Blip, like the effects above.
            get { return pictureFill.Blip.CompressionState; }
            set { pictureFill.Blip.CompressionState = value; }
        }

        /// <summary>
        /// The source file name. It can be an URI or a relative file path from the root of the .pptx file.
        /// </summary>
        public string FileName
        {
            // Forwards to the Blip. A value set here goes with the image, not with the picture's
            // name.
            get { return pictureFill.Blip.FileName; }
            set { pictureFill.Blip.FileName = value; }
        }

        /// <summary>
        /// Gets or sets a byte array to be saved as new media file. The FileName property specified the name of the file as it appears in the package.
        /// When retrieving the value, this property is always empty.
        /// If you need to get the content of the a media file, call the GetStream method.
        /// </summary>
        public byte[] Buffer
        {
            // Forwards to the Blip. Reading and writing follow whatever rules the Blip applies.
            get { return pictureFill.Blip.Buffer; }
            set { pictureFill.Blip.Buffer = value; }
        }

        /// <summary>
        /// Specifies a link target when the shape is in a link state. 
        /// </summary>
        public string LinkTarget
        {
            get { return pictureFill.Blip.LinkTarget; }
            set { pictureFill.Blip.LinkTarget = value; }
        }

        /// <summary>
        /// Specifies a rectangular portion of the picture. It removes the cropped, or unused, portions of the source picture.
        /// </summary>
        public SourceRectangle SourceRectangle
        {
            // Cropping, stretching and tiling are held by the fill, not by the Blip. They are
            // cloned and written with the fill alongside the image.
            get { return pictureFill.SourceRectangle; }
            set { pictureFill.SourceRectangle = value; }
        }

        /// <summary>
        /// Specific a stretch operation that is performed on a picture fill.
        /// </summary>
        public Stretch Stretch
        {
            // Held on the fill. If both Stretch and Tile are set, the fill writes both.
            get { return pictureFill.Stretch; }
            set { pictureFill.Stretch = value; }
        }

        /// <summary>
        /// Specifies a tile operation that is performed on a picture fill.
        /// </summary>
        public Tile Tile
        {
            // Held on the fill, next to Stretch.
            get { return pictureFill.Tile; }
            set { pictureFill.Tile = value; }
        }

        /// <summary>
        /// Specifies visual shape properties that can be applied to a picture. 
        /// </summary>
        public PictureShapeProperties ShapeProperties { get { return shapeProperties; } }

        /// <summary>
        ///  Specifies picture locking properties.
        /// </summary>
        public PictureLocking Locking
        {
            // Locking and the other non-visual settings forward to nonVisualProperties, which is
            // never null in the code shown.
            get { return nonVisualProperties.Locking; }
            set { nonVisualProperties.Locking = value; }
        }

        /// <summary>
        /// Specifies a unique identifier for this picture.
        /// </summary>
        public string ID
        {
            // Forwards to the non-visual properties and is written inside nvPicPr.
            get { return nonVisualProperties.ID; }
            set { nonVisualProperties.ID = value; }
        }

        /// <summary>
        /// Specifies the name of this picture.
        /// </summary>
        public string Name
        {
            get { return nonVisualProperties.Name; }
            set { nonVisualProperties.Name = value; }
        }

        /// <summary>
        /// Specifies alternative text.
        /// </summary>
        public string Description
        {
            get { return nonVisualProperties.Description; }
            set { nonVisualProperties.Description = value; }
        }

        /// <summary>
        /// Specifies whether this picture is hidden.
        /// </summary>
        public bool IsHidden
        {
            // Forwards to the non-visual properties, like ID and Name.
            get { return nonVisualProperties.IsHidden; }
            set { nonVisualProperties.IsHidden = value; }
        }
    }
}
