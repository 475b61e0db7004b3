using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// This element holds rich text formatted strings.
	/// </summary>
	public class Run
	{
		private Text text;
		private RunProperties runProperties = new RunProperties();

        /// <summary>
        /// Initializes a new instance of the Run class.
        /// </summary>
		public Run()
		{			
		}

		internal Run(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Takes the last rPr and the last t found before the run end tag; earlier ones are
		/// replaced.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string startTag = "r";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Util.S)
				{
					runProperties = new RunProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// XmlSpace is read after ReadString; it reflects the xml:space in scope at the
					// reader's position after the text.
					string value = reader.ReadString();

					if (value != null)
					{
						bool preserveSpaces = false;

						if (reader.XmlReader.XmlSpace == XmlSpace.Preserve)
						{
							preserveSpaces = true;
						}

						text = new Text(value, preserveSpaces);
					}
				}

				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A clone of the Run.</returns>
		public Run Clone()
		{
			var run = new Run();
			// Properties are always cloned; they are never null after construction, since parsing
			// replaces them only with a new instance.
			run.runProperties = runProperties.Clone();

			if (text != null)
			{
				run.text = text.Clone();
			}

			return run;
		}

		/// <summary>
		/// Converts the value of the type to its equivalent representation in XML.
		/// </summary>
		/// <returns> A string representation of this instance.</returns>
		public override string ToString()
		{	
			string returnValue = "<r>";
			string runPropertiesValue = runProperties.ToString();

			// Omits the rPr element when no property produces output, so a plain run writes just
			// its text.
			if (!RunProperties.IsEmpty(runPropertiesValue))
			{
				returnValue += runPropertiesValue;
			}

			if (text != null)
			{
				returnValue += text.ToString();
			}

			returnValue += "</r>";

			return returnValue;
		}

        /// <summary>
        /// Gets or sets text string.
        /// </summary>
		public Text Text
		{
			get{return text;}			
			set{text = value;}
		}

		/// <summary>
		/// Internal so outside code changes formatting only through the forwarding properties
		/// below.
		/// </summary>
		internal RunProperties Properties
		{
			get{return runProperties;}			
			set {runProperties=value;}
		}

        /// <summary>
        /// Gets or sets the bold value for a run's text elements.
        /// </summary>
		public bool Bold
		{
			get{return runProperties.Bold;}
			set{runProperties.Bold = value;}
		}

		public int CharacterSet
		{
			get{return runProperties.CharacterSet;}			
			set{runProperties.CharacterSet = value;}
		}

		public DataBarColor Color
		{
			get{return runProperties.Color;}			
			set{runProperties.Color = value;}
		}

		public bool Condense
		{
			get{return runProperties.Condense;}			
			set{runProperties.Condense = value;}
		}

		public bool Extend
		{
			get{return runProperties.Extend;}			
			set{runProperties.Extend = value;}
		}

		public int FontFamily
		{
			get{return runProperties.FontFamily;}			
			set{runProperties.FontFamily = value;}
		}

		public bool Italic
		{
			get{return runProperties.Italic;}			
			set{runProperties.Italic = value;}
		}

		public string Font
		{
			get{return runProperties.Font;}			
			set{runProperties.Font = value;}
		}

		public bool Outline
		{
			get{return runProperties.Outline;}
			set{runProperties.Outline = value;}
		}

		public FontScheme Scheme
		{
			get{return runProperties.Scheme;}			
			set{runProperties.Scheme = value;}
		}

		public bool Shadow
		{
			get{return runProperties.Shadow;}			
			set{runProperties.Shadow = value;}
		}

		public bool StrikeThrough
		{
			get{return runProperties.StrikeThrough;}			
			set{runProperties.StrikeThrough = value;}
		}

		public double Size
		{
			get{return runProperties.Size;}			
			set{runProperties.Size = value;}
		}

		public Underline Underline
		{
			get{return runProperties.Underline;}			
			set{runProperties.Underline = value;}
		}

		public RunVerticalAlignment RunVerticalAlignment
		{
			get{return runProperties.RunVerticalAlignment;}			
			set{runProperties.RunVerticalAlignment = value;}
		}
	}
}
