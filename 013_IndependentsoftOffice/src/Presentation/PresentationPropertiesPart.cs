/*
 * Holds the presentation-wide property sections (HTML publishing, web, printing, show and recently
 * used colors), reads them from a part's XML bytes, deep-copies them and writes them back as XML.
 * The byte-array constructor fills the fields through Parse, while the parameterless one keeps the
 * defaults. Four sections are created up front, but the recent colors section starts null and is
 * set only by parsing or by the RecentColors setter. ToString writes the sections in a fixed
 * order, whatever order they were read in, and skips those that serialize as empty.
 */
namespace Independentsoft.Office.Presentation
{
	internal class PresentationPropertiesPart
	{
		/// <summary>
		/// Null means the section is absent: Clone skips it and ToString writes nothing for it.
		/// </summary>
		private MostRecentUsedColors mostRecentUsedColors = null;
		/// <summary>
		/// These sections are created up front so ToString can call their ToString without a null
		/// check. Parse replaces one only when its element is found.
		/// </summary>
		private HtmlPublishingProperties htmlPublishingProperties = new HtmlPublishingProperties();
		private WebProperties webProperties = new WebProperties();
		private PrintingProperties printingProperties = new PrintingProperties();
		private ShowProperties showProperties = new ShowProperties();

		internal PresentationPropertiesPart()
		{
		}

		internal PresentationPropertiesPart( byte[] data )
		{
			Parse( data );
		}

		/// <summary>
		/// Scans the whole document and replaces a default child whenever its element appears in
		/// the Namespace.P namespace. If an element is repeated, the last one read wins. Absent elements
		/// keep their defaults.
		/// </summary>
		private void Parse( byte[] data )
		{
			using ( System.IO.MemoryStream stream = new System.IO.MemoryStream( data ) )
			{
				InternalXmlReader xmlTextReader = new InternalXmlReader( stream );

				while ( xmlTextReader.XmlReader.Read() )
				{
					if ( xmlTextReader.XmlReader.IsStartElement() && xmlTextReader.XmlReader.LocalName == jv.vtr( 106123 ) && xmlTextReader.XmlReader.NamespaceURI == Namespace.P )
					{
						htmlPublishingProperties = new HtmlPublishingProperties( xmlTextReader );
					}
					else if ( xmlTextReader.XmlReader.IsStartElement() && xmlTextReader.XmlReader.LocalName == jv.vtr( 112205 ) && xmlTextReader.XmlReader.NamespaceURI == Namespace.P )
					{
						webProperties = new WebProperties( xmlTextReader );
					}
					else if ( xmlTextReader.XmlReader.IsStartElement() && xmlTextReader.XmlReader.LocalName == jv.vtr( 155187 ) && xmlTextReader.XmlReader.NamespaceURI == Namespace.P )
					{
						printingProperties = new PrintingProperties( xmlTextReader );
					}
					else if ( xmlTextReader.XmlReader.IsStartElement() && xmlTextReader.XmlReader.LocalName == jv.vtr( 155189 ) && xmlTextReader.XmlReader.NamespaceURI == Namespace.P )
					{
						showProperties = new ShowProperties( xmlTextReader );
					}
					else if ( xmlTextReader.XmlReader.IsStartElement() && xmlTextReader.XmlReader.LocalName == jv.vtr( 105967 ) && xmlTextReader.XmlReader.NamespaceURI == Namespace.P )
					{
						mostRecentUsedColors = new MostRecentUsedColors( xmlTextReader );
					}
				}
			}
		}

		/// <summary>
		/// Copies each non-null section through its own Clone. The new part starts with fresh
		/// default sections, so a section skipped here stays a default object in the copy, except
		/// recent colors, which stays null.
		/// </summary>
		internal PresentationPropertiesPart Clone()
		{
			PresentationPropertiesPart clone = new PresentationPropertiesPart();

			if ( htmlPublishingProperties != null )
			{
				clone.htmlPublishingProperties = htmlPublishingProperties.Clone();
			}

			if ( webProperties != null )
			{
				clone.webProperties = webProperties.Clone();
			}

			if ( printingProperties != null )
			{
				clone.printingProperties = printingProperties.Clone();
			}

			if ( showProperties != null )
			{
				clone.showProperties = showProperties.Clone();
			}

			if ( mostRecentUsedColors != null )
			{
				clone.mostRecentUsedColors = mostRecentUsedColors.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Builds the XML by string concatenation: the opening text from keys 27692 and 155150,
		/// then each section, then the closing text from key 155431.
		/// </summary>
		public override string ToString()
		{
			string xml = jv.vtr( 27692 );

			xml += jv.vtr( 155150 );

			string htmlPublishingPropertiesXml = htmlPublishingProperties.ToString();

			// A section whose XML IsEmpty reports as empty is left out, so no empty element is
			// written for it.
			if ( !HtmlPublishingProperties.IsEmpty( htmlPublishingPropertiesXml ) )
			{
				xml += htmlPublishingPropertiesXml;
			}

			string webPropertiesXml = webProperties.ToString();

			if ( !WebProperties.IsEmpty( webPropertiesXml ) )
			{
				xml += webPropertiesXml;
			}

			string printingPropertiesXml = printingProperties.ToString();

			if ( !PrintingProperties.IsEmpty( printingPropertiesXml ) )
			{
				xml += printingPropertiesXml;
			}

			string showPropertiesXml = showProperties.ToString();

			if ( !ShowProperties.IsEmpty( showPropertiesXml ) )
			{
				xml += showPropertiesXml;
			}

			// Recent colors has no emptiness check, so any non-null value is written whatever its
			// content.
			if ( mostRecentUsedColors != null )
			{
				xml += mostRecentUsedColors.ToString();
			}

			xml += jv.vtr( 155431 );

			return xml;
		}

		/// <summary>
		/// Returns true only for an exact, case-sensitive match with the single key 155403.
		/// Anything else, including the same text in other casing, returns false.
		/// </summary>
		internal static bool IsPresentationPropertiesType( string value )
		{
			if ( value == jv.vtr( 155403 ) )
			{
				return true;
			}

			return false;
		}

		internal HtmlPublishingProperties HtmlPublishing
		{
			get
			{
				return htmlPublishingProperties;
			}
		}

		internal WebProperties Web
		{
			get
			{
				return webProperties;
			}
		}

		internal PrintingProperties Printing
		{
			get
			{
				return printingProperties;
			}
		}

		internal ShowProperties Show
		{
			get
			{
				return showProperties;
			}
		}

		/// <summary>
		/// This is the only settable section, and assigning null drops the recent colors element
		/// from the next ToString and from clones.
		/// </summary>
		internal MostRecentUsedColors RecentColors
		{
			get
			{
				return mostRecentUsedColors;
			}
			set
			{
				mostRecentUsedColors = value;
			}
		}
	}
}
