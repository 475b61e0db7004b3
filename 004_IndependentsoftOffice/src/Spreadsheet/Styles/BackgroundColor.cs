using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Specifies a background color for an object.
	/// </summary>
	public class BackgroundColor
	{
		private bool auto;
		private string color;
		/// <summary>
		/// -1 for indexed and theme and -2 for tint mean "not set"; ToString writes only values
		/// above these, so a tint of -2 or less is dropped.
		/// </summary>
		private int indexedColor						= -1;
		private int theme								= -1;
		private double tint								= -2;
		
		/// <summary>
		/// Initializes a new instance of the BackgroundColor class.
		/// </summary>
		public BackgroundColor()
		{
		}

		/// <summary>
		/// Initializes a new instance of the BackgroundColor class with the specified color.
		/// </summary>
		/// <param name="color">Color name.</param>
		public BackgroundColor(String color)
		{
			this.color										= color;
		}

		internal BackgroundColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes must be read before the loop moves the reader off the bgColor start tag. The
		/// loop stops on the bgColor end tag, or on the start tag itself when it is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endName									= "bgColor";

			string autoValue								= reader.XmlReader.GetAttribute("auto");
			string indexedValue								= reader.XmlReader.GetAttribute("indexed");
			string rgbValue									= reader.XmlReader.GetAttribute("rgb");
			string themeValue								= reader.XmlReader.GetAttribute("theme");
			string tintValue								= reader.XmlReader.GetAttribute("tint");

			if(autoValue != null && autoValue.Length > 0)
			{
				auto										= SpreadsheetEnumUtil.ParseBoolean(autoValue);
			}

			if(indexedValue != null && indexedValue.Length > 0)
			{
				indexedColor								= Int32.Parse(indexedValue); 
			}

			if(rgbValue != null && rgbValue.Length > 0)
			{
				// The rgb text is kept as read; ToString passes it through Util.ArgbColor on
				// output.
				color										= rgbValue; 
			}

			if(themeValue != null && themeValue.Length > 0)
			{
				theme										= Int32.Parse(themeValue); 
			}

			if(tintValue != null && tintValue.Length > 0)
			{
				// InvariantCulture keeps "0.5" from being misread where the current culture uses a
				// comma as decimal separator; ToString formats with the same culture so the value
				// round-trips.
				tint										= Double.Parse(tintValue, CultureInfo.InvariantCulture);
			}

			while(true)
			{
				if(reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S &&
				   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public BackgroundColor Clone()
		{
			// Strings are immutable, so sharing color between copies is harmless; all other fields
			// are value types.
			return new BackgroundColor{auto = auto, indexedColor = indexedColor, color = color, theme = theme, tint = tint};
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override String ToString()
		{
			// Attributes are written only when set: a default instance gives "<bgColor/>", and one
			// with theme 1 and tint 0.4 gives "<bgColor theme=\"1\" tint=\"0.4\"/>".
			string info										= "";

			if(auto)
			{
				info										+= " auto=\"1\"";
			}

			if(indexedColor > -1)
			{
				info										+= " indexed=\"" + indexedColor +"\"";
			}

			if(color != null)
			{
				info										+= " rgb=\"" + Util.ArgbColor(color) +"\"";
			}

			if(theme > -1)
			{
				info										+= " theme=\"" + theme +"\"";
			}

			if(tint > -2)
			{
				info										+= " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) +"\"";
			}

			return "<bgColor" + info + "/>";
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether background color is automatic.
		/// </summary>
		public bool Auto
		{
			get
			{
				return auto;
			}
			set
			{
				this.auto = value;
			}
		}

		/// <summary>
		/// Gets or sets the color palette index of the background color. -1 by default.
		/// </summary>
		public int IndexedColor
		{
			get
			{
				return indexedColor;
			}
			set
			{
				this.indexedColor = value;
			}
		}

		/// <summary>
		/// Gets or sets color name.
		/// </summary>
		public String Color
		{
			get
			{
				return color;
			}
			set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// Gets or sets a theme identifier. -1 by default.
		/// </summary>
		public int Theme
		{
			get
			{
				return theme;
			}
			set
			{
				this.theme = value;
			}
		}

		/// <summary>
		/// Gets or sets the amount to tint the fill color by, specified as a floating point value from -1 (darker) to 1 (lighter). -2 by default.
		/// </summary>
		public double Tint
		{
			get
			{
				return tint;
			}
			set
			{
				this.tint = value;
			}
		}
	}
}
