using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines a picture within a group of graphical objects.
    /// </summary>
    public class GvmlPicture : GraphicObject, IPicture, IGroupElement
    {
        /// <summary>
        /// Raw extension list markup, written back unchanged; null means none is written.
        /// </summary>
        private string extensionList;
        /// <summary>
        /// The fill, non-visual and shape properties start as empty objects so the delegating
        /// properties below work on a picture built with the parameterless constructor.
        /// </summary>
        private PictureFill pictureFill = new PictureFill();
        private PictureNonVisualProperties nonVisualProperties = new PictureNonVisualProperties();
        private ShapeProperties shapeProperties = new ShapeProperties();

        public GvmlPicture()
        {

        }

        /// <summary>
        /// Expects the reader on the pic element; members not found in the markup keep their
        /// default empty objects.
        /// </summary>
        internal GvmlPicture(InternalXmlReader part)
        {
            Load(part);
        }

        /// <summary>
        /// The file path, stream and buffer constructors differ only in how the picture data is
        /// supplied; all other members keep their defaults.
        /// </summary>
        public GvmlPicture(string filePath)
        {
            pictureFill.Data = new PictureFillData(filePath);
        }

        public GvmlPicture(string fileName, Stream stream)
        {
            pictureFill.Data = new PictureFillData(fileName, stream);
        }

        public GvmlPicture(string fileName, byte[] buffer)
        {
            pictureFill.Data = new PictureFillData(fileName, buffer);
        }

        /// <summary>
        /// These methods go through pictureFill.Data, which must be set; it is set by the data
        /// constructors, and the parameterless constructor does not set it.
        /// </summary>
        public Stream GetStream()
        {
            return pictureFill.Data.GetStream();
        }

        public void Load(string filePath)
        {
            pictureFill.Data.Load(filePath);
        }

        public void Load(string fileName, Stream stream)
        {
            pictureFill.Data.Load(fileName, stream);
        }

        public void Load(string fileName, byte[] buffer)
        {
            pictureFill.Data.Load(fileName, buffer);
        }

        public void Save(string filePath)
        {
            pictureFill.Data.Save(filePath);
        }

        public void Save(string filePath, bool overwrite)
        {
            pictureFill.Data.Save(filePath, overwrite);
        }

        public void Save(Stream stream)
        {
            pictureFill.Data.Save(stream);
        }

        /// <summary>
        /// Scans node by node until the end of pic, picking up known children by local name and
        /// DrawingML namespace and stepping over the rest.
        /// </summary>
        private void Load(InternalXmlReader part)
        {
            while (true)
            {
                if ((part.XmlReader.LocalName == "blipFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && part.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(part);
                }
                else if ((part.XmlReader.LocalName == "nvPicPr" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && part.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new PictureNonVisualProperties(part);
                }
                else if ((part.XmlReader.LocalName == "spPr" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && part.XmlReader.IsStartElement())
                {
                    shapeProperties = new ShapeProperties(part);
                }
                else if (part.XmlReader.LocalName == "extLst" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    // A self-closing extLst is skipped so the field stays null instead of becoming
                    // an empty string.
                    if (part.XmlReader.IsEmptyElement)
                    {
                        part.XmlReader.Skip();
                        continue;
                    }

                    // ReadInnerXml moves the reader past the end tag, so the loop continues
                    // without calling Read again.
                    extensionList = part.XmlReader.ReadInnerXml();
                    continue;
                }

                if (part.XmlReader.LocalName == "pic" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (part.XmlReader.LocalName == "pic" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsEmptyElement)
                {
                    break;
                }

                part.XmlReader.Read();
            }
        }

        /// <summary>
        /// A picture has no nested content elements, so a new empty list is always returned.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new GvmlPicture with identical properties.
        /// </summary>
        public GvmlPicture Clone()
        {
            // The fill is cloned only when set, while the non-visual and shape properties are
            // cloned unconditionally and must not be null here.
            GvmlPicture clone = new GvmlPicture();

            if (pictureFill != null)
            {
                clone.pictureFill = pictureFill.Clone();
            }

            clone.nonVisualProperties = nonVisualProperties.Clone();
            clone.shapeProperties = shapeProperties.Clone();
            // Strings are immutable, so sharing the extension markup is enough for an independent
            // copy.
            clone.extensionList = extensionList;

            return clone;
        }

        /// <summary>
        /// Both overrides return the same deep copy so callers through either base type get a full
        /// clone.
        /// </summary>
        internal override GraphicObject CloneGraphicObject()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Each child is written only when its markup is not empty, so default objects add
            // nothing to the output.
            string xml = "<a:pic>";

            if (nonVisualProperties != null)
            {
                string nonVisualPropertiesString = nonVisualProperties.ToString();

                if (!StringUtil.IsEmpty(nonVisualPropertiesString))
                {
                    xml += nonVisualPropertiesString;
                }
            }

            if (pictureFill != null)
            {
                string pictureFillString = pictureFill.ToString();

                if (!PictureFillUtil.IsEmpty(pictureFillString))
                {
                    xml += pictureFillString;
                }
            }

            if (shapeProperties != null)
            {
                string pictureShapePropertiesString = shapeProperties.ToString();

                if (!PictureShapeProperties.IsEmpty(pictureShapePropertiesString))
                {
                    xml += pictureShapePropertiesString;
                }
            }

            if (extensionList != null)
            {
                // The stored markup is inserted verbatim between a:extLst tags, so it must already
                // be well-formed XML.
                xml = xml + "<a:extLst>" + extensionList + "</a:extLst>";
            }

            xml += "</a:pic>";

            return xml;
        }

        #region Properties

        /// <summary>
        /// Gets or sets extension list xml contained within the picture.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets the alpha bi-level effect.
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            // The effect and picture data properties below read and write through
            // pictureFill.Data, so they need the fill and its data to be present.
            get { return pictureFill.Data.AlphaBiLevel; }
            set { pictureFill.Data.AlphaBiLevel = value; }
        }

        /// <summary>
        /// Gets or sets the alpha ceiling effect.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get { return pictureFill.Data.AlphaCeiling; }
            set { pictureFill.Data.AlphaCeiling = value; }
        }

        /// <summary>
        /// Gets or sets the alpha floor effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get { return pictureFill.Data.AlphaFloor; }
            set { pictureFill.Data.AlphaFloor = value; }
        }

        /// <summary>
        /// Gets or sets the alpha inverse effect.
        /// </summary>
        public AlphaInverseEffect AlphaInverseEffect
        {
            get { return pictureFill.Data.AlphaInverse; }
            set { pictureFill.Data.AlphaInverse = value; }
        }

        /// <summary>
        /// Gets or sets the alpha modulate effect.
        /// </summary>
        public AlphaModulateEffect AlphaModulateEffect
        {
            get { return pictureFill.Data.AlphaModulateEffect; }
            set { pictureFill.Data.AlphaModulateEffect = value; }
        }

        /// <summary>
        /// Gets or sets the alpha modulate fixed effect.
        /// </summary>
        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return pictureFill.Data.AlphaModulateFixed; }
            set { pictureFill.Data.AlphaModulateFixed = value; }
        }

        /// <summary>
        /// Gets or sets the alpha replace effect.
        /// </summary>
        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return pictureFill.Data.AlphaReplaceEffect; }
            set { pictureFill.Data.AlphaReplaceEffect = value; }
        }

        /// <summary>
        /// Gets or sets the bi-level effect.
        /// </summary>
        public BiLevelEffect BiLevelEffect
        {
            get { return pictureFill.Data.BiLevel; }
            set { pictureFill.Data.BiLevel = value; }
        }

        /// <summary>
        /// Gets or sets the blur effect.
        /// </summary>
        public BlurEffect BlurEffect
        {
            get { return pictureFill.Data.BlurEffect; }
            set { pictureFill.Data.BlurEffect = value; }
        }

        /// <summary>
        /// Gets or sets the color change effect.
        /// </summary>
        public ColorChangeEffect ColorChangeEffect
        {
            get { return pictureFill.Data.ColorChangeEffect; }
            set { pictureFill.Data.ColorChangeEffect = value; }
        }

        /// <summary>
        /// Gets or sets the solid color replacement effect.
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get { return pictureFill.Data.SolidColorReplacement; }
            set { pictureFill.Data.SolidColorReplacement = value; }
        }

        /// <summary>
        /// Gets or sets the duo tone effect.
        /// </summary>
        public DuotoneEffect DuotoneEffect
        {
            get { return pictureFill.Data.DuotoneEffect; }
            set { pictureFill.Data.DuotoneEffect = value; }
        }

        /// <summary>
        /// Gets or sets the fill overlay effect.
        /// </summary>
        public FillOverlayEffect FillOverlayEffect
        {
            get { return pictureFill.Data.FillOverlayEffect; }
            set { pictureFill.Data.FillOverlayEffect = value; }
        }

        /// <summary>
        /// Gets or sets the gray scale effect.
        /// </summary>
        public bool GrayScaleEffect
        {
            get { return pictureFill.Data.GrayScale; }
            set { pictureFill.Data.GrayScale = value; }
        }

        /// <summary>
        /// Gets or sets the luminance effect.
        /// </summary>
        public LuminanceEffect LuminanceEffect
        {
            get { return pictureFill.Data.LuminanceEffect; }
            set { pictureFill.Data.LuminanceEffect = value; }
        }

        /// <summary>
        /// Gets or sets the tint effect.
        /// </summary>
        public TintEffect TintEffect
        {
            get { return pictureFill.Data.TintEffect; }
            set { pictureFill.Data.TintEffect = value; }
        }

        /// <summary>
        /// Gets or sets the compression state.
        /// </summary>
        public BlipCompressionType CompressionState
        {
            get { return pictureFill.Data.CompressionState; }
            set { pictureFill.Data.CompressionState = value; }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get { return pictureFill.Data.FileName; }
            set { pictureFill.Data.FileName = value; }
        }

        /// <summary>
        /// Gets or sets the picture content buffer.
        /// </summary>
        public byte[] Buffer
        {
            get { return pictureFill.Data.Buffer; }
            set { pictureFill.Data.Buffer = value; }
        }

        /// <summary>
        /// Gets or sets the source rectangle that represents the portion of the image to be used.
        /// </summary>
        public SourceRectangle SourceRectangle
        {
            // Source rectangle, stretch and tile belong to the fill itself rather than to its
            // data.
            get { return pictureFill.SourceRectangle; }
            set { pictureFill.SourceRectangle = value; }
        }

        /// <summary>
        /// Gets or sets how the picture is stretched to fill its area.
        /// </summary>
        public Stretch Stretch
        {
            get { return pictureFill.Stretch; }
            set { pictureFill.Stretch = value; }
        }

        /// <summary>
        /// Gets or sets tile that represents a picture to be displayed.
        /// </summary>
        public Tile Tile
        {
            get { return pictureFill.Tile; }
            set { pictureFill.Tile = value; }
        }

        /// <summary>
        /// Gets the shape properties of the picture.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        /// <summary>
        /// Gets or sets picture locking properties that prevent editing of a picture
        /// </summary>
        public PictureLocking Locking
        {
            // The locking, id, name, description and hidden properties delegate to the non-visual
            // properties object, which must not be null.
            get { return nonVisualProperties.Locking; }
            set { nonVisualProperties.Locking = value; }
        }

        /// <summary>
        /// Gets or sets the picture unique identifier.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.ID; }
            set { nonVisualProperties.ID = value; }
        }

        /// <summary>
        /// Gets or sets the name of the picture.
        /// </summary>
        public string Name
        {
            get { return nonVisualProperties.Name; }
            set { nonVisualProperties.Name = value; }
        }

        /// <summary>
        /// Gets or sets the alternative description text for the picture.
        /// </summary>
        public string Description
        {
            get { return nonVisualProperties.Description; }
            set { nonVisualProperties.Description = value; }
        }

        /// <summary>
        /// Gets or sets whether the picture is hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return nonVisualProperties.IsHidden; }
            set { nonVisualProperties.IsHidden = value; }
        }
        
        #endregion
    }
}
