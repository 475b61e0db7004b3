using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents the pattern applied to the cell interior, including foreground and background colors.
	/// </summary>
	public class PatternFill
	{
		/// <summary>
		/// NotDefined means the patternType attribute is left out on output.
		/// </summary>
		private PatternType type = PatternType.NotDefined;
		private BackgroundColor backgroundColor;
		private ForegroundColor foregroundColor;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternFill()
		{ 
		}

		internal PatternFill(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string nodeName = "patternFill";

			string patternTypeAttribute = reader.XmlReader.GetAttribute("patternType");

			if (patternTypeAttribute != null && patternTypeAttribute.Length > 0)
			{
				type = SpreadsheetEnumUtil.ParsePatternType(patternTypeAttribute);
			}

			// Both colours are read in any order; a repeated bgColor or fgColor keeps only the
			// last one.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bgColor" && reader.XmlReader.NamespaceURI == Util.S)
				{
					backgroundColor = new BackgroundColor(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fgColor" && reader.XmlReader.NamespaceURI == Util.S)
				{
					foregroundColor = new ForegroundColor(reader);
				}

				// Checked after the colour tests so the loop stops only on patternFill's own end
				// tag, or on its start when it is empty.
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Assigns a pattern fill to a new instance.
		/// </summary>
		/// <returns>Copied pattern fill.</returns>
		public PatternFill Clone()
		{
			PatternFill clone = new PatternFill();

			if (backgroundColor != null)
			{
				clone.backgroundColor = backgroundColor.Clone();
			}

			if (foregroundColor != null)
			{
				clone.foregroundColor = foregroundColor.Clone();
			}

			clone.type = this.type;

			return clone;
		}

		/// <summary>
		/// Returns definition of pattern fill  in XML format.
		/// </summary>
		/// <returns>Definition of pattern fill  in XML format.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (type != PatternType.NotDefined)
			{
				attributes = attributes + " patternType=" + "\"" + SpreadsheetEnumUtil.ParsePatternType(type) + "\"";
			}

			// Foreground is written before background regardless of the order they were read in.
			string xml = "<patternFill" + attributes + ">";

			if (foregroundColor != null)
			{
				xml = xml + foregroundColor.ToString();
			}

			if (backgroundColor != null)
			{
				xml = xml + backgroundColor.ToString();
			}

			xml = xml + "</patternFill>";

			return xml;
		}

		/// <summary>
		/// Gets or sets background color.
		/// </summary>
		public BackgroundColor BackgroundColor
		{
			get
			{
				return backgroundColor;                
			}
			set
			{
                backgroundColor = value;
			}
		}

		/// <summary>
		/// Forground color.
		/// </summary>
		public ForegroundColor ForegroundColor
		{
			get
			{
				return foregroundColor;
			}
			set
			{
				foregroundColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the pattern type for the cell fill. It is an ECMA-376 pattern fill (§18.18.55).
		/// </summary>
		public PatternType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

	}
}
