using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{   
	/// <summary>
	/// Represents picture bullet.
	/// </summary>
	public class PictureBullet : TextBullet
	{
		/// <summary>
		/// Created up front so the effect properties work on a bullet built with the default
		/// constructor. A parsed blip replaces it.
		/// </summary>
		private gx uniqueBlipFill = new gx();

		/// <summary>
		/// Constructor.
		/// </summary>
		public PictureBullet()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the bullet element.
		/// </summary>
		internal PictureBullet(af reader)
		{
			ParseElement(reader);
		}
						
		private void ParseElement(af reader)
		{			
			string elementName = jv.vtr(135762);

			// Ends on this element's end tag, or at once when the element is self-closing. Child
			// elements other than the blip are passed over without being read.
			while(!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.NodeType == XmlNodeType.EndElement) && !(reader.wat.IsEmptyElement && reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999)))
			{
				if(reader.wat.LocalName == jv.vtr(113240) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					uniqueBlipFill = new gx(reader);
				}

				// Reads on every pass, including right after the blip is parsed, so the loop
				// always advances.
				reader.wat.Read();				
			}
		}

		/// <summary>
		/// Clones this picture bullet
		/// </summary>
		public PictureBullet Clone()
		{
			PictureBullet pictureBullet = new PictureBullet();

			// Only the blip is carried over: the bullet has no other state of its own here.
			if(uniqueBlipFill != null)
			{
				pictureBullet.uniqueBlipFill = uniqueBlipFill.laf();
			}
			
			return pictureBullet;
		}	

		/// <summary>
		/// Routes the base-class clone to Clone, so both return the same kind of copy.
		/// </summary>
		internal override TextBullet kyl()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// The blip markup sits between this opening tag and the closing tag added below. An
			// empty blip string leaves an element with nothing inside.
			string xml = jv.vtr(135723);

			string blipFillXml = uniqueBlipFill.ToString();

			if(!String.IsNullOrEmpty(blipFillXml))
			{
				xml += blipFillXml;
			}
			
			xml += jv.vtr(135712);
		
			return xml;
		}

		/// <summary>
		/// Specifies an Alpha Bi-Level Effect.
		/// </summary>
		public AlphaBiLevelEffect AlphaBiLevelEffect
		{
			// This and the following properties read and write straight through to the blip
			// object, so replacing it through parsing drops values set earlier.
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
	}
}
