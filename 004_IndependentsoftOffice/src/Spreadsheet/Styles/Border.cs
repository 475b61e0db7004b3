using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Specifies border formatting attributes for a border segment. 
	/// </summary>
	public class Border
	{
		/// <summary>
		/// A null color writes no color child; style None writes no style attribute.
		/// </summary>
		private BorderColor color;
		private BorderStyle style;
		
		/// <summary>
		/// Initializes a new instance of the Border class.
		/// </summary>
		public Border()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Border class with the specified color.
		/// </summary>
		/// <param name="color">Border color.</param>
		public Border(BorderColor color)
		{
			this.color										= color;
		}

		/// <summary>
		/// Initializes a new instance of the Border class with the specified color and style.
		/// </summary>
		/// <param name="color">Border color.</param>
		/// <param name="style">Border style.</param>
		public Border(BorderColor color, BorderStyle style)
		{
			this.color										= color;
			this.style										= style;
		}

		/// <summary>
		/// startLocalName is the element this segment was read from (left, top, diagonal and so
		/// on); the same class serves all of them, so the end tag to stop at is passed in.
		/// </summary>
		internal Border(InternalXmlReader reader, string startLocalName)
		{
			Parse(reader, startLocalName);
		}

		private void Parse(InternalXmlReader reader, string startLocalName)
		{
			string styleValue								= reader.XmlReader.GetAttribute("style");

			if(styleValue != null && styleValue.Length > 0)
			{
				style										= SpreadsheetEnumUtil.ParseBorderStyle(styleValue); 
			}

			while(true)
			{
				// A color child is parsed when its start tag is met; BorderColor leaves the reader
				// on that child's last node, and the next test of the loop then checks for the
				// segment's own end.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
				{
					color									= new BorderColor(reader);
				}

				if(reader.XmlReader.LocalName == startLocalName && reader.XmlReader.NamespaceURI == Util.S &&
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
		public Border Clone()
		{
			// Color is cloned deeply, so editing the copy's BorderColor does not change the
			// original.
			Border clone									= new Border();

			if(color != null)
			{
				clone.color									= color.Clone();
			}

			clone.style										= style;

			return clone;
		}

		/// <summary>
		/// Always writes an open and a close tag, even with no style and no color, for example
		/// "&lt;left&gt;&lt;/left&gt;".
		/// </summary>
		internal String ToXml(string tag)
		{
			string styleValue								= "";

			if(style != Styles.BorderStyle.None)
			{
				styleValue									= " style=\"" + SpreadsheetEnumUtil.ParseBorderStyle(style) + "\"";
			}

			String styleInfo								= "<" + tag + styleValue + ">";

			if(color != null)
			{
				styleInfo									+= color.ToString();
			}

			styleInfo										+= "</" + tag + ">";

			return styleInfo;
		}

		/// <summary>
		/// Gets or sets border color information. 
		/// </summary>
		public BorderColor Color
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
		/// Gets or sets a border style.
		/// </summary>
		public BorderStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				this.style = value;
			}
		}
	}
}
