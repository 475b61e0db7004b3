using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies the top right to bottom left diagonal border.
	/// </summary>
	public class TopRightBottomLeftDiagonalBorder : Border
	{
		/// <summary>
		/// Initializes a new instance of the TopRightBottomLeftDiagonalBorder class.
		/// </summary>
		public TopRightBottomLeftDiagonalBorder()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TopRightBottomLeftDiagonalBorder class with the specified standard border style value.
		/// </summary>
		/// <param name="style">The border style.</param>
		public TopRightBottomLeftDiagonalBorder( StandardBorderStyle style )
		{
			this.border = style;
		}

		internal TopRightBottomLeftDiagonalBorder( InternalXmlReader reader )
		{
			Parse( reader );
		}

		/// <summary>
		/// Reads attributes from the reader's current start tag, so it must run while the reader is
		/// still positioned on that element.
		/// </summary>
		private void Parse( InternalXmlReader reader )
		{
			string thisElement = XmlTag.TOP_RIGHT_BOTTOMLEFT_DIAGONAL_BORDER;

			string val = reader.XmlReader.GetAttribute( XmlTag.W_VAL, XmlNamespace.W );
			string sz = reader.XmlReader.GetAttribute( XmlTag.W_SZ, XmlNamespace.W );
			string space = reader.XmlReader.GetAttribute( XmlTag.W_SPACE, XmlNamespace.W );
			string colorValue = reader.XmlReader.GetAttribute( XmlTag.W_COLOR, XmlNamespace.W );
			string themeColorValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMECOLOR, XmlNamespace.W );
			string themeShadeValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMESHADE, XmlNamespace.W );
			string themeTintValue = reader.XmlReader.GetAttribute( XmlTag.W_THEMETINT, XmlNamespace.W );
			string shadowValue = reader.XmlReader.GetAttribute( XmlTag.W14_SHADOW, XmlNamespace.W );
			string frameValue = reader.XmlReader.GetAttribute( XmlTag.W14_FRAME, XmlNamespace.W );

			// An empty val is still passed to ParseBorder, unlike the other attributes, which are
			// skipped when empty.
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

			// Only a two-digit hex value is read, so "BF" gives 191; any other length leaves the
			// shade at its prior value.
			if ( themeShadeValue != null && themeShadeValue.Length == 2 )
			{
				this.themeShade = Convert.ToInt32( themeShadeValue, 16 );
			}

			if ( themeTintValue != null && themeTintValue.Length == 2 )
			{
				this.themeTint = Convert.ToInt32( themeTintValue, 16 );
			}

			// A false value is stored as Off rather than False, so that ToString writes it back
			// explicitly instead of dropping it.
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

			// Advances until the reader sits on this element's own end tag, or on the start tag
			// itself when it is empty, so the caller resumes after the element.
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
		public TopRightBottomLeftDiagonalBorder Clone()
		{
			// Every field is a value type or string, so a memberwise copy is enough for a deep
			// copy.
			return new TopRightBottomLeftDiagonalBorder{ szValue = szValue, spaceValue = spaceValue, themeShade = themeShade, border = border, themeColor = themeColor, themeTint = themeTint, color = color, frame = frame, shadow = shadow };	
		}

		/// <summary>
		/// Converts this object to XML string representation.
		/// </summary>
		/// <returns>An XML string representation of this object.</returns>
		public override string ToString()
		{	
			string border = " w:val=\"" + Util.ToString( this.border ) + "\"";

			// A negative size or space means the value was never set, and the attribute is
			// omitted.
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

			// Only shade or tint values in 0 to 255 are written, as lowercase hex without padding,
			// so 10 becomes "a" rather than "0a".
			if ( this.themeShade > -1 && this.themeShade < 256 )
			{
				border = border + " w:" + XmlTag.W_THEMESHADE + "=\"" + System.Convert.ToString( this.themeShade, 16 ) + "\"";
			}

			if ( this.themeTint > -1 && this.themeTint < 256 )
			{
				border = border + " w:" + XmlTag.W_THEMETINT + "=\"" + System.Convert.ToString( this.themeTint, 16 ) + "\"";
			}

			// False means unset and writes nothing; Off writes an explicit false value.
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

			// The element is always written as an empty element with no child content.
			return "<w:" + XmlTag.TOP_RIGHT_BOTTOMLEFT_DIAGONAL_BORDER + border + XmlTag.EMPTY_ELEMENT_END;
		}
	}
}
