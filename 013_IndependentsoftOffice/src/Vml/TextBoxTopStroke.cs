#if COREFX
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
#elif WINDOWS_UWP
using System.Xml;
using System.Collections;
using System.Globalization;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
using System.Collections.Generic;
#else
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Word;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Spreadsheet;
#endif

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Describes text box top stroke settings
    /// </summary>
	public class TextBoxTopStroke : StrokeChild, IVmlElement, IContentElement
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public TextBoxTopStroke()
        {
        }

        internal TextBoxTopStroke( Paragraph.ParseResult result)
        {
            Parse(result);
        }

		private void Parse( Paragraph.ParseResult result)
		{     
			string nodeName="topbr";

			AlternateImageReferenceLocation = result.reader.GetAttribute("angle");

            Color = result.reader.GetAttribute("color");

            AlternatePatternColor = result.reader.GetAttribute( "color2" );

            DashPattern = result.reader.GetAttribute("dashstyle");

            string imageAlign = result.reader.GetAttribute( "imagealignshape" );
            if (imageAlign != null && imageAlign.Length > 0)
            {
                ImageAlignment = Conversion.ToOnOff(imageAlign);
            }

            string imageAspect = result.reader.GetAttribute( "imageaspect" );
            if ( imageAspect != null && imageAspect.Length > 0 )
            {
                ImageAspectRatio = Conversion.ToImageAspect(imageAspect);
            }

            ImageSize = result.reader.GetAttribute("imagesize");

            ImageUrl = result.reader.GetAttribute("href", Namespace.Word2010);

            string insetBorder = result.reader.GetAttribute("inset");
            if (insetBorder != null && insetBorder.Length > 0)
            {
                InsetBorderFromPath = Conversion.ToOnOff(insetBorder);
            }

            string joinstyle = result.reader.GetAttribute( "joinstyle" );
            if ( joinstyle != null && joinstyle.Length > 0 )
            {
                JoinStyle = Conversion.ToStrokeJoinStyle( joinstyle );
            }

            string linestyle = result.reader.GetAttribute("linestyle");
            if (linestyle != null && linestyle.Length > 0)
            {
                LineStyle = Conversion.ToStrokeLineStyle(linestyle);
            }

            string miterlimit = result.reader.GetAttribute( "miterlimit" );
            if ( miterlimit != null && miterlimit.Length > 0 )
            {
                MiterLimit = double.Parse( miterlimit, CultureInfo.InvariantCulture );
            }

            string display = result.reader.GetAttribute("on");
            if (display != null && display.Length > 0)
            {
                Display = Conversion.ToOnOff(display);
            }

            string startArrowType = result.reader.GetAttribute( "startarrow" );
            if ( startArrowType != null && startArrowType.Length > 0 )
            {
                StartArrow = Conversion.ToStrokeArrowType( startArrowType );
            }
       
            string startArrowLength = result.reader.GetAttribute( "startarrowlength" );
            if ( startArrowLength != null && startArrowLength.Length > 0 )
            {
                StartArrowLength = Conversion.ToStrokeArrowLength( startArrowLength );
            }

            string startArrowWidth = result.reader.GetAttribute( "startarrowwidth" );
            if ( startArrowWidth != null && startArrowWidth.Length > 0 )
            {
                StartArrowWidth = Conversion.ToStrokeArrowWidth( startArrowWidth );
            }

            string endArrowType = result.reader.GetAttribute( "endarrow" );
            if ( endArrowType != null && endArrowType.Length > 0 )
            {
                EndArrow = Conversion.ToStrokeArrowType( endArrowType );
            }

            string endArrowLength = result.reader.GetAttribute( "endarrowlength" );
            if ( endArrowLength != null && endArrowLength.Length > 0 )
            {
                EndArrowLength = Conversion.ToStrokeArrowLength( endArrowLength );
            }

            string endArrowWidth = result.reader.GetAttribute( "endarrowwidth" );
            if ( endArrowWidth != null && endArrowWidth.Length > 0 )
            {
                EndArrowWidth = Conversion.ToStrokeArrowWidth( endArrowWidth );
            }

            string endArrowCap = result.reader.GetAttribute( "endcap" );
            if ( endArrowCap != null && endArrowCap.Length > 0 )
            {
                EndCap = Conversion.ToStrokeEndCapType( endArrowCap );
            }

            Opacity = result.reader.GetAttribute("opacity");

            Title = result.reader.GetAttribute("title");

            Source = result.reader.GetAttribute("src");

            Weight = result.reader.GetAttribute( "weight" );

            string extentionHandlingBehavior = result.reader.GetAttribute("ext", Namespace.VML);
            if (extentionHandlingBehavior != null && extentionHandlingBehavior.Length > 0)
            {
                ExtensionHandlingBehavior= Conversion.ToExtensionHandlingBehaviorValues(extentionHandlingBehavior);
            }

            string filltype = result.reader.GetAttribute("filltype");
            if (filltype != null && filltype.Length > 0)
            {
                FillType = Conversion.ToFillType(filltype);
            }

            string forceDash = result.reader.GetAttribute("forcedash");
            if (forceDash != null && forceDash.Length > 0)
            {
                ForceDash = Conversion.ToOnOff(forceDash);
            }

			while(!(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.Word2010 && result.reader.NodeType== XmlNodeType.EndElement) && !(result.reader.LocalName == nodeName && result.reader.NamespaceURI== Namespace.Word2010 && result.reader.IsEmptyElement == true))
			{				
                result.reader.Read();
			}
		}

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
 
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			string val="";

            if ( this.ExtensionHandlingBehavior != ExtensionHandlingBehavior.None )
            {
                val += " w10:ext=\"" + Conversion.ToString( this.ExtensionHandlingBehavior ) + "\"";
            }

            if ( this.Display )
            {
                val += " on=\"" + Conversion.ToString( Display ) + "\"";
            }

            if ( this.Weight != null )
            {
                val += " weight=\"" + Conversion.ToEscapeValue( this.Weight ).ToString() + "\"";
            }

            if ( Color != null )
            {
                val += " color=\"" + Conversion.ToEscapeValue( Color ) + "\"";
            }

            if ( AlternatePatternColor != null )
            {
                val += " color2=\"" + Conversion.ToEscapeValue( AlternatePatternColor ) + "\"";
            }

            if ( Opacity != null )
            {
                val += " opacity=\"" + Conversion.ToEscapeValue( Opacity ) + "\"";
            }

            if ( this.LineStyle != StrokeLineStyle.None )
            {
                val += " linestyle=\"" + Conversion.ToString( LineStyle ) + "\"";
            }

            if ( this.MiterLimit > -1 )
            {
                val += " miterlimit=\"" + this.MiterLimit.ToString( CultureInfo.InvariantCulture ) + "\"";
            }

            if ( this.JoinStyle != StrokeJoinStyle.None )
            {
                val += " joinstyle=\"" + Conversion.ToString( this.JoinStyle ) + "\"";
            }

            if ( this.EndCap != StrokeEndCapType.None )
            {
                val += " endcap=\"" + Conversion.ToString( this.EndCap ) + "\"";
            }

            if ( this.DashPattern != null )
            {
                val += " dashstyle=\"" + Conversion.ToEscapeValue( DashPattern ) + "\"";
            }

            if ( this.InsetBorderFromPath )
            {
                val += " inset=\"" + Conversion.ToString( this.InsetBorderFromPath ) + "\"";
            }

            if ( this.FillType != FillType.None )
            {
                val += " w10:filltype=\"" + Conversion.ToString( this.FillType ) + "\"";
            }

            if ( this.Source != null )
            {
                val += " src=\"" + Conversion.ToEscapeValue( this.Source ) + "\"";
            }

            if ( this.ImageAspectRatio != ImageAspect.None )
            {
                val += " imageaspect=\"" + Conversion.ToString( this.ImageAspectRatio ) + "\"";
            }

            if ( this.ImageSize != null )
            {
                val += " imagesize=\"" + Conversion.ToEscapeValue( this.ImageSize ) + "\"";
            }

            if ( this.ImageAlignment )
            {
                val += " imagealignshape=\"" + Conversion.ToString( this.ImageAlignment ) + "\"";
            }

            if ( this.StartArrow != StrokeArrowType.None )
            {
                val += " startarrow=\"" + Conversion.ToString( this.StartArrow ) + "\"";
            }

            if ( this.StartArrowWidth != StrokeArrowWidth.None )
            {
                val += " startarrowwidth=\"" + Conversion.ToString( this.StartArrowWidth ) + "\"";
            }

            if ( this.StartArrowLength != StrokeArrowLength.None )
            {
                val += " startarrowlength=\"" + Conversion.ToString( this.StartArrowLength ) + "\"";
            }

            if ( this.EndArrow != StrokeArrowType.None )
            {
                val += " endarrow=\"" + Conversion.ToString( this.EndArrow ) + "\"";
            }

            if ( this.EndArrowWidth != StrokeArrowWidth.None )
            {
                val += " endarrowwidth=\"" + Conversion.ToString( this.EndArrowWidth ) + "\"";
            }

            if ( this.EndArrowLength != StrokeArrowLength.None )
            {
                val += " endarrowlength=\"" + Conversion.ToString( this.EndArrowLength ) + "\"";
            }

            if ( this.ImageUrl != null )
            {
                val += " w10:href=\"" + Conversion.ToEscapeValue( this.ImageUrl ) + "\"";
            }

            if ( this.AlternateImageReferenceLocation != null )
            {
                val += " w10:altHref=\"" + Conversion.ToEscapeValue( this.AlternateImageReferenceLocation ) + "\"";
            }

            if ( this.Title != null )
            {
                val += " title=\"" + Conversion.ToEscapeValue( this.Title ) + "\"";
            }

            if ( this.ForceDash )
            {
                val += " w10:forcedash=\"" + Conversion.ToString( ForceDash ) + "\"";
            }
			
			return "<w10:topbr"+val+" />";
		}

        /// <summary>
        /// Creates a new copy of TextBoxTopStroke.
        /// </summary>
        public TextBoxTopStroke Clone()
        {
            return new TextBoxTopStroke()
            {
                AlternateImageReferenceLocation = AlternateImageReferenceLocation,
                AlternatePatternColor = AlternatePatternColor,
                Color = Color,
                DashPattern = DashPattern,
                Display = Display,
                EndArrow = EndArrow,
                EndArrowLength = EndArrowLength,
                EndArrowWidth = EndArrowWidth,
                EndCap = EndCap,
                ExtensionHandlingBehavior = this.ExtensionHandlingBehavior,
                FillType = this.FillType,
                ForceDash = ForceDash,
                ImageAlignment = ImageAlignment,
                ImageAspectRatio = ImageAspectRatio,
                ImageSize = ImageSize,
                ImageUrl = ImageUrl,
                InsetBorderFromPath = InsetBorderFromPath,
                JoinStyle = JoinStyle,
                LineStyle = LineStyle,
                MiterLimit = MiterLimit,
                Opacity = Opacity,
                Source = Source,
                StartArrow = StartArrow,
                StartArrowLength = StartArrowLength,
                StartArrowWidth = StartArrowWidth,
                Title = Title,
                Weight = Weight,
            };
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }
    }
}
