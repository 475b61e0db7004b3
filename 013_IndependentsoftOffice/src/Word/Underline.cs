using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies underline of character.
	/// </summary>
	public class Underline
	{
		/// <summary>
		/// Shade and tint use -1 to mean unset, and ThemeColor.None means no theme color.
		/// </summary>
		private UnderlinePattern pattern = UnderlinePattern.None;
		private string color;
		private ThemeColor themeColor=Independentsoft.Office.Word.ThemeColor.None;
		private int themeShade=-1;
		private int themeTint=-1;

		/// <summary>
		/// Initializes a new instance of the Underline class.
		/// </summary>
		public Underline()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Underline class with the specified pattern.
		/// </summary>
		/// <param name="pattern">The underline pattern.</param>
		public Underline( UnderlinePattern pattern )
		{
			this.pattern = pattern;
		}

		internal Underline( InternalXmlReader reader )
		{
			Parse( reader );
		}

		/// <summary>
		/// Reads attributes from the current start tag of the underline element, then consumes up
		/// to its end.
		/// </summary>
		private void Parse( InternalXmlReader reader )
		{
			string thisElement = "u";

			string val = reader.XmlReader.GetAttribute( "val", Namespace.W );
			string color = reader.XmlReader.GetAttribute( "color", Namespace.W );
			string themeColorValue = reader.XmlReader.GetAttribute( "themeColor", Namespace.W );
			string themeShadeValue = reader.XmlReader.GetAttribute( "themeShade", Namespace.W );
			string themeTintValue = reader.XmlReader.GetAttribute( "themeTint", Namespace.W );

			if ( val != null && val.Length > 0 )
			{
				this.pattern = global::WordEnumConverter.ParseUnderlinePattern( val );
			}

			if ( color != null && color.Length > 0 )
			{
				this.color = color;
			}

			if ( themeColorValue != null && themeColorValue.Length > 0 )
			{
				this.themeColor = Utils.GetThemeColor( themeColorValue );
			}

			// Only a two-character hex value is accepted, so "80" gives 128; any other length
			// leaves the shade at -1.
			if ( themeShadeValue != null && themeShadeValue.Length == 2 )
			{
				this.themeShade = Convert.ToInt32( themeShadeValue, 16 );
			}

			if ( themeTintValue != null && themeTintValue.Length == 2 )
			{
				this.themeTint = Convert.ToInt32( themeTintValue, 16 );
			}

			// Stops on the matching end tag, or on the start tag when the element is empty, so the
			// caller continues past it.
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
		public Underline Clone()
		{
			// All fields are values or strings, so a memberwise copy is independent of the source.
			return new Underline{ color = color, pattern = pattern, themeColor = themeColor, themeShade = themeShade, themeTint = themeTint };	
		}

		/// <summary>
		/// Converts this object to XML string representation.
		/// </summary>
		/// <returns>An XML string representation of this object.</returns>
		public override string ToString()
		{
			// The val attribute is always written, even when the pattern is None.
			string underline = "<w:u w:" + "val" + "=\"" + EnumHelper.GetString( this.pattern ) + "\"";

			if( this.color != null )
			{
				underline = underline + " w:" + "color" + "=\"" + Util.EncodeEscapeCharacters( this.color ) + "\"";
			}

			if ( this.themeColor != ThemeColor.None )
			{
				underline = underline + " w:" + "themeColor" + "=\"" + Utils.GetThemeColorString( this.themeColor ) + "\"";
			}

			// Values outside 0 to 255, including the default -1, are omitted; others are written
			// as lowercase hex, so 15 becomes "f".
			if ( themeShade > -1 && themeShade < 256 )
			{
				underline = underline + " w:" + "themeShade" + "=\"" + System.Convert.ToString( themeShade, 16 ) + "\"";
			}

			if ( themeTint > -1 && themeTint < 256 )
			{
				underline = underline + " w:" + "themeTint" + "=\"" + System.Convert.ToString( themeTint, 16 ) + "\"";
			}

			underline = underline + "/>";

			return underline;
		}


		/// <summary>
		/// Specifies underline pattern.
		/// </summary>
		public UnderlinePattern Pattern
		{
			get
			{
				return this.pattern;
			}

			set
			{
				this.pattern = value;
			}
		}

		/// <summary>
		/// Specifies underline color.
		/// </summary>
		public string Color
		{
			get
			{
				return this.color;
			}

			set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// Specifies underline theme color.
		/// </summary>
		public ThemeColor ThemeColor
		{
			get
			{
				return this.themeColor;
			}

			set
			{
				this.themeColor = value;
			}
		}

		/// <summary>
		/// Specifies theme color shade value.
		/// </summary>
		public int ThemeShade
		{
			get
			{
				return this.themeShade;
			}

			set
			{
				this.themeShade = value;
			}
		}

		/// <summary>
		/// Specifies theme color tint value.
		/// </summary>
		public int ThemeTint
		{
			get
			{
				return this.themeTint;
			}

			set
			{
				this.themeTint = value;
			}
		}
	}
}
