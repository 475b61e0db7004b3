/*
 * Represents one formatted run of rich text: an optional text value plus run properties, with most
 * public properties passing straight through to the RunProperties object. Parse consumes from an
 * "r" start element through its end, taking the "rPr" and "t" children. ToString writes properties
 * before text, skipping properties that RunProperties.IsEmpty reports as empty. Clone deep-copies
 * both parts.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class Run
	{
		private Text text;
		/// <summary>
		/// Created up front so the pass-through properties, Clone and ToString can use it on a new
		/// run without a null check.
		/// </summary>
		private RunProperties properties = new RunProperties();

		public Run()
		{
		}

		internal Run(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Stops on the end tag or on an empty "r" element and leaves the reader on that node, so
		/// the calling loop runs its own end test and then reads on.
		/// </summary>
		private void Parse(XmlReaderWrapper reader)
		{
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "rPr" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					properties = new RunProperties(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "t" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					string text = reader.ReadElementText();
					if (text != null)
					{
						bool preserve = false;
						if (reader.Reader.XmlSpace == XmlSpace.Preserve)
						{
							preserve = true;
						}
						// A later "t" element replaces an earlier one; only the last is kept.
						this.text = new Text(text, preserve);
					}
				}
				if (reader.Reader.LocalName == "r" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				reader.Reader.Read();
			}
		}

		public Run Clone()
		{
			Run run = new Run();
			// Properties are always cloned, while text is cloned only when present, so a run
			// without text clones to one with null text.
			run.properties = properties.Clone();
			if (text != null)
			{
				run.text = text.Clone();
			}
			return run;
		}

		public override string ToString()
		{
			string text = "<r>";
			string text2 = properties.ToString();
			if (!RunProperties.IsEmpty(text2))
			{
				text += text2;
			}
			if (this.text != null)
			{
				text += this.text.ToString();
			}
			text += "</r>";
			return text;
		}

		public Text Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// This and the following properties read and write the shared properties object directly;
		/// their values reach the output only through RunProperties's own rendering.
		/// </summary>
		public bool Bold
		{
			get
			{
				return properties.Bold;
			}
			set
			{
				properties.Bold = value;
			}
		}

		public int CharacterSet
		{
			get
			{
				return properties.CharacterSet;
			}
			set
			{
				properties.CharacterSet = value;
			}
		}

		public DataBarColor Color
		{
			get
			{
				return properties.Color;
			}
			set
			{
				properties.Color = value;
			}
		}

		public bool Condense
		{
			get
			{
				return properties.Condense;
			}
			set
			{
				properties.Condense = value;
			}
		}

		public bool Extend
		{
			get
			{
				return properties.Extend;
			}
			set
			{
				properties.Extend = value;
			}
		}

		public int FontFamily
		{
			get
			{
				return properties.FontFamily;
			}
			set
			{
				properties.FontFamily = value;
			}
		}

		public bool Italic
		{
			get
			{
				return properties.Italic;
			}
			set
			{
				properties.Italic = value;
			}
		}

		public string Font
		{
			get
			{
				return properties.Font;
			}
			set
			{
				properties.Font = value;
			}
		}

		public bool Outline
		{
			get
			{
				return properties.Outline;
			}
			set
			{
				properties.Outline = value;
			}
		}

		public FontScheme Scheme
		{
			get
			{
				return properties.Scheme;
			}
			set
			{
				properties.Scheme = value;
			}
		}

		public bool Shadow
		{
			get
			{
				return properties.Shadow;
			}
			set
			{
				properties.Shadow = value;
			}
		}

		public bool StrikeThrough
		{
			get
			{
				return properties.StrikeThrough;
			}
			set
			{
				properties.StrikeThrough = value;
			}
		}

		public double Size
		{
			get
			{
				return properties.Size;
			}
			set
			{
				properties.Size = value;
			}
		}

		public Underline Underline
		{
			get
			{
				return properties.Underline;
			}
			set
			{
				properties.Underline = value;
			}
		}

		public RunVerticalAlignment RunVerticalAlignment
		{
			get
			{
				return properties.RunVerticalAlignment;
			}
			set
			{
				properties.RunVerticalAlignment = value;
			}
		}
	}
}
