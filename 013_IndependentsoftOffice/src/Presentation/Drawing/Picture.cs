namespace Independentsoft.Office.Presentation.Drawing
{ 
    /// <summary>
    /// A picture on a slide, kept as three parts that each write their own child of p:pic: the
    /// shape part (image, cropping, fill mode), the non-visual part (id, name, locking,
    /// placeholder) and shape properties. An optional style follows them. Most public properties
    /// pass straight through to one of these parts, so a value set here is the value written out.
    /// </summary>
    public class Picture : IPicture, IGroupElement
    {
        /// <summary>
        /// Null means no style element is written. Clone copies the style only when one is present.
        /// </summary>
        private ShapeStyle style = null;
        /// <summary>
        /// False means the fPublished attribute is left out. When true it is written as "1".
        /// </summary>
        private bool publish = false;
        /// <summary>
        /// Null means the macro attribute is left out. An empty string is still written, as
        /// macro="".
        /// </summary>
        private string macro;

        // shape
        private PictureShapeElement shape = new PictureShapeElement();

        // nonvisual
        private PictureNonVisualElement nonvisual = new PictureNonVisualElement();

        // shape properties
        private ShapeProperties shapeProperties = new ShapeProperties();

        /// <summary>
        /// Picture constructor.
        /// </summary>
        public Picture() { }

        /// <summary>
        /// The reader must be positioned on the p:pic element. When this returns, it is on the
        /// closing p:pic, or on p:pic itself if that element is empty.
        /// </summary>
        internal Picture(InternalXmlReader reader)
        {
            // The fields already hold empty parts. Children that are missing from the markup keep
            // those defaults, so the getters below never see a null part.
            Load(reader);
        }

        /// <summary>
        /// Picture constructor.
        /// </summary>
        /// <param name="filePath">A string that contains the file path where the image is stored.</param>
        public Picture(string filePath)
        {
            // This replaces the default image of the shape part. Cropping, fill mode and
            // non-visual settings stay at their defaults.
            this.shape.Image = new Independentsoft.Office.Drawing.Blip(filePath);
        }

        /// <summary>
        /// Picture constructor.
        /// </summary>
        /// <param name="fileName">A string that contains the file name of image.</param>
        /// <param name="stream">A stream where the new image should be retrieved.</param>
        public Picture(string fileName, System.IO.Stream stream)
        {
            this.shape.Image = new Independentsoft.Office.Drawing.Blip(fileName, stream);
        }

        /// <summary>
        /// Picture constructor.
        /// </summary>
        /// <param name="fileName">A string that contains the file name of image.</param>
        /// <param name="buffer">A byte array that contains the data of the image.</param>
        public Picture(string fileName, byte[] buffer)
        {
            this.shape.Image = new Independentsoft.Office.Drawing.Blip(fileName, buffer);
        }

        /// <summary>
        /// Gets the stream of the image.
        /// </summary>
        /// <returns>A stream that contains the image.</returns>
        public System.IO.Stream GetStream()
        {
            // The stream comes from the current image of the shape part. After a load from markup,
            // that is the image read from blipFill.
            return this.shape.Image.GetStream();
        }

        /// <summary>
        /// Loads the image from the given file path.
        /// </summary>
        /// <param name="filePath">The path of the file to open.</param>
        public void Load(string filePath)
        {
            // This loads data into the existing image object rather than replacing it. Effects and
            // settings already set on it are not reset here.
            this.shape.Image.Load(filePath);
        }
        
        /// <summary>
        /// Loads the picture from the given file name and a stream.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="stream">A stream that contains the picture.</param>
        public void Load(string fileName, System.IO.Stream stream)
        {
            this.shape.Image.Load(fileName, stream);
        }

        /// <summary>
        /// Loads the picture from the given file name and a byte array that contains the picture.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="buffer">The byte array that contains the picture.</param>
        public void Load(string fileName, byte[] buffer)
        {
            this.shape.Image.Load(fileName, buffer);
        }

        /// <summary>
        /// Saves the picture to the given file path.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        public void Save(string filePath)
        {
            // Overwrite is false, so any handling of an existing target file is left to the
            // two-argument overload.
            Save(filePath, false);
        }

        /// <summary>
        /// Saves the image to the given file path.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        /// <param name="overwrite">If true overwrites existing exported image file.</param>
        public void Save(string filePath, bool overwrite)
        {
            this.shape.Image.Save(filePath, overwrite);
        }

        /// <summary>
        /// Saves the picture to the stream.
        /// </summary>
        /// <param name="stream">The stream to save the picture to.</param>
        public void Save(System.IO.Stream stream)
        {
            this.shape.Image.Save(stream);
        }

        /// <summary>
        /// This walks every node inside p:pic and picks out the known children by local name and
        /// namespace. Each child constructor takes over the reader until the end of its own
        /// element, and this loop then moves one node on. Unknown elements are stepped through node
        /// by node and dropped.
        /// </summary>
        private void Load(InternalXmlReader reader)
        {
            while (true)
            {
                // Each IsStartElement check makes sure a child is parsed only from its opening
                // tag, never from its closing tag.
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    shape = new PictureShapeElement(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPicPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    nonvisual = new PictureNonVisualElement(reader);
                }
                else if (reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // The txBody element is stored in shapeProperties. ToString writes it back in
                    // the same place, after spPr.
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // ReadInnerXml moves past the whole extension list, so its content is
                    // discarded. It is not kept on round trip and does not reach the branches
                    // above.
                    reader.XmlReader.ReadInnerXml();
                }

                // The loop ends only on the closing p:pic, or on an empty <p:pic/>, which has no
                // closing tag. A nested element with the same local name and namespace would also
                // end it.
                if (reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Each pass moves one node. Without this the loop would test the same node
                // forever.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of the object.
        /// </summary>
        /// <returns>Returns a copy of the current instance.</returns>
        public Picture Clone()
        {
            // A copy starts from the default parts, which are then replaced with clones of this
            // instance's parts. Changes to the copy do not reach the original parts.
            Picture copy = new Picture();

            if (shape != null)
            {                
                copy.shape = shape.Clone();
            }

            if (nonvisual != null)
            {
                copy.nonvisual = nonvisual.Clone();
            }

            if (shapeProperties != null)
            {                
                copy.shapeProperties = shapeProperties.Clone();
            }

            if (style != null)
            {
                copy.style = style.Clone();
            }

            // Strings are immutable, so sharing the macro reference is the same as copying it.
            copy.macro = macro;            
            copy.publish = publish;

            return copy;
        }

        /// <summary>
        /// Explicit interface implementation, so callers through IGroupElement also get a Picture
        /// copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets a string representation of the current object.
        /// </summary>
        /// <returns>Returns the XML element representation.</returns>
        public override string ToString()
        {
            // Attributes are collected first so they can go inside the opening tag. Only the
            // attributes that are set are emitted. For example, macro "m" with publish true gives
            // <p:pic macro="m" fPublished="1">.
            string xml = "";

            if (macro != null)
            {
                // The macro value passes through al.akp before being placed in quotes.
                xml += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
            }

            if (publish == true)
            {
                xml += " fPublished=\"1\"";
            }

            string value = "<p:pic" + xml + ">";
            // Children are written in a fixed order: nvPicPr, spPr, txBody, then style. A part
            // whose markup is only an empty open and close pair is left out.
            string nvPicPr = nonvisual.ToString();

            // The check is an exact string match. Any attribute or child makes the part count as
            // non-empty.
            if (!PictureNonVisualElement.IsEmpty(nvPicPr))
            {
                value += nvPicPr;
            }

            string spPr = shape.ToString();

            if (!PictureShapeElement.IsEmpty(spPr))
            {
                value += spPr;
            }

            string txBody = shapeProperties.ToString();
            if (!ShapeProperties.IsNullOrEmpty(txBody))
            {
                value += txBody;
            }

            if (style != null)
            {
                // Unlike the other parts, style is written whenever it is not null, with no
                // emptiness check.
                value += style.ToString();
            }

            value += "</p:pic>";

            return value;
        }

        /// <summary>
        /// Gets or sets the Alpha Bi Level Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get
            {
                // This reads from the image held by the shape part at the time of the call.
                // Replacing that part, for example by loading, changes what all the effect
                // properties below refer to.
                return this.shape.Image.AlphaBiLevelEffect;
            }
            set
            {
                this.shape.Image.AlphaBiLevelEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Ceiling Effect.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get
            {
                return this.shape.Image.AlphaCeilingEffect;
            }
            set
            {
                this.shape.Image.AlphaCeilingEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Floor Effect.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get
            {
                return this.shape.Image.AlphaFloorEffect;
            }
            set
            {
                this.shape.Image.AlphaFloorEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Inverse Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaInverseEffect AlphaInverseEffect
        {
            get
            {
                return this.shape.Image.AlphaInverseEffect;
            }
            set
            {
                this.shape.Image.AlphaInverseEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Modulate Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaModulateEffect AlphaModulateEffect
        {
            get
            {
                return this.shape.Image.AlphaModulateEffect;
            }
            set
            {
                this.shape.Image.AlphaModulateEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Modulate Fixed Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get
            {
                return this.shape.Image.AlphaModulateFixedEffect;
            }
            set
            {
                this.shape.Image.AlphaModulateFixedEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alpha Replace Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.AlphaReplaceEffect AlphaReplaceEffect
        {
            get
            {
                return this.shape.Image.AlphaReplaceEffect;
            }
            set
            {
                this.shape.Image.AlphaReplaceEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Bi Level Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.BiLevelEffect BiLevelEffect
        {
            get
            {
                return this.shape.Image.BiLevelEffect;
            }
            set
            {
                this.shape.Image.BiLevelEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Blur Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.BlurEffect BlurEffect
        {
            get
            {
                return this.shape.Image.BlurEffect;
            }
            set
            {
                this.shape.Image.BlurEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Color Change Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.ColorChangeEffect ColorChangeEffect
        {
            get
            {
                return this.shape.Image.ColorChangeEffect;
            }
            set
            {
                this.shape.Image.ColorChangeEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Solid Color Replacement.
        /// </summary>
        public Independentsoft.Office.Drawing.SolidColorReplacement SolidColorReplacement
        {
            get
            {
                return this.shape.Image.SolidColorReplacement;
            }
            set
            {
                this.shape.Image.SolidColorReplacement = value;
            }
        }

        /// <summary>
        /// Gets or sets the Duotone Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.DuotoneEffect DuotoneEffect
        {
            get
            {
                return this.shape.Image.DuotoneEffect;
            }
            set
            {
                this.shape.Image.DuotoneEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Fill Overlay Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.FillOverlayEffect FillOverlayEffect
        {
            get
            {
                return this.shape.Image.FillOverlayEffect;
            }
            set
            {
                this.shape.Image.FillOverlayEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Gray Scale Effect.
        /// </summary>
        public bool GrayScaleEffect
        {
            get
            {
                return this.shape.Image.GrayScaleEffect;
            }
            set
            {
                this.shape.Image.GrayScaleEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Luminance Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.LuminanceEffect LuminanceEffect
        {
            get
            {
                return this.shape.Image.LuminanceEffect;
            }
            set
            {
                this.shape.Image.LuminanceEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the Tint Effect.
        /// </summary>
        public Independentsoft.Office.Drawing.TintEffect TintEffect
        {
            get
            {
                return this.shape.Image.TintEffect;
            }
            set
            {
                this.shape.Image.TintEffect = value;
            }
        }

        /// <summary>
        /// Gets or sets the compression state.
        /// </summary>
        public Independentsoft.Office.Drawing.BlipCompressionType CompressionState
        {
            get
            {
                return this.shape.Image.CompressionState;
            }
            set
            {
                this.shape.Image.CompressionState = value;
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.shape.Image.FileName;
            }
            set
            {
                this.shape.Image.FileName = value;
            }
        }

        /// <summary>
        /// Gets or sets a byte array that contains the image.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return this.shape.Image.Buffer;
            }
            set
            {
                this.shape.Image.Buffer = value;
            }
        }

        /// <summary>
        /// Gets or sets the source rectangle.
        /// </summary>
        public Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
        {
            get
            {
                // Cropping and fill mode are kept on the shape part beside the image. Setting them
                // to null removes the matching element from spPr.
                return this.shape.SourceRectangle;
            }
            set
            {
                this.shape.SourceRectangle = value;
            }
        }

        /// <summary>
        /// Gets or sets the Stretch.
        /// </summary>
        public Independentsoft.Office.Drawing.Stretch Stretch
        {
            get
            {
                return this.shape.Stretch;
            }
            set
            {
                this.shape.Stretch = value;
            }
        }

        /// <summary>
        /// Gets or sets the Tile.
        /// </summary>
        public Independentsoft.Office.Drawing.Tile Tile
        {
            get
            {
                return this.shape.Tile;
            }
            set
            {
                this.shape.Tile = value;
            }
        }
        
        /// <summary>
        /// Gets or sets published flag.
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
        /// Gets or sets macro.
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
        /// Gets or sets the Style.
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

        /// <summary>
        /// Gets the Shape Properties.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            // There is no setter. Callers change the existing object, which Clone copies deeply.
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets the Picture Locking.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureLocking Locking
        {
            get
            {
                // These pass through to cNvPicPr. Setting Locking to null drops picLocks from the
                // output.
                return this.nonvisual.NonVisualPictureProperties.PictureLocking;
            }
            set
            {
                this.nonvisual.NonVisualPictureProperties.PictureLocking = value;
            }
        }

        /// <summary>
        /// Gets or sets the prefer relative resize.
        /// </summary>
        public bool PreferRelativeResize
        {
            get
            {
                return this.nonvisual.NonVisualPictureProperties.PreferRelativeResize;
            }
            set
            {
                this.nonvisual.NonVisualPictureProperties.PreferRelativeResize = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public string ID
        {
            get
            {
                // ID, Name, Description, IsHidden and ClickHyperlink all live in the common
                // non-visual properties (cNvPr). That element is left out on write when its markup
                // counts as empty.
                return this.nonvisual.CommonNonVisualProperties.ID;
            }
            set
            {
                this.nonvisual.CommonNonVisualProperties.ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.nonvisual.CommonNonVisualProperties.Name;
            }
            set
            {
                this.nonvisual.CommonNonVisualProperties.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.nonvisual.CommonNonVisualProperties.Description;
            }
            set
            {
                this.nonvisual.CommonNonVisualProperties.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the hidden flag.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return this.nonvisual.CommonNonVisualProperties.IsHidden;
            }
            set
            {
                this.nonvisual.CommonNonVisualProperties.IsHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets the Click Hyperlink.
        /// </summary>
        public Independentsoft.Office.Drawing.ClickHyperlink ClickHyperlink
        {
            get
            {
                return this.nonvisual.CommonNonVisualProperties.ClickHyperlink;
            }
            set
            {
                this.nonvisual.CommonNonVisualProperties.ClickHyperlink = value;
            }
        }

        /// <summary>
        /// Gets or sets the Is Photo.
        /// </summary>
        public bool IsPhoto
        {
            get
            {
                // IsPhoto, IsUserDrawn, Placeholder and WavAudioFile all live in the application
                // non-visual properties (nvPr), which are always written.
                return this.nonvisual.ApplicationNonVisualDrawingProperties.IsPhoto;
            }
            set
            {
                this.nonvisual.ApplicationNonVisualDrawingProperties.IsPhoto = value;
            }
        }

        /// <summary>
        /// Gets or sets the Is User Drawn.
        /// </summary>
        public bool IsUserDrawn
        {
            get
            {
                return this.nonvisual.ApplicationNonVisualDrawingProperties.IsUserDrawn;
            }
            set
            {
                this.nonvisual.ApplicationNonVisualDrawingProperties.IsUserDrawn = value;
            }
        }

        /// <summary>
        /// Gets or sets the Placeholder.
        /// </summary>
        public Placeholder Placeholder
        {
            get
            {
                return this.nonvisual.ApplicationNonVisualDrawingProperties.Placeholder;
            }
            set
            {
                this.nonvisual.ApplicationNonVisualDrawingProperties.Placeholder = value;
            }
        }

        /// <summary>
        /// Gets or sets the WAV Audio File.
        /// </summary>
        public Independentsoft.Office.Drawing.WavAudioFile WavAudioFile
        {
            get
            {
                return this.nonvisual.ApplicationNonVisualDrawingProperties.WavAudioFile;
            }

            set
            {
                this.nonvisual.ApplicationNonVisualDrawingProperties.WavAudioFile = value;
            }
        }
    }
}
