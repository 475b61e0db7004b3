using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents picture fill.
	/// </summary>
	public class PictureFill : IFill
	{
		/// <summary>
		/// -1 means the attribute is not set. ToString only writes the attribute for values of 0 or
		/// more.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Null means the attribute is not set, so ToString leaves it out instead of writing false.
		/// </summary>
		private bool? rotateWithShape;
		/// <summary>
		/// Unlike in Picture, these settings belong to the fill itself and stay null unless they
		/// are parsed or assigned. ToString and Clone check each one for null.
		/// </summary>
		private SourceRectangle sourceRectangle;
		private Stretch stretch;
		private Tile tile;
		/// <summary>
		/// Created up front so the effect, Load and Save members work on a fill built with the
		/// default constructor.
		/// </summary>
		private gx uniqueBlipFill = new gx();

		/// <summary>
		/// Constructor.
		/// </summary>
		public PictureFill()
		{
		}		

		internal PictureFill(af reader)
		{
			ParseElement(reader);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		public PictureFill(string filePath) 
		{
			uniqueBlipFill = new gx(filePath);
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="stream">Contains the binary data for the file that should be embedded</param>
		public PictureFill(string fileName, Stream stream)
		{
			uniqueBlipFill = new gx(fileName, stream);
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="buffer">Contains the binary data for the file that should be embedded</param>
		public PictureFill(string fileName, byte[] buffer)
		{
			uniqueBlipFill = new gx(fileName, buffer);
		}
		
		/// <summary>
		/// Gets a <see cref="Stream"/> to the content 
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> to the content as requested by the <see cref="FileName"/>. This stream is a copy, so any stream operations will not affect the original content</returns>
		public Stream GetStream()
		{
			// Delegates to the blip. The documented guarantee that the stream is a copy depends on
			// that call.
			return uniqueBlipFill.lad();
		}

		/// <summary>
		/// Loads a file into this default element
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		public void Load(string filePath)
		{
			uniqueBlipFill.kzx(filePath);
		}

		/// <summary>
		/// Loads a file into this default element. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="stream">Contains the binary data for the file that should be embedded</param>
		public void Load(string fileName, Stream stream)
		{
			uniqueBlipFill.kzy(fileName, stream);
		}

		/// <summary>
		/// Loads a file into this default element. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="buffer">Contains the binary data for the file that should be embedded</param>
		public void Load(string fileName, byte[] buffer)
		{
			uniqueBlipFill.kzz(fileName, buffer);
		}

		/// <summary>
		/// Saves the content to a file specified by a filename.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system. The Save method overwrites a file if the filename represents an existing file</param>
		public void Save(string filePath)
		{
			uniqueBlipFill.laa(filePath);
		}

		/// <summary>
		/// Saves the content a file specified by a filename overwriting existing ones.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		/// <param name="overwrite">If a file exists in the specified filename, the file exists will be overwritten</param>
		public void Save(string filePath, bool overwrite)
		{
			uniqueBlipFill.lab(filePath, overwrite);
		}

		/// <summary>
		/// Saves the content to a stream
		/// </summary>
		/// <param name="stream">Receives the binary data for the file</param>
		public void Save(Stream stream)
		{
			uniqueBlipFill.lac(stream);
		}
		
		private void ParseElement(af reader)
		{			
			string elementName = jv.vtr(114009);

			// Attributes are read before the loop, while the reader is still on the opening
			// element. After the loop moves the reader, they can no longer be read.
			string attribute = reader.wat.GetAttribute(jv.vtr(72270));
			// An empty attribute is treated the same as a missing one and leaves the default in
			// place.
			if(attribute != null && attribute.Length > 0 )
			{
				// int.Parse throws on text that is not an integer or that falls outside the int
				// range. Nothing catches that here, so a bad value stops the parse.
				index = int.Parse(attribute);
			}

			string attribute2 = reader.wat.GetAttribute(jv.vtr(113229));
			if(attribute2 != null && attribute2.Length > 0 )
			{
				rotateWithShape = hb.ljn(attribute2);
			}

			// Ends on this element's end tag, or at once when the element is self-closing. Child
			// elements that are not recognised are passed over.
			while(!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.NodeType == XmlNodeType.EndElement) && !(reader.wat.IsEmptyElement && reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999)))
			{		
				if(reader.wat.LocalName == jv.vtr(113240) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					uniqueBlipFill = new gx(reader);					
				}
				else if( reader.wat.LocalName == jv.vtr(113235) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					stretch = new Stretch(reader);					
				}				
				else if(reader.wat.LocalName == jv.vtr(113195) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{					
					sourceRectangle = new SourceRectangle(reader);					
				}
				else if(reader.wat.LocalName == jv.vtr(113187) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{					
					tile = new Tile(reader);					
				}
				
				// Reads on every pass, including right after a child is parsed, so the loop always
				// advances.
				reader.wat.Read();				
			}
		}

		/// <summary>
		/// Clones this picture fill
		/// </summary>
		public PictureFill Clone()
		{
			PictureFill pictureFill = new PictureFill();

			if(uniqueBlipFill != null)
			{
				pictureFill.uniqueBlipFill = uniqueBlipFill.laf();
			}

			// Value-type and nullable fields are copied directly. The reference-type children are
			// cloned below so the copy does not share them.
			pictureFill.index = index;
			pictureFill.rotateWithShape = rotateWithShape;


			if(sourceRectangle != null)
			{
				pictureFill.sourceRectangle = sourceRectangle.Clone();
			}

			if(stretch != null)
			{
				pictureFill.stretch = stretch.Clone();
			}

			if(tile != null)
			{
				pictureFill.tile = tile.Clone();
			}
			
			return pictureFill;
		}	

		IFill IFill.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string index = "";
			// For example, an index of 3 writes the attribute with 3 and an index of 0 still
			// writes it. Only -1 or lower leaves it out.
			if(this.index > -1 )
			{
				index = jv.vtr(72216) + this.index.ToString() + jv.vtr(24950);
			}

			string rotWithShape = "";
			if(this.rotateWithShape.HasValue)
			{
				// Writes a boolean literal only when a value is set, so an unset rotation is left
				// out rather than written as false.
				rotWithShape = jv.vtr(137808) + (this.rotateWithShape.Value ? jv.vtr(27694) : jv.vtr(25189)) + jv.vtr(24950);
			}

			// The opening tag needs both attribute strings, so they are built before it and the
			// children are appended after it.
			xml += jv.vtr(135740) + index + rotWithShape + jv.vtr(32431);

			// The output order is blip, source rectangle, stretch, tile. Changing the order
			// changes the element order in the markup.
			string blipFillXml = uniqueBlipFill.ToString();
			if(!String.IsNullOrEmpty(blipFillXml))
			{
				xml += blipFillXml;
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
					
			xml += jv.vtr(135688);
		
			return xml;
		}

		/// <summary>
		/// Gives other classes in the assembly direct access to the blip, so a caller here can swap
		/// the whole image object.
		/// </summary>
		internal gx wkw
		{
			get{return uniqueBlipFill;}
			set{uniqueBlipFill = value;}
		}

		/// <summary>
		/// Specifies an Alpha Bi-Level Effect.
		/// </summary>
		public AlphaBiLevelEffect AlphaBiLevelEffect
		{
			get{return uniqueBlipFill.wio;}
			set{uniqueBlipFill.wio = value;}
		}

		/// <summary>
		/// Specifies an alpha ceiling make the image lost all transparency
		/// </summary>
		public bool AlphaCeilingEffect
		{
			get{return uniqueBlipFill.wip;}
			set{uniqueBlipFill.wip = value;}
		}

		/// <summary>
		/// Specifies an alpha floor make the image lost all transparency
		/// </summary>
		public bool AlphaFloorEffect
		{
			get{return uniqueBlipFill.wiq;}
			set{uniqueBlipFill.wiq = value;}
		}

		/// <summary>
		/// Specifies an alpha inverse effect that inverses the alpha component for each pixel of the image
		/// </summary>
		public AlphaInverseEffect AlphaInverseEffect
		{
			get{return uniqueBlipFill.wir;}
			set{uniqueBlipFill.wir = value;}
		}

		/// <summary>
		/// Specifies an alpha modulate effect.
		/// </summary>
		public AlphaModulateEffect AlphaModulateEffect
		{
			get{return uniqueBlipFill.wis;}
			set{uniqueBlipFill.wis = value;}
		}

		/// <summary>
		/// Specifies an alpha modulate fixed effect.
		/// </summary>
		public AlphaModulateFixedEffect AlphaModulateFixedEffect
		{
			get{return uniqueBlipFill.wit;}
			set{uniqueBlipFill.wit = value;}
		}

		/// <summary>
		/// Specifies an alpha replace effect
		/// </summary>
		public AlphaReplaceEffect AlphaReplaceEffect
		{
			get{return uniqueBlipFill.wiu;}
			set{uniqueBlipFill.wiu = value;}
		}

		/// <summary>
		/// Specifies a bi-level effect
		/// </summary>
		public BiLevelEffect BiLevelEffect
		{
			get{return uniqueBlipFill.wiv;}
			set{uniqueBlipFill.wiv = value;}
		}

		/// <summary>
		/// Specifies a blur effect.
		/// </summary>
		public BlurEffect BlurEffect
		{
			get{return uniqueBlipFill.wiw;}
			set{uniqueBlipFill.wiw = value;}
		}

		/// <summary>
		/// Specifies a color change effect.
		/// </summary>
		public ColorChangeEffect ColorChangeEffect
		{
			get{return uniqueBlipFill.wix;}
			set{uniqueBlipFill.wix = value;}
		}
		
		/// <summary>
		/// Specifies a solid color replacement.
		/// </summary>
		public SolidColorReplacement SolidColorReplacement
		{
			get{return uniqueBlipFill.wiy;}
			set{uniqueBlipFill.wiy = value;}
		}

		/// <summary>
		/// Specifies a duotone effect.
		/// </summary>
		public DuotoneEffect DuotoneEffect
		{
			get{return uniqueBlipFill.wiz;}
			set{uniqueBlipFill.wiz = value;}
		}

		/// <summary>
		/// Specifies a fill overlay effect.
		/// </summary>
		public FillOverlayEffect FillOverlayEffect
		{
			get{return uniqueBlipFill.wja;}
			set{uniqueBlipFill.wja = value;}
		}

		/// <summary>
		/// Specifies a gray scale effect.
		/// </summary>
		public bool GrayScaleEffect
		{
			get{return uniqueBlipFill.wjb;}
			set{uniqueBlipFill.wjb = value;}
		}

		/// <summary>
		/// Specifies a luminance effect.
		/// </summary>
		public LuminanceEffect LuminanceEffect
		{
			get{return uniqueBlipFill.wjc;}
			set{uniqueBlipFill.wjc = value;}
		}

		/// <summary>
		/// Specifies a tint effect.
		/// </summary>
		public TintEffect TintEffect
		{
			get{return uniqueBlipFill.wjd;}
			set{uniqueBlipFill.wjd = value;}
		}

		/// <summary>
		/// Gets or sets graphics compression state.
		/// </summary>
		public BlipCompressionType CompressionState
		{
			get{return uniqueBlipFill.wje;}
			set{uniqueBlipFill.wje = value;}
		}
		
		/// <summary>
		/// Returns filename
		/// </summary>
		public string FileName
		{
			get{return uniqueBlipFill.wjf;}
			set{uniqueBlipFill.wjf = value;}
		}
	
		/// <summary>
		/// Gets or sets picture buffer
		/// </summary>
		public byte[] Buffer
		{
			get{return uniqueBlipFill.wjg;}
			set{uniqueBlipFill.wjg = value;}
		}

		/// <summary>
		/// Gets or sets source rectangle
		/// </summary>
		public SourceRectangle SourceRectangle
		{
			// Stored on the fill, not on the blip. Null means no element is written.
			get{return sourceRectangle;}
			set{sourceRectangle = value;}
		}

		/// <summary>
		/// Specifies that the image should be stretched to fill the full bounds of its containing rectangle. If the aspect ratio of the rectangle does not match that of the source image, then the source image is distorted to fill the full extent of the rectangle.
		/// </summary>
		public Stretch Stretch
		{
			get{return stretch;}
			set{stretch = value;}
		}

		/// <summary>
		/// Specifies that the picture should be tiled into its rectangular bounds
		/// </summary>
		public Tile Tile
		{
			get{return tile;}
			set{tile = value;}
		}		
	}
}
