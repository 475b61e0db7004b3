using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies the vertical inside border.
	/// </summary>
	public class VerticalInsideBorder : Border
	{
		/// <summary>
		/// Initializes a new instance of the VerticalInsideBorder class.
		/// </summary>
		public VerticalInsideBorder()
		{
		}

		/// <summary>
		/// Initializes a new instance of the VerticalInsideBorder class with the specified standard border style value.
		/// </summary>
		/// <param name="style">The border style.</param>
		public VerticalInsideBorder( StandardBorderStyle style )
		{
			this.border = style;
		}

		internal VerticalInsideBorder( InternalXmlReader reader )
		{
			Parse( reader );
		}

		/// <summary>
		/// Must run while the reader is on the start tag, because it reads the attributes before
		/// scanning forward.
		/// </summary>
		private void Parse( InternalXmlReader reader )
		{
			string thisElement = XmlTag.INSIDE_V_BORDER;

			string val = reader.XmlReader.GetAttribute( XmlTag.W_VAL, XmlNamespace.W );
			string sz = reader.XmlReader.GetAttribute( XmlTag.W_SZ, XmlNamespace.W );
			string space = reader.XmlReader.GetAttribute( XmlTag.W_SPACE, XmlNamespace.W );
			string colorValue = reader.XmlReader.GetAttribute( XmlTag.W_COLOR, XmlNamespace.W );
			string themeColorValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMECOLOR, XmlNamespace.W );
			string themeShadeValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMESHADE, XmlNamespace.W );
			string themeTintValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMETINT, XmlNamespace.W );
			string shadowValue = reader.XmlReader.GetAttribute( XmlTag.W14_SHADOW, XmlNamespace.W );
			string frameValue = reader.XmlReader.GetAttribute( XmlTag.W14_FRAME, XmlNamespace.W );

			// An empty val still reaches ParseBorder, whereas the other attributes are ignored
			// when empty.
			if ( val != null )
			{
				this.border = Util.ParseBorder( val );
			}

			if ( sz != null && sz.Length > 0 )
			{
				this.szValue = Util.ParseInt( sz );
			}

			if ( space != null && space.Length > 0 )
			{
				this.spaceValue = Util.ParseInt( space );
			}

			if ( colorValue != null && colorValue.Length > 0 )
			{
				this.color = colorValue;
			}

			if ( themeColorValue != null && themeColorValue.Length > 0 )
			{
				this.themeColor = Util.ParseThemeColor( themeColorValue );
			}

			// Only two hex digits are accepted, so "40" gives 64; values of other lengths are
			// ignored.
			if ( themeShadeValue != null && themeShadeValue.Length == 2 )
			{
				this.themeShade = Convert.ToInt32( themeShadeValue, 16 );
			}

			if ( themeTintValue != null && themeTintValue.Length == 2 )
			{
				this.themeTint = Convert.ToInt32( themeTintValue, 16 );
			}

			// A false value is stored as Off, not False, so ToString can write it back instead of
			// treating it as unset.
			if ( shadowValue != null )
			{
				if ( Util.ToBoolean( shadowValue ) )
				{
					this.shadow = ExtendedBoolean.True;
				}
				else
				{
					this.shadow = ExtendedBoolean.Off;
				}
			}

			if ( frameValue != null )
			{
				if ( Util.ToBoolean( frameValue ) )
				{
					this.frame = ExtendedBoolean.True;
				}
				else
				{
					this.frame = ExtendedBoolean.Off;
				}
			}

			// Consumes nodes until this element's end tag, or until the self-closing start tag, so
			// the caller resumes after it.
			while ( true )
			{
				if ( reader.XmlReader.LocalName == thisElement && reader.XmlReader.NamespaceURI == XmlNamespace.W && ( reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ) )
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new deep copy of this object.
		/// </summary>
		/// <returns>A deep copy of this object.</returns>
		public VerticalInsideBorder Clone()
		{
			return new VerticalInsideBorder{ szValue = szValue, spaceValue = spaceValue, themeShade = themeShade, border = border, themeColor = themeColor, themeTint = themeTint, color = color, frame = frame, shadow = shadow };	
		}

		/// <summary>
		/// Converts this object to XML string representation.
		/// </summary>
		/// <returns>An XML string representation of this object.</returns>
		public override string ToString()
		{	
			string border = " w:val=\"" + Util.ToString( this.border ) + "\"";

			// Negative size or space means unset, and nothing is written for it.
			if ( this.szValue > -1 )
			{
				border = border + " w:" + XmlTag.W_SZ + "=\"" + this.szValue.ToString() + "\"";
			}

			if ( this.spaceValue > -1 )
			{
				border = border + " w:" + XmlTag.W_SPACE + "=\"" + this.spaceValue.ToString() + "\"";
			}

			if ( this.color != null )
			{
				border = border + " w:" + XmlTag.W_COLOR + "=\"" + Util.Escape( this.color ) + "\"";
			}

			if ( this.themeColor != ThemeColor.None )
			{
				border = border + " w:" + XmlTag.W_THEMECOLOR + "=\"" + Util.ToString( this.themeColor ) + "\"";
			}

			// Only values from 0 to 255 are emitted, as unpadded lowercase hex, so 5 becomes "5".
			if ( this.themeShade > -1 && this.themeShade < 256 )
			{
				border = border + " w:" + XmlTag.W_THEMESHADE + "=\"" + System.Convert.ToString( this.themeShade, 16 ) + "\"";
			}

			if ( this.themeTint > -1 && this.themeTint < 256 )
			{
				border = border + " w:" + XmlTag.W_THEMETINT + "=\"" + System.Convert.ToString( this.themeTint, 16 ) + "\"";
			}

			// False is the unset state and is skipped; Off is written as an explicit false.
			if ( this.shadow != ExtendedBoolean.False )
			{
				if ( this.shadow == ExtendedBoolean.True )
				{
					border = border + " w:" + XmlTag.W14_SHADOW + "=\"" + Util.ToString( true ) + "\"";
				}
				else
				{
					border = border + " w:" + XmlTag.W14_SHADOW + "=\"" + Util.ToString( false ) + "\"";
				}
			}

			if ( this.frame != ExtendedBoolean.False )
			{
				if ( this.frame == ExtendedBoolean.True )
				{
					border = border + " w:" + XmlTag.W14_FRAME + "=\"" + Util.ToString( true ) + "\"";
				}
				else
				{
					border = border + " w:" + XmlTag.W14_FRAME + "=\"" + Util.ToString( false ) + "\"";
				}
			}

			return "<w:" + XmlTag.INSIDE_V_BORDER + border + XmlTag.EMPTY_ELEMENT_END;
		}
	}
}
