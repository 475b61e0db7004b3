/*
 * Reads and writes the border drawn between columns inside a table, the w:insideV element of the
 * Word namespace, using the fields inherited from Border. Parsing takes each attribute present on
 * the current element, converts it into a field, and then advances the reader past the element.
 * Clone duplicates all nine fields. ToString turns them back into one self-closing element,
 * writing only the values that count as set.
 */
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
			this.style = style;
		}

		/// <summary>
		/// Parse reads attributes from the reader's current node, so the reader must already be on
		/// the w:insideV start element.
		/// </summary>
		internal VerticalInsideBorder( InternalXmlReader reader )
		{
			Parse( reader );
		}

		private void Parse( InternalXmlReader reader )
		{
			string thisElement = "insideV";

			string val = reader.XmlReader.GetAttribute( "val", Namespace.W );
			string sz = reader.XmlReader.GetAttribute( "sz", Namespace.W );
			string space = reader.XmlReader.GetAttribute( "space", Namespace.W );
			string colorValue = reader.XmlReader.GetAttribute( "color", Namespace.W );
			string themeColorValue = reader.XmlReader.GetAttribute( "themeColor", Namespace.W );
			string themeShadeValue = reader.XmlReader.GetAttribute( "themeShade", Namespace.W );
			string themeTintValue = reader.XmlReader.GetAttribute( "themeTint", Namespace.W );
			string shadowValue = reader.XmlReader.GetAttribute( "shadow", Namespace.W );
			string frameValue = reader.XmlReader.GetAttribute( "frame", Namespace.W );

			// val is only checked for null, so an empty val still reaches
			// ParseStandardBorderStyle.
			if ( val != null )
			{
				this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle( val );
			}

			// sz and space are parsed only when they are non-empty, which keeps the inherited
			// values whenever these attributes are missing.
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

			// The two-character check means only a full hex byte is accepted, for example "80"
			// gives 128; any other length leaves the field unchanged.
			if ( themeShadeValue != null && themeShadeValue.Length == 2 )
			{
				this.themeShade = Convert.ToInt32( themeShadeValue, 16 );
			}

			if ( themeTintValue != null && themeTintValue.Length == 2 )
			{
				this.themeTint = Convert.ToInt32( themeTintValue, 16 );
			}

			// A false-valued attribute is stored as Off rather than False, because ToString treats
			// False as never written and would otherwise drop it.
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

			// This loop stops on the closing insideV tag, or immediately if the element is empty.
			// Any nested content is read and discarded, which keeps the caller's reader in step.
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
		public VerticalInsideBorder Clone()
		{
			// All nine inherited fields are copied into a new instance of the same subclass, so
			// the clone serialises to the same element.
			return new VerticalInsideBorder{ width = this.width, space = this.space, themeShade = themeShade, style = this.style, themeColor = themeColor, themeTint = themeTint, color = color, frame = frame, shadow = shadow };	
		}

		/// <summary>
		/// Converts this object to XML string representation.
		/// </summary>
		/// <returns>An XML string representation of this object.</returns>
		public override string ToString()
		{	
			// The style attribute is unconditional, so a border built with the parameterless
			// constructor still writes w:val from whatever style it holds.
			string border = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(this.style) + "\"";

			// Values above -1 are written, zero included; -1 or less marks width and space as
			// unset.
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

			// A shade of 128 is written as "80"; values outside 0 to 255 are left out entirely.
			if ( this.themeShade > -1 && this.themeShade < 256 )
			{
				border = border + " w:" + "themeShade" + "=\"" + System.Convert.ToString( this.themeShade, 16 ) + "\"";
			}

			if ( this.themeTint > -1 && this.themeTint < 256 )
			{
				border = border + " w:" + "themeTint" + "=\"" + System.Convert.ToString( this.themeTint, 16 ) + "\"";
			}

			// Shadow and frame each give three outcomes: no attribute for False, true for True,
			// and false for anything else.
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

			return "<w:" + "insideV" + border + "/>";
		}
	}
}
