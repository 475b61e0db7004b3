/*
 * Wraps a picture placed in a chart drawing: it reads one picture element from an XML reader,
 * keeps its parts as separate objects, and writes them back as markup text. The image itself lives
 * in the Blip held by a PictureFill. The constructors, GetStream, Load, Save and the many effect
 * and file properties all forward to that one Blip, so they read and change the same image. Name,
 * ID, locking and similar settings forward to the non-visual property objects. Clone copies the
 * whole tree deeply, and ToString writes the children in a fixed order whatever order they were
 * read in.
 */
using System;
using System.IO;

namespace Independentsoft.Office.Charts.Drawing
{
    public class Picture : IPicture, IGroupElement, IAnchorElement
    {
        /// <summary>
        /// Style and extensionList stay null until a matching child element is parsed or a setter
        /// assigns them, and ToString and Clone skip them while they are null.
        /// </summary>
        private ShapeStyle style;
        /// <summary>
        /// Publish and macro are written as the fPublished and macro attributes of the picture
        /// element, and Clone copies both.
        /// </summary>
        private bool publish;
        private string macro;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        /// <summary>
        /// These three parts are created up front, so a new Picture can be used through its
        /// forwarding properties without null checks. Parse replaces each one with a new object
        /// when its child element appears, and never sets one to null.
        /// </summary>
        private PictureFill pictureFill = new PictureFill();
        private PictureNonVisualProperties nonVisualProperties = new PictureNonVisualProperties();
        private ShapeProperties shapeProperties = new ShapeProperties();

        public Picture()
        {

        }

        internal Picture(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each of these three constructors replaces the default Blip with one built from the given
        /// file, stream or buffer, and leaves every other part at its default.
        /// </summary>
        public Picture(string filePath)
        {
            pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(filePath);
        }

        public Picture(string fileName, Stream stream)
        {
            pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(fileName, stream);
        }

        public Picture(string fileName, byte[] buffer)
        {
           pictureFill.Blip = new Independentsoft.Office.Drawing.Blip(fileName, buffer);
        }

        /// <summary>
        /// Returns the stream of the Blip held by pictureFill, which is the same Blip that Load and
        /// Save act on.
        /// </summary>
        public Stream GetStream()
        {
            return pictureFill.Blip.GetStream();
        }

        /// <summary>
        /// Unlike the constructors, the Load overloads load into the Blip already held by
        /// pictureFill instead of making a new one.
        /// </summary>
        public void Load(string filePath)
        {
            pictureFill.Blip.Load(filePath);
        }

        public void Load(string fileName, Stream stream)
        {
            pictureFill.Blip.Load(fileName, stream);
        }

        public void Load(string fileName, byte[] buffer)
        {
            pictureFill.Blip.Load(fileName, buffer);
        }

        /// <summary>
        /// Passes overwrite as false, so what happens when the target file already exists is left
        /// to Blip.Save.
        /// </summary>
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        public void Save(string filePath, bool overwrite)
        {
            pictureFill.Blip.Save(filePath, overwrite);
        }

        public void Save(Stream stream)
        {
            pictureFill.Blip.Save(stream);
        }

        /// <summary>
        /// Expects the reader to be on the pic start element and walks forward one node per pass.
        /// Each recognised child hands the reader to that child's own constructor, which parses the
        /// child's subtree. If a child element appears twice, the later one replaces the earlier.
        /// Unknown elements are passed over by the Read at the bottom of the loop. Attributes of
        /// the pic element are not read here.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "pic";

            while (true)
            {
                // BlipFill, nvPicPr, spPr and style are matched in the chartDrawing namespace,
                // while extLst is matched in the drawingml main namespace. A child in any other
                // namespace is skipped.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new PictureNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // The test runs after the child checks, so when a child parser returns, the reader
                // is on that child's end element, the names differ, and Read moves on. The
                // IsEmptyElement case ends the loop at once for a self-closed pic element, which
                // never gets an end node.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy through each part's Clone. NonVisualProperties and shapeProperties are
        /// cloned without a null check because the fields start non-null and Parse only ever
        /// assigns new objects to them. The macro string is shared, since strings cannot change.
        /// </summary>
        public Picture Clone()
        {
            Picture clone = new Picture();

            if (pictureFill != null)
            {
                clone.pictureFill = pictureFill.Clone();
            }

            clone.nonVisualProperties = nonVisualProperties.Clone();
            clone.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.macro = macro;
            clone.publish = publish;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Both explicit interface versions return the same deep copy as the public Clone, so
        /// copying through IGroupElement or IAnchorElement loses nothing.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Attributes are added only when set. For example, Macro null and Publish true give the
        /// opening tag &lt;cdr:pic fPublished="1"&gt;. Publish false writes no attribute, so false
        /// and absent look the same in the output.
        /// </summary>
        public override string ToString()
        {
            string option = "";

            if (macro != null)
            {
                option += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
            }

            if (publish)
            {
                option += " fPublished=\"1\"";
            }

            string value = "<cdr:pic" + option + ">";

            // Children are always written in the order nvPicPr, blipFill, spPr, then style and
            // extLst when present, whatever order Parse met them in.
            string nonVisualPropertiesValue = nonVisualProperties.ToString();

            value += nonVisualPropertiesValue;

            string pictureFillValue = pictureFill.ToString();

            value += pictureFillValue;

            string shapeProperties = this.shapeProperties.ToString();

            value += shapeProperties;

            if (style != null)
            {
                value += style.ToString();
            }

            if (extensionList != null)
            {
                // The extension list is written under the a:extLst tag name that is passed to
                // ToXml.
                value += extensionList.ToXml("a:extLst");
            }

            value += "</cdr:pic>";

            return value;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// This property and each effect, file and buffer property down to LinkTarget read and
        /// write pictureFill.Blip directly, so they depend on that Blip not being null.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get
            {
                return pictureFill.Blip.AlphaBiLevelEffect;
            }
            set
            {
                pictureFill.Blip.AlphaBiLevelEffect = value;
            }
        }

        public bool AlphaCeilingEffect
        {
            get
            {
                return pictureFill.Blip.AlphaCeilingEffect;
            }
            set
            {
                pictureFill.Blip.AlphaCeilingEffect = value;
            }
        }

        public bool AlphaFloorEffect
        {
            get
            {
                return pictureFill.Blip.AlphaFloorEffect;
            }
            set
            {
                pictureFill.Blip.AlphaFloorEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaInverseEffect AlphaInverseEffect
        {
            get
            {
                return pictureFill.Blip.AlphaInverseEffect;
            }
            set
            {
                pictureFill.Blip.AlphaInverseEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaModulateEffect AlphaModulateEffect
        {
            get
            {
                return pictureFill.Blip.AlphaModulateEffect;
            }
            set
            {
                pictureFill.Blip.AlphaModulateEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get
            {
                return pictureFill.Blip.AlphaModulateFixedEffect;
            }
            set
            {
                pictureFill.Blip.AlphaModulateFixedEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.AlphaReplaceEffect AlphaReplaceEffect
        {
            get
            {
                return pictureFill.Blip.AlphaReplaceEffect;
            }
            set
            {
                pictureFill.Blip.AlphaReplaceEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.BiLevelEffect BiLevelEffect
        {
            get
            {
                return pictureFill.Blip.BiLevelEffect;
            }
            set
            {
                pictureFill.Blip.BiLevelEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.BlurEffect BlurEffect
        {
            get
            {
                return pictureFill.Blip.BlurEffect;
            }
            set
            {
                pictureFill.Blip.BlurEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.ColorChangeEffect ColorChangeEffect
        {
            get
            {
                return pictureFill.Blip.ColorChangeEffect;
            }
            set
            {
                pictureFill.Blip.ColorChangeEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.SolidColorReplacement SolidColorReplacement
        {
            get
            {
                return pictureFill.Blip.SolidColorReplacement;
            }
            set
            {
                pictureFill.Blip.SolidColorReplacement = value;
            }
        }

        public Independentsoft.Office.Drawing.DuotoneEffect DuotoneEffect
        {
            get
            {
                return pictureFill.Blip.DuotoneEffect;
            }
            set
            {
                pictureFill.Blip.DuotoneEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.FillOverlayEffect FillOverlayEffect
        {
            get
            {
                return pictureFill.Blip.FillOverlayEffect;
            }
            set
            {
                pictureFill.Blip.FillOverlayEffect = value;
            }
        }

        public bool GrayScaleEffect
        {
            get
            {
                return pictureFill.Blip.GrayScaleEffect;
            }
            set
            {
                pictureFill.Blip.GrayScaleEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.LuminanceEffect LuminanceEffect
        {
            get
            {
                return pictureFill.Blip.LuminanceEffect;
            }
            set
            {
                pictureFill.Blip.LuminanceEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.TintEffect TintEffect
        {
            get
            {
                return pictureFill.Blip.TintEffect;
            }
            set
            {
                pictureFill.Blip.TintEffect = value;
            }
        }

        public Independentsoft.Office.Drawing.BlipCompressionType CompressionState
        {
            get
            {
                return pictureFill.Blip.CompressionState;
            }
            set
            {
                pictureFill.Blip.CompressionState = value;
            }
        }

        public string FileName
        {
            get
            {
                return pictureFill.Blip.FileName;
            }
            set
            {
                pictureFill.Blip.FileName = value;
            }
        }

        public byte[] Buffer
        {
            get
            {
                return pictureFill.Blip.Buffer;
            }
            set
            {
                pictureFill.Blip.Buffer = value;
            }
        }

        public string LinkTarget
        {
            get
            {
                return pictureFill.Blip.LinkTarget;
            }
            set
            {
                pictureFill.Blip.LinkTarget = value;
            }
        }

        /// <summary>
        /// SourceRectangle, Stretch and Tile forward to the PictureFill itself rather than to its
        /// Blip. Each of them is null until it is set or parsed.
        /// </summary>
        public Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get
            {
                return pictureFill.SourceRectangle;
            }
            set
            {
                pictureFill.SourceRectangle = value;
            }
        }

        public Independentsoft.Office.Drawing.Stretch Stretch
        {
            get
            {
                return pictureFill.Stretch;
            }
            set
            {
                pictureFill.Stretch = value;
            }
        }

        public Independentsoft.Office.Drawing.Tile Tile
        {
            get
            {
                return pictureFill.Tile;
            }
            set
            {
                pictureFill.Tile = value;
            }
        }

        public bool Publish
        {
            get { return publish; }
            set { publish = value; }
        }

        public string Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// There is no setter, so callers change shape properties by editing the returned object in
        /// place.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        /// <summary>
        /// Locking and PreferRelativeResize go through the drawing properties of cNvPicPr.
        /// PreferRelativeResize reports true when the attribute was never given.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        public bool PreferRelativeResize
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.PreferRelativeResize; }
            set { nonVisualProperties.NonVisualDrawingProperties.PreferRelativeResize = value; }
        }

        /// <summary>
        /// ID, Name, Description and IsHidden go through the cNvPr part held by
        /// nonVisualProperties.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.NonVisualProperties.ID; }
            set { nonVisualProperties.NonVisualProperties.ID = value; }
        }

        public string Name
        {
            get { return nonVisualProperties.NonVisualProperties.Name; }
            set { nonVisualProperties.NonVisualProperties.Name = value; }
        }

        public string Description
        {
            get { return nonVisualProperties.NonVisualProperties.Description; }
            set { nonVisualProperties.NonVisualProperties.Description = value; }
        }

        public bool IsHidden
        {
            get { return nonVisualProperties.NonVisualProperties.IsHidden; }
            set { nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
    }
}
