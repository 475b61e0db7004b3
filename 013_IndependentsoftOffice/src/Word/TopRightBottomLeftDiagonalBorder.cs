/*
 * Reads and writes a table-cell diagonal border running from top right to bottom left, stored as
 * the w:tr2bl element of the Word namespace, using the style, width, spacing, color, theme and
 * flag fields it inherits from Border. The reader constructor fills those fields from the current
 * element's attributes and then moves the reader to the element's end. Clone copies the same
 * fields, and ToString writes them back as a single self-closing element. Parse and ToString are
 * meant to round-trip, so a field left unset on reading is left out on writing.
 */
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
			this.style = style;
		}

		/// <summary>
		/// The caller must position the reader on the w:tr2bl start element, because Parse reads
		/// attributes from wherever the reader currently stands.
		/// </summary>
		internal TopRightBottomLeftDiagonalBorder( InternalXmlReader reader )
		{
			Parse( reader );
		}

		private void Parse( InternalXmlReader reader )
		{
			string thisElement = "tr2bl";

			string val = reader.XmlReader.GetAttribute( "val", Namespace.W );
			string sz = reader.XmlReader.GetAttribute( "sz", Namespace.W );
			string space = reader.XmlReader.GetAttribute( "space", Namespace.W );
			string colorValue = reader.XmlReader.GetAttribute( "color", Namespace.W );
			string themeColorValue = reader.XmlReader.GetAttribute( "themeColor", Namespace.W );
			string themeShadeValue = reader.XmlReader.GetAttribute( "themeShade", Namespace.W );
			string themeTintValue = reader.XmlReader.GetAttribute( "themeTint", Namespace.W );
			string shadowValue = reader.XmlReader.GetAttribute( "shadow", Namespace.W );
			string frameValue = reader.XmlReader.GetAttribute( "frame", Namespace.W );

			// Unlike the other attributes, val is accepted whenever it is present, even as an
			// empty string, and is handed to the converter unchanged.
			if ( val != null )
			{
				this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle( val );
			}

			// An absent or empty sz or space leaves the inherited value in place, so ToString will
			// omit it if that value is -1 or less.
			if ( sz != null && sz.Length > 0 )
			{
				this.width = Util.ParseInt( sz );
			}

			if ( space != null && space.Length > 0 )
			{
				this.space = Util.ParseInt( space );
			}

			if ( colorValue != null && colorValue.Length > 0 )
			{
				this.color = colorValue;
			}

			if ( themeColorValue != null && themeColorValue.Length > 0 )
			{
				this.themeColor = Utils.GetThemeColor( themeColorValue );
			}

			// Shade and tint are read only when they are exactly two hex characters: "BF" becomes
			// 191, while "F" or "0BF" is ignored.
			if ( themeShadeValue != null && themeShadeValue.Length == 2 )
			{
				this.themeShade = Convert.ToInt32( themeShadeValue, 16 );
			}

			if ( themeTintValue != null && themeTintValue.Length == 2 )
			{
				this.themeTint = Convert.ToInt32( themeTintValue, 16 );
			}

			// An explicit false becomes Off, not False, which lets ToString tell a written
			// w:shadow="false" apart from an attribute that never appeared.
			if ( shadowValue != null )
			{
				if ( Util.ParseBoolean( shadowValue ) )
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
				if ( Util.ParseBoolean( frameValue ) )
				{
					this.frame = ExtendedBoolean.True;
				}
				else
				{
					this.frame = ExtendedBoolean.Off;
				}
			}

			// A self-closing element matches at once and no Read happens; otherwise any child
			// nodes are skipped until the matching end tag. The reader is left on that end node
			// for the caller to move past.
			while ( true )
			{
				if ( reader.XmlReader.LocalName == thisElement && reader.XmlReader.NamespaceURI == Namespace.W && ( reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ) )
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
			return new TopRightBottomLeftDiagonalBorder{ width = this.width, space = this.space, themeShade = themeShade, style = this.style, themeColor = themeColor, themeTint = themeTint, color = color, frame = frame, shadow = shadow };	
		}

		/// <summary>
		/// Converts this object to XML string representation.
		/// </summary>
		/// <returns>An XML string representation of this object.</returns>
		public override string ToString()
		{	
			// w:val is always written; every other attribute depends on its own test below.
			string border = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(this.style) + "\"";

			// Zero counts as set, so width 4 and space 0 produce w:sz="4" w:space="0", while -1
			// suppresses the attribute.
			if ( this.width > -1 )
			{
				border = border + " w:" + "sz" + "=\"" + this.width.ToString() + "\"";
			}

			if ( this.space > -1 )
			{
				border = border + " w:" + "space" + "=\"" + this.space.ToString() + "\"";
			}

			if ( this.color != null )
			{
				border = border + " w:" + "color" + "=\"" + Util.EncodeEscapeCharacters( this.color ) + "\"";
			}

			if ( this.themeColor != ThemeColor.None )
			{
				border = border + " w:" + "themeColor" + "=\"" + Utils.GetThemeColorString(this.themeColor) + "\"";
			}

			// Only 0 to 255 are written, as lowercase hex without padding: 191 becomes "bf".
			if ( this.themeShade > -1 && this.themeShade < 256 )
			{
				border = border + " w:" + "themeShade" + "=\"" + System.Convert.ToString( this.themeShade, 16 ) + "\"";
			}

			if ( this.themeTint > -1 && this.themeTint < 256 )
			{
				border = border + " w:" + "themeTint" + "=\"" + System.Convert.ToString( this.themeTint, 16 ) + "\"";
			}

			// False means unset and writes nothing; True writes true; any other value, including
			// Off from Parse, writes false.
			if ( this.shadow != ExtendedBoolean.False )
			{
				if ( this.shadow == ExtendedBoolean.True )
				{
					border = border + " w:" + "shadow" + "=\"" + Util.ToString( true ) + "\"";
				}
				else
				{
					border = border + " w:" + "shadow" + "=\"" + Util.ToString( false ) + "\"";
				}
			}

			if ( this.frame != ExtendedBoolean.False )
			{
				if ( this.frame == ExtendedBoolean.True )
				{
					border = border + " w:" + "frame" + "=\"" + Util.ToString( true ) + "\"";
				}
				else
				{
					border = border + " w:" + "frame" + "=\"" + Util.ToString( false ) + "\"";
				}
			}

			return "<w:" + "tr2bl" + border + "/>";
		}
	}
}
