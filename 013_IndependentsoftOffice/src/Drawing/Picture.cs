using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents picture.
	/// </summary>
	public class Picture : GraphicObject, IPicture, IGroupElement  
	{
		/// <summary>
		/// Stays null unless an extension list is parsed or assigned. When it is null, ToString
		/// writes no extension element.
		/// </summary>
		private string extensionListXml;
		/// <summary>
		/// Created up front so the effect, Load and Save members work on a picture built with the
		/// default constructor. Parsing replaces this object rather than filling it in.
		/// </summary>
		private ha uniqueBlipFill = new ha();
		/// <summary>
		/// Holds the ID, Name, Description, IsHidden and Locking values, so those properties need
		/// this object to exist.
		/// </summary>
		private hm pictureLocking = new hm();
		private PictureShapeProperties pictureShapeProperties = new PictureShapeProperties();

		/// <summary>
		/// Constructor.
		/// </summary>
		public Picture()
		{
		}

		/// <summary>
		/// Each child element that is found replaces the default object created by the field
		/// initializers. Children that are absent keep their defaults.
		/// </summary>
		internal Picture(af reader)
		{
			ParseElement(reader);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		public Picture(string filePath) 
		{
			// Puts the image into the blip of the existing fill object, so any other fill settings
			// are kept.
			uniqueBlipFill.wjn = new gx(filePath);
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="stream">Contains the binary data for the file that should be embedded</param>
		public Picture(string fileName, Stream stream)
		{
			uniqueBlipFill.wjn = new gx(fileName, stream);
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="buffer">Contains the binary data for the file that should be embedded</param>
		public Picture(string fileName, byte[] buffer)
		{
			uniqueBlipFill.wjn = new gx(fileName, buffer);
		}

		/// <summary>
		/// Gets a <see cref="Stream"/> to the content 
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> to the content as requested by the <see cref="FileName"/>. This stream is a copy, so any stream operations will not affect the original content</returns>
		public Stream GetStream()
		{
			// Delegates to the blip. The documented guarantee that the stream is a copy depends on
			// that call.
			return uniqueBlipFill.wjn.lad();
		}

		/// <summary>
		/// Loads a file into this default element
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		public void Load(string filePath)
		{
			uniqueBlipFill.wjn.kzx(filePath);
		}

		/// <summary>
		/// Loads a file into this default element. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="stream">Contains the binary data for the file that should be embedded</param>
		public void Load(string fileName, Stream stream)
		{
			uniqueBlipFill.wjn.kzy(fileName, stream);
		}

		/// <summary>
		/// Loads a file into this default element. 
		/// </summary>
		/// <param name="fileName">File name for the content being embedded. The file name should includes an extension</param>
		/// <param name="buffer">Contains the binary data for the file that should be embedded</param>
		public void Load(string fileName, byte[] buffer)
		{
			uniqueBlipFill.wjn.kzz(fileName, buffer);
		}

		/// <summary>
		/// Saves the content to a file specified by a filename.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system. The Save method overwrites a file if the filename represents an existing file</param>
		public void Save(string filePath)
		{
			uniqueBlipFill.wjn.laa(filePath);
		}

		/// <summary>
		/// Saves the content a file specified by a filename overwriting existing ones.
		/// </summary>
		/// <param name="filePath">Full path of the file on the local file system</param>
		/// <param name="overwrite">If a file exists in the specified filename, the file exists will be overwritten</param>
		public void Save(string filePath, bool overwrite)
		{
			uniqueBlipFill.wjn.lab(filePath, overwrite);
		}

		/// <summary>
		/// Saves the content to a stream
		/// </summary>
		/// <param name="stream">Receives the binary data for the file</param>
		public void Save(Stream stream)
		{
			uniqueBlipFill.wjn.lac(stream);
		}

		private void ParseElement(af reader)
		{			
			string elementName = jv.vtr(84445);

			// Runs until the reader reaches this element's end tag, or stays on it when it is
			// self-closing, so the reader must already be positioned on the element when parsing
			// starts.
			while(!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(84433) && reader.wat.NodeType == XmlNodeType.EndElement) && !(reader.wat.IsEmptyElement && reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(84433)))
			{				
				if(reader.wat.LocalName == jv.vtr(114009) && reader.wat.NamespaceURI == jv.vtr(84433) && reader.wat.IsStartElement())
				{
					uniqueBlipFill = new ha(reader);	
					
				}
				else if(reader.wat.LocalName == jv.vtr(113249) && reader.wat.NamespaceURI == jv.vtr(84433) && reader.wat.IsStartElement())
				{
					pictureLocking = new hm(reader);					
					
				}
				else if(reader.wat.LocalName == jv.vtr(106930) && reader.wat.NamespaceURI == jv.vtr(84433) && reader.wat.IsStartElement())
				{
					pictureShapeProperties = new PictureShapeProperties(reader);					
				}	
				else if(reader.wat.LocalName == jv.vtr(84042) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					// Both branches skip the Read at the bottom of the loop, because Skip and
					// ReadInnerXml already move the reader past the element. An extra Read here
					// would drop the node that follows.
					if(reader.wat.IsEmptyElement)
					{
						reader.wat.Skip();	
						continue;	
					}
					else
					{
						// Only the inner markup is kept. ToString puts the wrapping tags back
						// around it when writing.
						extensionListXml = reader.wat.ReadInnerXml();
						continue;
					}
				}
				
				// Reached for every node not handled by a continue, including the children just
				// parsed, so the loop always advances.
				reader.wat.Read();				
			}
		}

		/// <summary>
		/// Gets elements object associated with <see cref="Picture"/>
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Clones this picture
		/// </summary>
		public Picture Clone()
		{
			Picture picture = new Picture();

			// pictureLocking and pictureShapeProperties are cloned below without a null check, so
			// they are expected to be non-null, as the field initializers make them.
			if(uniqueBlipFill != null)
			{
				picture.uniqueBlipFill = uniqueBlipFill.lhm();
			}

			picture.pictureLocking = pictureLocking.mfx();

			picture.pictureShapeProperties = pictureShapeProperties.Clone();

			// Strings are immutable, so the clone can share this value: a later assignment on
			// either picture does not change the other.
			picture.extensionListXml = extensionListXml;

			return picture;
		}	

		/// <summary>
		/// The base-class and interface clone paths both go through Clone, so all three return the
		/// same kind of copy.
		/// </summary>
		internal override GraphicObject kpn()
		{
			return Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// Children are written in this order: locking, blip fill, shape properties, extension
			// list. Changing the order changes the element order in the output markup.
			string xml = jv.vtr(135860);

			string pictureLockingXml = pictureLocking.ToString();
			// A child that produces an empty string is left out, so no empty element is written
			// for it.
			if(!String.IsNullOrEmpty(pictureLockingXml))
			{
				xml += pictureLockingXml;
			}

			string blipFillXml = uniqueBlipFill.ToString();

			if(!String.IsNullOrEmpty(blipFillXml))
			{
				xml += blipFillXml;
			}

			string pictureShapePropertyXml = pictureShapeProperties.ToString();
			if(!String.IsNullOrEmpty(pictureShapePropertyXml))
			{
				xml += pictureShapePropertyXml;
			}

			if(extensionListXml != null)
			{
				// Puts back the wrapper that ReadInnerXml stripped, so the extension list can be
				// read again on the next load.
				xml += jv.vtr(142376) + extensionListXml + jv.vtr(142373);
			}

			xml += jv.vtr(135749);
		
			return xml;
		}

		/// <summary>
		/// Gets list of extension elements whose individual schemas are defined by other <see cref="Office"/>-namespaces or other office schemas
		/// </summary>
		public string ExtensionListXml
		{
			get{return extensionListXml;}
			set{extensionListXml = value;}
		}
		
		/// <summary>
		/// Specifies an Alpha Bi-Level Effect.
		/// </summary>
		public AlphaBiLevelEffect AlphaBiLevelEffect
		{
			// This and the following effect and image properties read and write straight through
			// to the blip of the current fill object. Values set before parsing are therefore lost
			// when parsing replaces that object.
			get{return uniqueBlipFill.wjn.wio;}
			set{uniqueBlipFill.wjn.wio = value;}
		}

		/// <summary>
		/// Specifies an alpha ceiling make the image lost all transparency
		/// </summary>
		public bool AlphaCeilingEffect
		{
			get{return uniqueBlipFill.wjn.wip;}
			set{uniqueBlipFill.wjn.wip = value;}
		}

		/// <summary>
		/// Specifies an alpha floor make the image lost all transparency
		/// </summary>
		public bool AlphaFloorEffect
		{
			get{return uniqueBlipFill.wjn.wiq;}
			set{uniqueBlipFill.wjn.wiq = value;}
		}

		/// <summary>
		/// Specifies an alpha inverse effect that inverses the alpha component for each pixel of the image
		/// </summary>
		public AlphaInverseEffect AlphaInverseEffect
		{
			get{return uniqueBlipFill.wjn.wir;}
			set{uniqueBlipFill.wjn.wir = value;}
		}

		/// <summary>
		/// Specifies an alpha modulate effect.
		/// </summary>
		public AlphaModulateEffect AlphaModulateEffect
		{
			get{return uniqueBlipFill.wjn.wis;}
			set{uniqueBlipFill.wjn.wis = value;}
		}

		/// <summary>
		/// Specifies an alpha modulate fixed effect.
		/// </summary>
		public AlphaModulateFixedEffect AlphaModulateFixedEffect
		{
			get{return uniqueBlipFill.wjn.wit;}
			set{uniqueBlipFill.wjn.wit = value;}
		}

		/// <summary>
		/// Specifies an alpha replace effect
		/// </summary>
		public AlphaReplaceEffect AlphaReplaceEffect
		{
			get{return uniqueBlipFill.wjn.wiu;}
			set{uniqueBlipFill.wjn.wiu = value;}
		}

		/// <summary>
		/// Specifies a bi-level effect
		/// </summary>
		public BiLevelEffect BiLevelEffect
		{
			get{return uniqueBlipFill.wjn.wiv;}
			set{uniqueBlipFill.wjn.wiv = value;}
		}

		/// <summary>
		/// Specifies a blur effect.
		/// </summary>
		public BlurEffect BlurEffect
		{
			get{return uniqueBlipFill.wjn.wiw;}
			set{uniqueBlipFill.wjn.wiw = value;}
		}

		/// <summary>
		/// Specifies a color change effect.
		/// </summary>
		public ColorChangeEffect ColorChangeEffect
		{
			get{return uniqueBlipFill.wjn.wix;}
			set{uniqueBlipFill.wjn.wix = value;}
		}
		
		/// <summary>
		/// Specifies a solid color replacement.
		/// </summary>
		public SolidColorReplacement SolidColorReplacement
		{
			get{return uniqueBlipFill.wjn.wiy;}
			set{uniqueBlipFill.wjn.wiy = value;}
		}

		/// <summary>
		/// Specifies a duotone effect.
		/// </summary>
		public DuotoneEffect DuotoneEffect
		{
			get{return uniqueBlipFill.wjn.wiz;}
			set{uniqueBlipFill.wjn.wiz = value;}
		}

		/// <summary>
		/// Specifies a fill overlay effect.
		/// </summary>
		public FillOverlayEffect FillOverlayEffect
		{
			get{return uniqueBlipFill.wjn.wja;}
			set{uniqueBlipFill.wjn.wja = value;}
		}

		/// <summary>
		/// Specifies a gray scale effect.
		/// </summary>
		public bool GrayScaleEffect
		{
			get{return uniqueBlipFill.wjn.wjb;}
			set{uniqueBlipFill.wjn.wjb = value;}
		}

		/// <summary>
		/// Specifies a luminance effect.
		/// </summary>
		public LuminanceEffect LuminanceEffect
		{
			get{return uniqueBlipFill.wjn.wjc;}
			set{uniqueBlipFill.wjn.wjc = value;}
		}

		/// <summary>
		/// Specifies a tint effect.
		/// </summary>
		public TintEffect TintEffect
		{
			get{return uniqueBlipFill.wjn.wjd;}
			set{uniqueBlipFill.wjn.wjd = value;}
		}

		/// <summary>
		/// Gets or sets graphics compression state.
		/// </summary>
		public BlipCompressionType CompressionState
		{
			get{return uniqueBlipFill.wjn.wje;}
			set{uniqueBlipFill.wjn.wje = value;}
		}
		
		/// <summary>
		/// Returns filename
		/// </summary>
		public string FileName
		{
			get{return uniqueBlipFill.wjn.wjf;}
			set{uniqueBlipFill.wjn.wjf = value;}
		}
		
		/// <summary>
		/// Gets or sets picture buffer
		/// </summary>
		public byte[] Buffer
		{
			get{return uniqueBlipFill.wjn.wjg;}
			set{uniqueBlipFill.wjn.wjg = value;}
		}

		/// <summary>
		/// Gets or sets source rectangle
		/// </summary>
		public SourceRectangle SourceRectangle
		{
			// Stored on the blip fill object, not on the picture, so a parsed fill brings its own
			// rectangle, stretch and tile settings.
			get{return uniqueBlipFill.wjo;}
			set{uniqueBlipFill.wjo = value;}
		}

		/// <summary>
		/// Specifies that the image should be stretched to fill the full bounds of its containing rectangle. If the aspect ratio of the rectangle does not match that of the source image, then the source image is distorted to fill the full extent of the rectangle.
		/// </summary>
		public Stretch Stretch
		{
			get{return uniqueBlipFill.wjp;}
			set{uniqueBlipFill.wjp = value;}
		}

		/// <summary>
		/// Specifies that the picture should be tiled into its rectangular bounds
		/// </summary>
		public Tile Tile
		{
			get{return uniqueBlipFill.wjq;}
			set{uniqueBlipFill.wjq = value;}
		}

		/// <summary>
		/// Gets shape properties
		/// </summary>
		public PictureShapeProperties ShapeProperties
		{
			// Read-only: callers change the contents of the returned object, and Clone copies it
			// separately.
			get{return pictureShapeProperties;}
		}

		/// <summary>
		/// Gets or sets pictures locking properties
		/// </summary>
		public PictureLocking Locking
		{
			// This and the ID, Name, Description and IsHidden properties all live on one shared
			// object, so replacing that object during parsing replaces them together.
			get{return pictureLocking.wld;}
			set{pictureLocking.wld = value;}
		}

		/// <summary>
		/// Gets or sets unique identifier.
		/// </summary>
		public string ID
		{
			get{return pictureLocking.wkz;}
			set{ pictureLocking.wkz = value;}
		}

		/// <summary>
		/// Gets or sets name.
		/// </summary>
		public string Name
		{
			get{return pictureLocking.wla;}
			set{ pictureLocking.wla = value;}
		}

		/// <summary>
		/// Gets or sets description.
		/// </summary>
		public string Description
		{
			get{return pictureLocking.wlb;}
			set{ pictureLocking.wlb = value;}
		}

		/// <summary>
		/// Gets or sets a value that specifies if picture is hidden.
		/// </summary>
		public bool IsHidden
		{
			get{return pictureLocking.wlc;}
			set{ pictureLocking.wlc = value;}
		}
		
	}
}
