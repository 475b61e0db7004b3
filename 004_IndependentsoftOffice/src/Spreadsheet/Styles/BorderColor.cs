using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Specifies the color for an object. 
	/// </summary>
	public class BorderColor
	{
		private bool auto;
		private string color;
		/// <summary>
		/// -1 for indexed and theme and -2 for tint mean "not set"; only values above these reach
		/// the XML output.
		/// </summary>
		private int indexedColor						= -1;
		private int theme								= -1;
		private double tint								= -2;
		
		/// <summary>
		/// Initializes a new instance of the BorderColor class.
		/// </summary>
		public BorderColor()
		{
		}

		/// <summary>
		/// Initializes a new instance of the BorderColor class.
		/// </summary>
		/// <param name="color">Color name.</param>
		public BorderColor(String color)
		{
			this.color										= color;
		}

		internal BorderColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes must be read before the loop advances the reader. The loop stops on the color
		/// end tag, or on the start tag when it is self-closing, which is how a Border parent finds
		/// its place again.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endName									= "color";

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
				color										= rgbValue; 
			}

			if(themeValue != null && themeValue.Length > 0)
			{
				theme										= Int32.Parse(themeValue); 
			}

			if(tintValue != null && tintValue.Length > 0)
			{
				// Parsed and later written with InvariantCulture so a tint such as 0.25 survives
				// under any current culture.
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
		public BorderColor Clone()
		{
			// Color text is a shared immutable string; the rest are value types, so the copy is
			// fully independent.
			return new BorderColor{auto = auto, indexedColor = indexedColor, color = color, theme = theme, tint = tint};
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override String ToString()
		{
			// Only set values are written: with indexed 64 only, the result is "<color
			// indexed=\"64\"/>".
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

			return "<color" + info + "/>";
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether cell border color is automatic.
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
		/// Gets or sets the color palette index of the cell border color. -1 by default.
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
		/// Gets or sets the amount to tint the cell border color by, specified as a floating point value from -1 (darker) to 1 (lighter). -2 by default.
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
