using System;
using System.IO;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	/// <summary>
	/// This class represents a picture for charts.
	/// </summary>
	public class Picture : IPicture, IGroupElement, IAnchorElement
	{
		private PictureFill fill = new PictureFill();
		private NonVisualPictureProperties nonVisualProperties = new NonVisualPictureProperties();
		private ShapeProperties shapeProperties = new ShapeProperties();

		private bool publish;
		private string macro;
		private ShapeStyle style;

		/// <summary>
		/// Creates a new picture for charts.
		/// </summary>
		public Picture()
		{
		}

		/// <summary>
		/// Creates a new picture for charts specifying it's file path.
		/// </summary>
		/// <param name="filePath">Image's file path</param>
		public Picture(string filePath)
		{
			fill.Image = new gx(filePath);
		}

		/// <summary>
		/// Creates a new picture for charts specifying it's name and a stream.
		/// </summary>
		/// <param name="fileName">Image's file name</param>
		/// <param name="stream">Image's stream</param>
		public Picture(string fileName, Stream stream)
		{
			fill.Image = new gx(fileName, stream);
		}
		
		/// <summary>
		/// Creates a new picture for charts specifying it's name and a byte array.
		/// </summary>
		/// <param name="fileName">Image's file name</param>
		/// <param name="buffer">Image buffer</param>
		public Picture(string fileName, byte[] buffer)
		{
			fill.Image = new gx(fileName, buffer);
		}

		/// <summary>
		/// Creates a new Picture object.
		/// </summary>
		/// <param name="reader">XML reader</param>
		internal Picture(AttributesAndContentReader reader)
		{
			// Reads forward until the closing or empty "pic" element in the chart namespace. The
			// reader is left on that node, so the caller continues after it.
			while (true)
			{
				// The "blipFill" element is passed to the PictureFill reader and "nvPicPr" to the
				// NonVisualPictureProperties reader. Each nested reader stops only at its own end
				// tag.
				if (reader.wat.LocalName == "blipFill" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					fill = new PictureFill(reader);
				}
				else if (reader.wat.LocalName == "nvPicPr" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					nonVisualProperties = new NonVisualPictureProperties(reader);
				}
				else if (reader.wat.LocalName == "spPr" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					shapeProperties = new ShapeProperties(reader);
				}
				else if (reader.wat.LocalName == "style" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					style = new ShapeStyle(reader);
				}
				else if (reader.wat.LocalName == "extLst" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					// ReadInnerXml consumes the whole extLst subtree, so none of its children are
					// matched by the branches above.
					reader.wat.ReadInnerXml(); // we skip extLst element
				}

				// This end test runs after the branch checks, even on an iteration where a child
				// was just parsed. An empty <pic/> ends the loop at once, and every field keeps
				// its default value.
				if (reader.wat.LocalName == "pic" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement))
				{
					break;
				}

				// Advances one node per iteration. If the stream ends before the closing "pic"
				// element is reached, this loop will not terminate by itself.
				reader.wat.Read();
			}
		}

		/// <summary>
		/// Gets a image stream.
		/// </summary>
		/// <returns>Image stream</returns>
		public System.IO.Stream GetStream()
		{
			// Each image member goes through fill.Image, which is set by the constructors and the
			// PictureFill reader. If it is replaced with null, these members throw.
			return fill.Image.lad();
		}

		/// <summary>
		/// Load an image specifying it's file path.
		/// </summary>
		/// <param name="filePath">Image's file path</param>
		public void Load(string filePath)
		{
			fill.Image.kzx(filePath);
		}

		/// <summary>
		/// Load an image object specifying it's name and a stream.
		/// </summary>
		/// <param name="fileName">Image's file name</param>
		/// <param name="stream">Image's stream</param>
		public void Load(string fileName, System.IO.Stream stream)
		{
			fill.Image.kzy(fileName, stream);
		}
		
		/// <summary>
		/// Load an image object specifying it's name and a byte array.
		/// </summary>
		/// <param name="fileName">Image's file name</param>
		/// <param name="buffer">Image buffer</param>
		public void Load(string fileName, byte[] buffer)
		{
			fill.Image.kzz(fileName, buffer);
		}

		/// <summary>
		/// Saves an image specifying it's file path.
		/// </summary>
		/// <param name="filePath">Image's file path</param>
		public void Save(string filePath)
		{
			// Without an overwrite flag this passes false, so how an existing file is handled is
			// left to the image's save.
			Save(filePath, false);
		}

		/// <summary>
		/// Saves an image specifying it's file path and overwrite if file is already exist.
		/// </summary>
		/// <param name="filePath">Image's file path</param>
		/// <param name="overwrite">Overwrite</param>
		public void Save(string filePath, bool overwrite)
		{
			fill.Image.lab(filePath, overwrite);
		}

		/// <summary>
		/// Saves an image to stream.
		/// </summary>
		/// <param name="stream">Stream to save image to</param>
		public void Save(System.IO.Stream stream)
		{
			fill.Image.lac(stream);
		}

		/// <summary>
		/// Creates a new Picture object that is copy of the current instance.
		/// </summary>
		/// <returns>Picture</returns>
		public Picture Clone()
		{
			// The parameterless constructor gives the copy fresh default parts, and each part
			// below replaces one of them.
			Picture picture = new Picture();
			if (fill != null)
			{
				picture.fill = fill.Clone();
			}

			// nonVisualProperties and shapeProperties are cloned without a null check, while fill
			// and style are checked. Both hold an instance from construction, and ShapeProperties
			// has no setter.
			picture.nonVisualProperties = nonVisualProperties.Clone();

			picture.shapeProperties = shapeProperties.Clone();

			if (style != null)
			{
				picture.style = style.Clone();
			}

			picture.macro = macro;
			picture.publish = publish;

			return picture;
		}

		/// <summary>
		/// The explicit interface clones return the same deep copy as the public Clone, typed for
		/// each interface.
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
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Builds the element as a string. The children are written in the order nvPicPr, fill,
			// spPr, style.
			string xml = "";

            string attributes = "";


			if (macro != null)
			{
				// The macro text goes through al.akp before it is placed in the attribute.
				// fPublished is written only when true, so false is never emitted.
				attributes += " macro=\"" + al.akp(macro) + "\"";
			}

			if (publish)
			{
				attributes += " fPublished=\"1\"";
			}

			xml = "<c:pic" + attributes + ">";

			string xNonVisualProperties = nonVisualProperties.ToString();

			// Each child is written unless its IsEmpty test returns true for the produced string.
			// Those tests match only the literal "1".
			if (!NonVisualPictureProperties.IsEmpty(xNonVisualProperties))
			{
				xml += xNonVisualProperties;
			}

			string xFill = fill.ToString();

			if (!PictureFill.IsEmpty(xFill))
			{
				xml += xFill;
			}

			string xSpPr = shapeProperties.ToString();

			if (!ShapeProperties.pcl(xSpPr))
			{
				xml += xSpPr;
			}

			if (style != null)
			{
				xml += style.ToString();
			}

            xml += "</c:pic>";

			return xml;
		}

		/// <summary>
		/// Sets or gets specified alpha bi-level image effect.
		/// </summary>
		public AlphaBiLevelEffect AlphaBiLevelEffect
		{
			get
			{
				return fill.Image.wio;
			}
			
			set
			{
				fill.Image.wio = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha ceiling image effect. Maximizes the opacity of pixels.
		/// </summary>
		public bool AlphaCeilingEffect
		{
			get
			{
				return fill.Image.wip;
			}
			
			set
			{
				fill.Image.wip = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha floor image effect. Minimizes the opacity of pixels.
		/// </summary>
		public bool AlphaFloorEffect
		{
			get
			{
				return fill.Image.wiq;
			}
			
			set
			{
				fill.Image.wiq = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha inverse image effect.
		/// </summary>
		public AlphaInverseEffect AlphaInverseEffect
		{
			get
			{
				return fill.Image.wir;
			}
			
			set
			{
				fill.Image.wir = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha modulate image effect.
		/// </summary>
		public AlphaModulateEffect AlphaModulateEffect
		{
			get
			{
				return fill.Image.wis;
			}
			
			set
			{
				fill.Image.wis = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha modulate fixed image effect.
		/// </summary>
		public AlphaModulateFixedEffect AlphaModulateFixedEffect
		{
			get
			{
				return fill.Image.wit;
			}
			
			set
			{
				fill.Image.wit = value;
			}
		}

		/// <summary>
		/// Sets or gets specified alpha replace image effect.
		/// </summary>
		public AlphaReplaceEffect AlphaReplaceEffect
		{
			get
			{
				return fill.Image.wiu;
			}
			
			set
			{
				fill.Image.wiu = value;
			}
		}

		/// <summary>
		/// Sets or gets specified bi-level image effect.
		/// </summary>
		public BiLevelEffect BiLevelEffect
		{
			get
			{
				return fill.Image.wiv;
			}
			
			set
			{
				fill.Image.wiv = value;
			}
		}

		/// <summary>
		/// Sets or gets specified blur image effect.
		/// </summary>
		public BlurEffect BlurEffect
		{
			get
			{
				return fill.Image.wiw;
			}
			
			set
			{
				fill.Image.wiw = value;
			}
		}

		/// <summary>
		/// Sets or gets specified color change image effect.
		/// </summary>
		public ColorChangeEffect ColorChangeEffect
		{
			get
			{
				return fill.Image.wix;
			}
			
			set
			{
				fill.Image.wix = value;
			}
		}

		/// <summary>
		/// Sets or gets specified color replace image effect.
		/// </summary>
		public SolidColorReplacement SolidColorReplacement
		{
			get
			{
				return fill.Image.wiy;
			}
			
			set
			{
				fill.Image.wiy = value;
			}
		}

		/// <summary>
		/// Sets or gets specified duotone image effect.
		/// </summary>
		public DuotoneEffect DuotoneEffect
		{
			get
			{
				return fill.Image.wiz;
			}
			
			set
			{
				fill.Image.wiz = value;
			}
		}

		/// <summary>
		/// Sets or gets specified fill overlay image effect.
		/// </summary>
		public FillOverlayEffect FillOverlayEffect
		{
			get
			{
				return fill.Image.wja;
			}
			
			set
			{
				fill.Image.wja = value;
			}
		}

		/// <summary>
		/// Sets or gets specified gray scale image effect.
		/// </summary>
		public bool GrayScaleEffect
		{
			get
			{
				return fill.Image.wjb;
			}
			
			set
			{
				fill.Image.wjb = value;
			}
		}

		/// <summary>
		/// Sets or gets specified luminance image effect.
		/// </summary>
		public LuminanceEffect LuminanceEffect
		{
			get
			{
				return fill.Image.wjc;
			}
			
			set
			{
				fill.Image.wjc = value;
			}
		}

		/// <summary>
		/// Sets or gets specified tint image effect.
		/// </summary>
		public TintEffect TintEffect
		{
			get
			{
				return fill.Image.wjd;
			}
			
			set
			{
				fill.Image.wjd = value;
			}
		}

		/// <summary>
		/// Sets or gets specified image's compression state.
		/// </summary>
		public BlipCompressionType CompressionState
		{
			get
			{
				return fill.Image.wje;
			}
			
			set
			{
				fill.Image.wje = value;
			}
		}

		/// <summary>
		/// Sets or gets image's file name.
		/// </summary>
		public string FileName
		{
			get
			{
				return fill.Image.wjf;
			}

			set
			{
                fill.Image.wjf = value;
			}
		}

		/// <summary>
		/// Sets or gets image's byte array.
		/// </summary>
		public byte[] Buffer
		{
			get
			{
				return fill.Image.wjg;
			}

			set
			{
				fill.Image.wjg = value;
			}
		}

		/// <summary>
		/// Specifies how a image is cropped which is referred to as the image geometry.
		/// </summary>
		public SourceRectangle SourceRectangle
		{
			get
			{
				return fill.SourceRectangle;
			}
			
			set
			{
				fill.SourceRectangle = value;
			}
		}

		/// <summary>
		/// Specifies the fill mode when image is stretched.
		/// </summary>
		public Stretch Stretch
		{
			get
			{
				return fill.Stretch;
			}
			
			set
			{
				fill.Stretch = value;
			}
		}

		/// <summary>
		/// Specifies the fill mode when image is tiled.
		/// </summary>
		public Tile Tile
		{
			get
			{
				return fill.Tile;
			}
			
			set
			{
				fill.Tile = value;
			}
		}

		/// <summary>
		/// Sets or gets specified image Publish property.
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
		/// Sets or gets specified image Macro property.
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
		/// Sets or gets specified image shape style.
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
		/// Specifies the visual shape properties that can be applied to a picture.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

		/// <summary>
		/// Sets or gets specified image locking.
		/// </summary>
		public PictureLocking Locking
		{
			get
			{
				// Locking and PreferRelativeResize live on the cNvPicPr part. This is written
				// inside nvPicPr after the nvPr part.
				return nonVisualProperties.PictureDrawingProperties.Locking;
			}
			
			set
			{
				nonVisualProperties.PictureDrawingProperties.Locking = value;
			}
		}

		/// <summary>
		/// Sets or gets specified image prefer relative resize.
		/// </summary>
		public bool PreferRelativeResize
		{
			get
			{
				return nonVisualProperties.PictureDrawingProperties.PreferRelativeResize;
			}
			
			set
			{
				nonVisualProperties.PictureDrawingProperties.PreferRelativeResize = value;
			}
		}

		/// <summary>
		/// Sets or gets image's ID.
		/// </summary>
		public string ID
		{
			get
			{
				// ID, Name, Description and IsHidden are kept on the hy drawing-properties object,
				// not on this class.
				return nonVisualProperties.DrawingProperties.wlx;
			}

            set
            {
                nonVisualProperties.DrawingProperties.wlx = value;
            }

		}

		/// <summary>
		/// Sets or gets image's name.
		/// </summary>
		public string Name
		{
			get
			{
				return nonVisualProperties.DrawingProperties.wly;
			}

			set
			{
                nonVisualProperties.DrawingProperties.wly = value;
			}
		}

		/// <summary>
		/// Sets or gets image's description.
		/// </summary>
		public string Description
		{
			get
			{
				return nonVisualProperties.DrawingProperties.wlz;
			}

            set
            {
                nonVisualProperties.DrawingProperties.wlz = value;
            }
		}

		/// <summary>
		/// Sets or gets image hidden property.
		/// </summary>
		public bool IsHidden
		{
			get
			{
				return nonVisualProperties.DrawingProperties.wma;
			}

			set
			{
				nonVisualProperties.DrawingProperties.wma = value;
			}
		}
	}
}
