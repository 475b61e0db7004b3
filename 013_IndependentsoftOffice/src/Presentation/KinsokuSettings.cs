using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This class specifies all the overrides that a document author has made to the default configuration of the Japanese language code page for the course of this presentation.
	/// </summary>
	public class KinsokuSettings
	{
		/// <summary>
		/// Field names end in Xml, but values are kept as read from the attribute and are encoded
		/// only on output.
		/// </summary>
		private string invalidKinsokuEndCharactersXml;
		private string invalidKinsokuStartCharactersXml;
		private string language;

		/// <summary>
		/// Initializes a new instance of the KinsokuSettings class.
		/// </summary>
		public KinsokuSettings()
		{
			
		}

		internal KinsokuSettings(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{                                 
			KinsokuSettings kinsokuSettings = this;

			// A missing attribute yields null, and null means the attribute is omitted again by
			// ToString.
			string invalidKinsokuEndCharsVal = reader.XmlReader.GetAttribute("invalidKinsokuEndCharsVal");

			kinsokuSettings.invalidKinsokuEndCharactersXml = invalidKinsokuEndCharsVal;

			string invalidKinsokuStartCharsVal = reader.XmlReader.GetAttribute("invalidKinsokuStartCharsVal");

			kinsokuSettings.invalidKinsokuStartCharactersXml = invalidKinsokuStartCharsVal;

			      // Language is stored as read; IsValidLanguageValue is not applied here.
			      language = reader.XmlReader.GetAttribute("lang");			

			// Consumes up to the end of kinsoku, or stops at once if it is self-closing, so the
			// caller resumes after it.
			while((!(reader.XmlReader.LocalName == "kinsoku" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "kinsoku" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public KinsokuSettings Clone()
		{
            return new KinsokuSettings() { invalidKinsokuEndCharactersXml = this.invalidKinsokuEndCharactersXml, invalidKinsokuStartCharactersXml = this.invalidKinsokuStartCharactersXml, language = this.language };
        }

		public override string ToString()
		{
			string stringValue = "";

            // Only null suppresses an attribute; an empty string is still written as an empty
            // value.
            if (language != null)
            {
                    // Values are encoded because they are arbitrary strings placed inside a
                    // double-quoted attribute.
                    stringValue += " lang=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(language) + "\"";
            }
            if (invalidKinsokuStartCharactersXml != null)
			{
				stringValue += " invalidKinsokuStartCharsVal=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(invalidKinsokuStartCharactersXml) + "\"";
            }
            if (invalidKinsokuEndCharactersXml != null)
            {
                stringValue += " invalidKinsokuEndCharsVal=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(invalidKinsokuEndCharactersXml) + "\"";
            }

		    return "<p:kinsoku" + stringValue + "/>";
	    }

		/// <summary>
		/// Gets or sets the invalid characters to appear at the end of a line of Japanese text.
		/// </summary>
        public string InvalidKinsokuEndCharacters
		{
            get { return invalidKinsokuEndCharactersXml; }
            set { this.invalidKinsokuEndCharactersXml = value; }
        }

		/// <summary>
		/// Gets or sets the invalid characters to appear at the beginning portion of a line of Japanese text.
		/// </summary>
        public string InvalidKinsokuStartCharacters
		{
            get { return invalidKinsokuStartCharactersXml; }
            set { this.invalidKinsokuStartCharactersXml = value; }
        }             

		/// <summary>
		/// Gets or sets the language code representing which Japanese language these Kinsoku Settings are intended for.
		/// </summary>
        public string Language
		{
			get { return language; }
			set { this.language = value; }
        } 
        
        /// <summary>
        /// Exact, case-sensitive comparison: only "ja-JP" passes.
        /// </summary>
        internal static bool IsValidLanguageValue(string language)
		{
			if (language == "ja-JP")
			{
				return true;
			}

			return false;
		}		
	}
}
