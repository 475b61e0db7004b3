/*
 * Models a pattern fill: a pattern type plus optional foreground and background colors, read from
 * and written to a patternFill element. Parsing hands each color child to that color's
 * reader-based constructor. Cloning copies both colors deeply, and ToString writes the type as an
 * attribute and the colors as children.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class PatternFill
	{
		private BackgroundColor backgroundColor;
		private ForegroundColor foregroundColor;
		/// <summary>
		/// NotDefined means no patternType was read or set, and ToString then omits the attribute.
		/// </summary>
		private PatternType type = PatternType.NotDefined;

		public PatternFill()
		{
		}

		internal PatternFill(XmlReaderWrapper reader)
		{
			this.Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string localName = "patternFill";
			string attribute = reader.WrappedReader.GetAttribute("patternType");
			if (attribute != null && attribute.Length > 0)
			{
				this.type = Util.ParsePatternType(attribute);
			}
			// Loops until the closing or self-closing patternFill tag. Each color parser leaves
			// the reader on its own element, and Read then steps past it. Children with other
			// names are skipped without being stored.
			while (true)
			{
				if (reader.WrappedReader.IsStartElement() && reader.WrappedReader.LocalName == "bgColor" && reader.WrappedReader.NamespaceURI == Namespaces.Main)
				{
					this.backgroundColor = new BackgroundColor(reader);
				}
				else if (reader.WrappedReader.IsStartElement() && reader.WrappedReader.LocalName == "fgColor" && reader.WrappedReader.NamespaceURI == Namespaces.Main)
				{
					this.foregroundColor = new ForegroundColor(reader);
				}
				if (reader.WrappedReader.LocalName == localName && reader.WrappedReader.NamespaceURI == Namespaces.Main && (reader.WrappedReader.NodeType == XmlNodeType.EndElement || reader.WrappedReader.IsEmptyElement))
				{
					break;
				}
				reader.WrappedReader.Read();
			}
		}

		public PatternFill Clone()
		{
			PatternFill patternFill = new PatternFill();
			if (this.backgroundColor != null)
			{
				patternFill.backgroundColor = this.backgroundColor.Clone();
			}
			if (this.foregroundColor != null)
			{
				patternFill.foregroundColor = this.foregroundColor.Clone();
			}
			patternFill.type = this.type;
			return patternFill;
		}

		public override string ToString()
		{
			string str = "";
			// Util.GetPatternTypeString maps the enum back to its attribute text, the reverse of
			// ParsePatternType in Parse.
			if (this.type != PatternType.NotDefined)
			{
				str = str + " patternType=\"" + Util.GetPatternTypeString(this.type) + "\"";
			}
			string text = "<patternFill" + str + ">";
			// The foreground is written before the background, whatever order they had in the
			// input.
			if (this.foregroundColor != null)
			{
				text += this.foregroundColor.ToString();
			}
			if (this.backgroundColor != null)
			{
				text += this.backgroundColor.ToString();
			}
			return text + "</patternFill>";
		}

		public BackgroundColor BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}
			set
			{
				this.backgroundColor = value;
			}
		}

		public ForegroundColor ForegroundColor
		{
			get
			{
				return this.foregroundColor;
			}
			set
			{
				this.foregroundColor = value;
			}
		}

		public PatternType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
	}
}
